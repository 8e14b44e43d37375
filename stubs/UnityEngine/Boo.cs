// Stand-in for the Boo and UnityScript runtimes that decompiled UnityScript code calls: generators,
// UnityScript's Array and its helpers, and the namespaces that using lines name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
namespace Boo { }
namespace UnityScript { }

namespace Boo.Lang
{
    [Serializable]
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A generator's body: MoveNext switches on _state; Yield parks it in a state with a value.</summary>
    [Serializable]
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected T _current;
        protected int _state;
        public T Current { get { return _current; } }
        object IEnumerator.Current { get { return _current; } }
        public abstract bool MoveNext();
        public void Reset() { throw new NotSupportedException(); }
        public void Dispose() { }
        protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
        protected bool YieldDefault(int state) { _state = state; _current = default(T); return true; }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs is UnityEngine.Object || rhs is UnityEngine.Object) return (lhs as UnityEngine.Object) == (rhs as UnityEngine.Object);
            return Equals(lhs, rhs);
        }
    }
}

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable Array.</summary>
    [Serializable]
    public class Array : IEnumerable
    {
        internal readonly List<object> items = new List<object>();
        public int length { get { return items.Count; } }
        public void push(object value) { items.Add(value); }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public IEnumerator GetEnumerator() { return new Enumerator(this); }

        internal sealed class Enumerator : IEnumerator
        {
            readonly Array array;
            internal int index = -1;
            public Enumerator(Array a) { array = a; }
            public object Current { get { return array.items[index]; } }
            public bool MoveNext() { return ++index < array.items.Count; }
            public void Reset() { index = -1; }
            internal void Set(object value) { array.items[index] = value; }
        }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }
        /// <summary>Writes the loop variable back into the Array being walked (UnityScript's for-in assignment).</summary>
        public static void Update(IEnumerator e, object newValue)
        {
            Array.Enumerator ae = e as Array.Enumerator;
            if (ae != null) ae.Set(newValue);
        }
    }
}
