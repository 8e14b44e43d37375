// Stand-in for Unity's player loop: the scene's objects, Awake/Start/Update/OnGUI, coroutines,
// end-of-frame destroys, scene loading and Instantiate's copy. The host runner drives it a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int readyFrame;
        internal float readyTime;
        internal Coroutine waitOn;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Engine
    {
        /// <summary>Where Debug.Log, print and the Java side's calls are written.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Builds the objects of a scene by name (the host's scene table).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Gives the prefab template for a Resources path, or null (the host's prefab table).</summary>
        public static Func<string, GameObject> PrefabSource;
        public static float FrameStep = 1f / 30f;
        public static int Frame;
        public static float Now;
        internal static float levelLoadTime;
        public static string LoadedLevel = "";
        internal static string pendingLevel;
        public static bool QuitRequested;
        internal static bool buildingAsset;
        internal static bool buildingScene;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<Type, MethodInfo[]> lifecycle = new Dictionary<Type, MethodInfo[]>();

        public static void Log(string line) { Out.WriteLine(line); }

        /// <summary>Forgets every object, coroutine and pending call, and sets time and the random seed anew.</summary>
        public static void Reset(int seed)
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); toDestroy.Clear(); coroutines.Clear(); nextFrame.Clear();
            Frame = 0; Now = 0; levelLoadTime = 0; pendingLevel = null; LoadedLevel = ""; QuitRequested = false;
            Input.Clear();
            Random.InitState(seed);
            Resources.Clear();
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        public static List<GameObject> SceneObjects() { objects.RemoveAll(o => o.destroyed); return new List<GameObject>(objects); }

        /// <summary>Builds prefab templates: objects made inside are assets, kept out of the scene.</summary>
        public static T AsAsset<T>(Func<T> build)
        {
            bool was = buildingAsset;
            buildingAsset = true;
            try { return build(); } finally { buildingAsset = was; }
        }

        /// <summary>Runs a call at the start of the next frame (used for answers from the Java side).</summary>
        public static void Later(Action a) { nextFrame.Add(a); }

        public static void LoadLevel(string name) { pendingLevel = name; }

        static void DoLoadLevel(string name)
        {
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keepOnLoad) Kill(go);
            coroutines.RemoveAll(c => IsDead(c.owner));
            LoadedLevel = name;
            levelLoadTime = Now;
            Log("[scene] " + name);
            buildingScene = true;
            try { if (SceneBuilder != null) SceneBuilder(name); }
            finally { buildingScene = false; }
            foreach (GameObject go in SceneObjects()) if (go.transform.parent == null) AwakeTree(go);
        }

        /// <summary>Loads the first scene now, as the player does at launch.</summary>
        public static void Boot(string scene) { DoLoadLevel(scene); }

        static MethodInfo[] Methods(Type t)
        {
            MethodInfo[] m;
            if (!lifecycle.TryGetValue(t, out m))
            {
                // Only these four messages are ever called; LateUpdate, FixedUpdate, OnEnable,
                // OnDisable, OnDestroy and the other messages Unity sends are never invoked here.
                string[] names = { "Awake", "Start", "Update", "OnGUI" };
                m = new MethodInfo[names.Length];
                for (int i = 0; i < names.Length; i++)
                    for (Type b = t; b != null && m[i] == null && b != typeof(MonoBehaviour); b = b.BaseType)
                        m[i] = b.GetMethod(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                lifecycle[t] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, int which)
        {
            MethodInfo m = Methods(b.GetType())[which];
            if (m == null) return;
            object r;
            try { r = m.Invoke(b, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return; }
            if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
        }

        /// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
        static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Log("[exception] " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        /// <summary>Calls Awake on the scripts of an active object tree that have not had it (not while a scene is being built).</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (buildingScene || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken && !b.destroyed) { b.awoken = true; Call(b, 0); }
            }
            foreach (Transform t in go.transform.children.ToArray()) AwakeTree(t.gameObject);
        }

        /// <summary>One frame: pending calls, Start, Update, OnGUI, coroutines, destroys, then a pending scene load.</summary>
        public static void Step()
        {
            Action[] calls = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in calls)
            {
                try { a(); }
                catch (Exception e) { LogException(e); }
            }
            List<GameObject> live = SceneObjects();
            foreach (GameObject go in live) if (go.transform.parent == null) AwakeTree(go);
            bool more = true;
            while (more)
            {
                more = false;
                foreach (GameObject go in SceneObjects())
                    foreach (Component c in go.components.ToArray())
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && b.awoken && !b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
                        {
                            b.started = true; more = true;
                            Call(b, 1);
                        }
                    }
            }
            for (int which = 2; which <= 3; which++)
                foreach (GameObject go in SceneObjects())
                    foreach (Component c in go.components.ToArray())
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy) Call(b, which);
                    }
            RunCoroutines();
            foreach (Object o in toDestroy.ToArray()) Kill(o);
            toDestroy.Clear();
            Input.EndFrame();
            Frame++;
            // Time moves by the fixed FrameStep each frame, whatever the wall clock does, while
            // Unity's time follows real frame durations.
            Now += FrameStep;
            if (pendingLevel != null) DoLoadLevel(pendingLevel);
        }

        internal static float TimeSinceLevelLoad { get { return Now - levelLoadTime; } }

        static bool IsDead(MonoBehaviour b) { return b == null || !b.gameObject.activeInHierarchy; }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }


        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            // Any other yield value, null and WaitForEndOfFrame included, resumes on the next
            // frame here, whereas Unity resumes WaitForEndOfFrame at the end of the current frame.
            c.readyFrame = Frame + 1;
            c.readyTime = 0;
            c.waitOn = null;
            if (y is WaitForSeconds) c.readyTime = Now + ((WaitForSeconds)y).seconds;
            else if (y is Coroutine) c.waitOn = (Coroutine)y;
            else if (y is IEnumerator) c.waitOn = StartCoroutine(c.owner, (IEnumerator)y);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (IsDead(c.owner)) { c.done = true; continue; }
                if (c.waitOn != null ? !c.waitOn.done : Frame < c.readyFrame || Now + 1e-4f < c.readyTime) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void DestroyLater(Object o) { if ((object)o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }

        static void Kill(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed) go.transform.parent.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component && !(o is Transform))
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
            }
        }

        /// <summary>Instantiate: copies the object tree with its components, copying serialized fields
        /// as Unity does and pointing references inside the tree at the copies.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go;
            bool was = buildingAsset;
            buildingAsset = false;
            try { go = new GameObject(src.name); } finally { buildingAsset = was; }
            map[src] = go;
            map[src.transform] = go.transform;
            go.layer = src.layer;
            go.tag = src.tag;
            go.SetActiveQuiet(src.activeSelf);
            if (parent != null) go.transform.SetParentLocal(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.eulerAngles = src.transform.eulerAngles;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            bool engineType = src.GetType().Namespace == "UnityEngine";
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (t == typeof(MonoBehaviour)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            object mapped;
            if (v == null) return null;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Material) return new Material { color = ((Material)v).color };
            Array a = v as Array;
            if (a != null)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            // Other references, such as lists, dictionaries and serializable class instances, are
            // shared between original and copy here, while Unity's Instantiate gives the copy its
            // own copy of serialized data.
            return v;
        }
    }
}
