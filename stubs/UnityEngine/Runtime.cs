// Stand-in for Unity's runtime services: time, input, raycasts, application, PlayerPrefs, logging,
// and the phone's Java side (sign-in and billing), which is printed and answers payments unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Input and Physics2D share the pointed object: Click or SetTouch sets the pointer, Raycast
    /// returns whatever Input.pointed holds, and EndFrame clears the one-frame clicks and keys
    /// after each frame while ongoing touches turn Stationary.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameStep; } }
        public static float timeSinceLevelLoad { get { return Engine.TimeSinceLevelLoad; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27 }
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Input as the host sets it for the coming frame; one-frame events clear after it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseDown;
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>The object under the pointer, which Physics2D.Raycast hits.</summary>
        public static GameObject pointed;

        public static void Click(GameObject target)
        {
            pointed = target;
            mousePosition = target.transform.position;
            mouseDown = true;
        }
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touches.Clear();
            touches.Add(new Touch { phase = phase, position = position });
            mousePosition = position;
        }
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame()
        {
            mouseDown = false;
            keys.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { phase = TouchPhase.Stationary, position = touches[i].position };
        }
        internal static void Clear() { EndFrame(); touches.Clear(); pointed = null; mousePosition = Vector3.zero; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 in this stub, whereas Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~4;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return Raycast(origin, direction, distance, DefaultRaycastLayers);
        }
        /// <summary>Hits the object under the host's pointer if it is active and its layer passes the mask.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            GameObject go = Input.pointed;
            RaycastHit2D hit = new RaycastHit2D();
            if (go == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) return hit;
            // Unlike Unity, which hits only existing colliders along the ray, this stub ignores
            // origin, direction and distance and gives the pointed object a Collider2D when it has
            // none.
            hit.collider = go.GetComponent<Collider2D>() ?? go.AddComponent<Collider2D>();
            return hit;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static float GetStreamProgressForLevel(string levelName) { return 1; }
        public static void Quit() { Engine.Log("[quit]"); Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
    }

    /// <summary>Kept in memory and, where the host names one, in a file, so progress stays between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            prefs = new Dictionary<string, object>();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length < 3) continue;
                string value = Uri.UnescapeDataString(p[2]);
                prefs[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? (object)int.Parse(value) : p[0] == "f" ? (object)float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : value;
            }
        }

        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
                Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }

        public static IEnumerable<KeyValuePair<string, object>> All() { return prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal); }
        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        /// <summary>
        /// Each set rewrites the whole file at once here, while Unity writes PlayerPrefs to disk
        /// only on PlayerPrefs.Save or on quit.
        /// </summary>
        public static void SetInt(string key, int value) { prefs[key] = value; Save(); }
        public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { prefs[key] = value ?? ""; Save(); }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    }

    /// <summary>Stand-in for the phone's Java side. Every call is printed; a payment is answered unpaid on the
    /// next frame (failPay to "Main Camera", as UnitySendMessage would), and sign-in answers createPlayer
    /// with setPlayerId.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Engine.Log("[java] " + methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
            if (methodName == "pay") SendLater("failPay", args[1].ToString());
            else if (methodName == "createPlayer") SendLater("setPlayerId", args[0].ToString());
        }

        static void SendLater(string method, string arg)
        {
            Engine.Later(() =>
            {
                GameObject target = GameObject.Find("Main Camera");
                Engine.Log("[java->unity] Main Camera." + method + "(" + arg + ")" + (target == null ? " (no receiver)" : ""));
                if (target != null) target.SendMessage(method, arg);
            });
        }

        public T GetStatic<T>(string fieldName) where T : class
        {
            // Only currentActivity yields an object in this stub; Unity reads whatever named
            // static field the Java class has.
            return fieldName == "currentActivity" ? new AndroidJavaObject() as T : null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored here, whereas Unity looks up the Java class by this name.
        /// </summary>
        public AndroidJavaClass(string className) { }
    }
}
