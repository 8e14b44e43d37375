// The map's prefabs: the level markers, the gold bonus level marker, the star bursts and the quit dialog.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        /// <summary>A level marker; its tap target map_level_bg sits two levels below the root, which the map renames levelN.</summary>
        static GameObject Marker(string name, Type script)
        {
            GameObject marker = Scenes.Obj(name, script);
            Scenes.Child(Scenes.Child(marker, "map_level"), "map_level_bg");
            return marker;
        }

        static GameObject MapPassLevel() { return Marker("MapPassLevel", typeof(MapLevelControl)); }

        static GameObject MapCurrentLevel() { return Marker("MapCurrentLevel", typeof(MapCurrentLevelControl)); }

        static GameObject MapNextLevel() { return Marker("MapNextLevel", typeof(MapNextLevelControl)); }

        static GameObject reward_gold_level() { return Scenes.Obj("reward_gold_level", typeof(RewardLevelAminControl)); }

        static GameObject LevelBombPre() { return Scenes.Obj("LevelBombPre", typeof(LevelBombAnim)); }

        static GameObject quitGameTip()
        {
            GameObject tip = Scenes.Obj("quitGameTip", typeof(QuitGameContorl));
            Scenes.Child(tip, "continue_btn");
            Scenes.Child(tip, "quit_btn");
            return Scenes.Layer(tip, "TIP");
        }
    }
}
