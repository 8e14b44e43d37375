// Plays the Unity editor's part for inspector fields: null public fields of engine types get blank
// placeholders, and arrays get the length that the code indexes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Inspector
    {
        /// <summary>
        /// Array lengths keyed by the component's simple type name, a dot and the field name, as
        /// Fill builds the key; an array field with no entry here stays null. BoardControl's
        /// positions array gets 49 elements.
        /// </summary>
        static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
        {
            ["CloudContorl.clouds"] = 7,
            ["LevelCountManager.levelTipNums"] = 12,
            ["LevelCountManager.levelCounts"] = 5,
            ["BoardControl.enemys"] = 7,
            ["BoardControl.positions"] = 49,
            ["LevelResultInfoManager.startRender"] = 3,
            ["LevelResultInfoManager.resultScoreNum"] = 11,
            ["LevelResultInfoManager.resultScoreObj"] = 9,
            ["LevelResultInfoManager.rewardGoldNum"] = 4,
            ["RewardResultControl.resultScoreNum"] = 11,
            ["RewardResultControl.resultScoreObj"] = 9,
            ["MapLevelControl.levelCount"] = 2, ["MapLevelControl.levelStars"] = 3, ["MapLevelControl.levelNums"] = 10,
            ["MapCurrentLevelControl.levelCount"] = 2, ["MapCurrentLevelControl.levelStars"] = 3, ["MapCurrentLevelControl.levelNums"] = 10,
            ["MapNextLevelControl.levelCount"] = 2, ["MapNextLevelControl.levelStars"] = 3, ["MapNextLevelControl.levelNums"] = 10,
            ["JewelGameLogicControl.countdownNum"] = 10,
            ["JewelGameLogicControl.timerNumSprite"] = 10,
            ["JewelGameLogicControl.stepNumSprite"] = 10,
            ["JewelGameLogicControl.levelScore"] = 6,
            ["JewelGameLogicControl.currentScore"] = 6,
            ["JewelGameLogicControl.timerOrStep"] = 5,
            ["JewelGameLogicControl.topStars"] = 3,
            ["JewelGameLogicControl.skillSpriteRenderers"] = 4,
            ["SkillNumControl.numSprites"] = 10,
            ["SkillPriceControl.priceSprite"] = 10,
            ["GameTipControl.levelTipNums"] = 15,
            ["GameTipControl.levelCounts"] = 5,
            ["NotifyAnimationControl.notifys"] = 10,
            ["LineBombAnimation.bombs"] = 5,
            ["BMWHorseAnimationControl.horses"] = 5,
            ["JgbAnimationControl.jgbs"] = 8,
            ["JcdpAnmationControl.jcdps"] = 8,
        };

        /// <summary>Adds a script to an object and fills its empty inspector fields.</summary>
        public static T Add<T>(GameObject go) where T : Component { return (T)Add(go, typeof(T)); }

        public static Component Add(GameObject go, Type type)
        {
            Component c = go.AddComponent(type);
            // Fill runs before the caller gets the script back, so any field the caller assigns
            // afterwards replaces its placeholder.
            Fill(c);
            return c;
        }

        public static void Fill(Component c)
        {
            // Engine types are skipped, so the SpriteRenderer, AudioSource or Camera that Obj adds
            // are left as they are.
            if (c.GetType().Namespace == "UnityEngine") return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A field that already holds a value is kept, which lets JewelScene set its prefab
                // fields before it calls Fill.
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t.IsArray)
                {
                    int n;
                    if (!lengths.TryGetValue(c.GetType().Name + "." + f.Name, out n) || !Placeable(t.GetElementType())) continue;
                    Array a = Array.CreateInstance(t.GetElementType(), n);
                    // Elements are named after the field plus their index, so positions becomes
                    // positions0 to positions48.
                    for (int i = 0; i < n; i++) a.SetValue(Placeholder(c.gameObject, t.GetElementType(), f.Name + i), i);
                    f.SetValue(c, a);
                }
                else if (Placeable(t)) f.SetValue(c, Placeholder(c.gameObject, t, f.Name));
            }
        }

        static bool Placeable(Type t)
        {
            // && binds tighter than ||, so the UnityEngine namespace test applies only to
            // component types; game scripts used as field types are not placeable.
            return t == typeof(GameObject) || t == typeof(Sprite) || t == typeof(AudioClip) || typeof(Component).IsAssignableFrom(t) && t.Namespace == "UnityEngine";
        }

        static object Placeholder(GameObject owner, Type t, string name)
        {
            if (t == typeof(Sprite) || t == typeof(AudioClip))
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
                asset.name = name;
                return asset;
            }
            // Other types get a child of the owner named after the field, so GameObject.Find and
            // Dump see it by that name.
            GameObject go = Scenes.Child(owner, name);
            if (t == typeof(GameObject)) return go;
            if (t == typeof(Transform)) return go.transform;
            // Children come from Obj and already carry a SpriteRenderer, so a SpriteRenderer field
            // reuses it through GetComponent; any other component type is added.
            return go.GetComponent(t) ?? go.AddComponent(t);
        }
    }

    /// <summary>Fires the calls that Unity's Animator makes from a clip's events, at fixed times after the object starts.</summary>
    public class ClipEvents : MonoBehaviour
    {
        public string[] methods;
        public float[] times;
        /// <summary>
        /// time sums deltaTime from the first Update; next is the first unfired event, and events
        /// fire in array order, so an entry waits for every earlier one.
        /// </summary>
        float time;
        int next;

        void Update()
        {
            // The tolerance lets an event at 1 second fire on the frame whose float sum lands just
            // below it; several events can fire in one frame.
            time += Time.deltaTime;
            while (next < methods.Length && time >= times[next] - 1e-4f) gameObject.SendMessage(methods[next++], null);
        }

        /// <summary>
        /// Arguments alternate name and time, so On(go, "moveEnd", 1f) gives one event at 1 second;
        /// Convert.ToSingle also takes int or double times.
        /// </summary>
        public static void On(GameObject go, params object[] methodsAndTimes)
        {
            ClipEvents e = go.AddComponent<ClipEvents>();
            e.methods = new string[methodsAndTimes.Length / 2];
            e.times = new float[methodsAndTimes.Length / 2];
            for (int i = 0; i < e.methods.Length; i++)
            {
                e.methods[i] = (string)methodsAndTimes[2 * i];
                e.times[i] = Convert.ToSingle(methodsAndTimes[2 * i + 1]);
            }
        }
    }
}
