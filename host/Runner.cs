// Drives the engine stand-in a frame at a time with the input of script lines (also used by the tests).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Construction sets static Engine hooks, the platform and the PlayerPrefs file, which every
    /// Runner shares; each input method sets its input and then steps exactly one frame.
    /// </summary>
    public class Runner
    {
        readonly TextWriter output;

        public Runner(TextWriter output, string prefsFile, int seed)
        {
            this.output = output;
            Engine.Out = output;
            Engine.Reset(seed);
            // Loading a scene runs the scene table, and prefab loads go to the prefab table.
            Engine.SceneBuilder = Scenes.Build;
            Engine.PrefabSource = Prefabs.Get;
            UnityEngine.Application.platform = RuntimePlatform.WindowsEditor;
            PlayerPrefs.Open(prefsFile);
        }

        public void Start(string scene) { Engine.Boot(scene); }

        public void Frame() { Engine.Step(); }

        /// <summary>Runs frames for the given game seconds, or until the game quits.</summary>
        public void Wait(float seconds)
        {
            // Math.Round uses banker's rounding, and a wait below half a step runs no frames; if
            // FrameStep were 0.02, wait 1.5 would run 75 frames.
            int frames = (int)Math.Round(seconds / Engine.FrameStep);
            for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
        }

        public void Click(string name)
        {
            GameObject target = GameObject.Find(name);
            // A missing or inactive name is logged and one frame still passes, so the script's
            // timing is the same either way.
            if (target == null) { Engine.Log("[host] no active object " + name); Frame(); return; }
            Input.Click(target);
            Frame();
        }

        public void Touch(TouchPhase phase, float x, float y) { Input.SetTouch(phase, new Vector2(x, y)); Frame(); }

        /// <summary>
        /// A swipe spans three frames: Began at the start point, then Moved and Ended at the end
        /// point.
        /// </summary>
        public void Swipe(float x1, float y1, float x2, float y2)
        {
            Touch(TouchPhase.Began, x1, y1);
            Touch(TouchPhase.Moved, x2, y2);
            Touch(TouchPhase.Ended, x2, y2);
        }

        public void Key(string key)
        {
            // The platform stays Android from the first key press on.
            UnityEngine.Application.platform = RuntimePlatform.Android;
            Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), key));
            Frame();
        }

        /// <summary>Prints the active objects with their sprites and texts.</summary>
        public void Dump()
        {
            Engine.Log("[dump] " + Engine.LoadedLevel);
            // Roots must be active in the hierarchy; below them activeSelf suffices, since the
            // parent is already active.
            foreach (GameObject go in Engine.SceneObjects())
                if (go.transform.parent == null && go.activeInHierarchy) Dump(go, 1);
        }

        void Dump(GameObject go, int depth)
        {
            string line = new string(' ', depth * 2) + go.name;
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null) line += " sprite=" + sr.sprite.name;
            GUIText text = go.GetComponent<GUIText>();
            // Newlines are escaped so each object stays on one output line.
            if (text != null && text.text.Length > 0) line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
            Engine.Log(line);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Dump(child.gameObject, depth + 1);
        }

        public void Prefs()
        {
            Engine.Log("[prefs]");
            foreach (KeyValuePair<string, object> kv in PlayerPrefs.All()) Engine.Log("  " + kv.Key + " = " + kv.Value);
        }

        public void RunUntilQuit(string scene)
        {
            Start(scene);
            while (!Engine.QuitRequested) Engine.Step();
        }

        public void RunScript(IEnumerable<string> lines, string scene)
        {
            Start(scene);
            foreach (string raw in lines)
            {
                // Once the game asks to quit, the remaining lines are not run.
                if (Engine.QuitRequested) break;
                string line = raw.Trim();
                // Blank lines and lines starting with # are skipped.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Run(line);
            }
        }

        /// <summary>One script line: wait, click, touch, swipe, key, dump or prefs.</summary>
        public void Run(string line)
        {
            string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Numbers parse with the invariant culture, so 1.5 reads the same in every locale; a
            // missing argument throws.
            Func<int, float> f = i => float.Parse(p[i], CultureInfo.InvariantCulture);
            switch (p[0])
            {
                case "wait": Wait(f(1)); break;
                // click takes the rest of the line, so a name with spaces works: click Main Camera
                // finds Main Camera.
                case "click": Click(line.Substring(line.IndexOf(' ') + 1).Trim()); break;
                case "touch":
                    // Phase names ignore case, so touch began 0 1 works.
                    Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), p[1], true), f(2), f(3)); break;
                case "swipe": Swipe(f(1), f(2), f(3), f(4)); break;
                case "key": Key(p[1]); break;
                case "dump": Dump(); break;
                case "prefs": Prefs(); break;
                default: throw new FormatException("unknown script line: " + line);
            }
        }
    }
}
