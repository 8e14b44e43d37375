// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        string m_Name = "";
        internal bool destroyed;
        public string name { get { return m_Name; } set { m_Name = value; } }

        // Unity's "fake null": a destroyed object compares equal to null.
        internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.DestroyLater(obj); }
        public static void DestroyObject(Object obj) { Engine.DestroyLater(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject;
            // Only a GameObject can be copied here; Unity's Instantiate also takes a component,
            // copying its whole object and returning the matching component, or any other Object.
            if (go == null) throw new ArgumentException("Instantiate: not a GameObject: " + original);
            GameObject copy = Engine.Clone(go, position, rotation);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool keepOnLoad;
        bool m_Active = true;
        public int layer;
        /// <summary>
        /// Any string is accepted as a tag here; Unity refuses a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            inScene = !Engine.buildingAsset;
            components.Add(new Transform { gameObject = this });
            if (inScene) Engine.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get { return m_Active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal void SetActiveQuiet(bool value) { m_Active = value; }
        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable and reactivating no OnEnable here, unlike Unity;
            // activating only runs any Awake still owed.
            m_Active = value;
            if (value && inScene) Engine.AwakeTree(this);
        }

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (inScene) Engine.AwakeTree(this);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type t)
        {
            foreach (Component c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type t)
        {
            return components.FindAll(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
        }
        public Component GetComponentInChildren(Type t)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(t);
            if (c != null) return c;
            foreach (Transform child in transform.children)
            {
                c = child.gameObject.GetComponentInChildren(t);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Calls a public method by name on every script of this object, as Unity's SendMessage does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                // When no component has the method, nothing happens and nothing is logged, where
                // Unity's SendMessage logs an error by default.
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && !c.destroyed) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy && (go.name == name || go.transform.PathEndsWith(name))) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public Component GetComponent(string t) { return gameObject.GetComponent(t); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component[] GetComponents(Type t) { return gameObject.GetComponents(t); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;
        Vector3 m_Local;
        Vector3 m_Euler;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 world = position;
                if (m_Parent != null) m_Parent.children.Remove(this);
                m_Parent = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
        internal void SetParentLocal(Transform p) { m_Parent = p; p.children.Add(this); }
        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_Parent == null ? new Vector3(1, 1, 1) : m_Parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
        // World position: the parent's position plus the local offset scaled by the parent (rotation left out).
        public Vector3 position
        {
            get
            {
                if (m_Parent == null) return m_Local;
                Vector3 s = m_Parent.lossyScale, p = m_Parent.position;
                return new Vector3(p.x + m_Local.x * s.x, p.y + m_Local.y * s.y, p.z + m_Local.z * s.z);
            }
            set
            {
                if (m_Parent == null) { m_Local = value; return; }
                Vector3 s = m_Parent.lossyScale, p = m_Parent.position;
                m_Local = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        public Vector3 localPosition { get { return m_Local; } set { m_Local = value; } }
        public Vector3 eulerAngles { get { return m_Euler; } set { m_Euler = value; } }
        public Quaternion rotation { get { return Quaternion.Euler(m_Euler); } set { m_Euler = value.eulerAngles; } }
        public void Rotate(Vector3 eulers) { m_Euler = m_Euler + eulers; }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            // Rotation about the z axis through point (the only axis a 2D game turns about).
            float rad = angle * Mathf.Deg2Rad * (axis.z < 0 ? -1 : 1);
            Vector3 d = position - point;
            float c = Mathf.Cos(rad), s = Mathf.Sin(rad);
            position = point + new Vector3(d.x * c - d.y * s, d.x * s + d.y * c, d.z);
            m_Euler.z += angle * (axis.z < 0 ? -1 : 1);
        }
        public Transform Find(string name)
        {
            string[] parts = name.Split('/');
            Transform t = this;
            foreach (string part in parts)
            {
                Transform next = t.children.Find(c => c.gameObject.name == part && !c.gameObject.destroyed);
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        internal bool PathEndsWith(string path)
        {
            if (path.IndexOf('/') < 0) return false;
            string[] parts = path.TrimStart('/').Split('/');
            Transform t = this;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.m_Parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return !path.StartsWith("/") || t == null;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Switching this field calls no OnEnable or OnDisable here, unlike Unity's enabled
        /// property; the frame loop only reads it before Start, Update and OnGUI.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public static void print(object message) { Debug.Log(message); }
    }
}
