// The scene table: for each scene, the objects and scripts that Unity's scene would create. Each scene
// is a static method named after it; every scene also has the "Main Camera" and the sound managers.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static void Build(string name)
        {
            Obj("Main Camera", typeof(Camera), typeof(XyGamePay));
            Obj("SoundWordManager", typeof(AudioSource), typeof(SoundWordManager));
            Obj("SoundManager", typeof(AudioSource), typeof(SoundManager));
            Obj("AudioManager", typeof(AudioSource), typeof(AudioManager));
            if (name != "CompanyScene" && name != "MenuScene") MenuData();
            MethodInfo scene = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (scene == null) Engine.Log("[host] no scene table entry for " + name);
            else scene.Invoke(null, null);
        }

        /// <summary>A scene started on its own (--scene) finds GameData and the player as the menu leaves them (MenuTouchControl.initGameMsg).</summary>
        static void MenuData()
        {
            if (GameData.getPlayerMsg() == null)
            {
                GameData.init(new XyPlayerMsgImpl(), new XyGameMsgImpl(), new XyResultMsgImpl());
                GameData.init(new XyGamePay());
            }
            if (!PlayerPrefs.HasKey("firstLogin")) GameData.getPlayerMsg().initPlayer();
        }

        /// <summary>A scene object with a sprite renderer and the given scripts (their inspector fields filled).</summary>
        public static GameObject Obj(string name, params Type[] scripts)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<SpriteRenderer>();
            foreach (Type t in scripts) Inspector.Add(go, t);
            return go;
        }

        public static GameObject Child(GameObject parent, string name, params Type[] scripts)
        {
            GameObject go = Obj(name, scripts);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>Sets the layer of an object and its children (CLOUD, TIP, ...).</summary>
        public static GameObject Layer(GameObject go, string layer)
        {
            go.layer = LayerMask.NameToLayer(layer);
            foreach (Transform t in go.transform) Layer(t.gameObject, layer);
            return go;
        }

        static void CompanyScene()
        {
            Obj("company", typeof(CompanyControl));
        }

        static void MenuScene()
        {
            GameObject menu = Obj("menu", typeof(MenuTouchControl));
            MenuTouchControl control = menu.GetComponent<MenuTouchControl>();
            // The rotating staff ends its clip and lets the menu swap the monkey's picture; then the
            // scaling staff (Jgb1) plays its clip, whose end starts the way to the map.
            GameObject rotation = Obj("menu_jgb_rotation", typeof(MenuJgbRotationEnd));
            ClipEvents.On(rotation, "RotationEndEvent", 2f);
            Inspector.Add<MenuJgbScaleAnim>(control.Jgb1);
            ClipEvents.On(control.Jgb1, "animEnd", 1f);
        }

        static void MapLoadScene()
        {
            Obj("map_load", typeof(MapLoadControl));
        }
    }
}
