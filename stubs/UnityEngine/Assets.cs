// Stand-in for Unity's assets and drawing/sound components: they hold their values and draw or sound nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material
        {
            get { if (m_Material == null) m_Material = new Material(); return m_Material; }
            set { m_Material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Stays true after Play until Stop, since no clip ever ends here; Unity's isPlaying turns
        /// false once the clip finishes.
        /// </summary>
        public bool isPlaying;
        // Nothing sounds here: each clip played and each stop is printed. A source with no clip is named by its object.
        public void Play() { isPlaying = true; Engine.Log("[audio] play " + Name(clip)); }
        public void Stop() { if (isPlaying) Engine.Log("[audio] stop " + Name(clip)); isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Engine.Log("[audio] play " + Name(clip)); }
        string Name(AudioClip c) { return c == null ? name : c.name; }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class ParticleSystem : Component { }
    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Looks the camera up by the active object named "Main Camera"; Unity's
                // Camera.main takes the first enabled camera tagged "MainCamera".
                GameObject go = GameObject.Find("Main Camera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
        // The host gives input in world units already.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    /// <summary>Sprites, sounds and texts load as blank placeholders named by their path; prefabs come from the host's prefab table.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static void Clear() { loaded.Clear(); }

        public static Object Load(string path)
        {
            return Load(path, path.StartsWith("audio/") ? typeof(AudioClip) : typeof(GameObject));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            Object o;
            if (loaded.TryGetValue(key, out o)) return o;
            if (systemTypeInstance == typeof(GameObject))
            {
                o = Engine.PrefabSource == null ? null : Engine.PrefabSource(path);
                // A path with no prefab still gives an empty object named by its last part, where
                // Unity's Resources.Load gives null.
                if (o == null) o = Engine.AsAsset(() => new GameObject(Leaf(path)));
            }
            else
            {
                o = (Object)Activator.CreateInstance(systemTypeInstance == typeof(Object) ? typeof(Sprite) : systemTypeInstance);
                o.name = Leaf(path);
            }
            loaded[key] = o;
            return o;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        static string Leaf(string path) { return path.Substring(path.LastIndexOf('/') + 1); }
    }
}
