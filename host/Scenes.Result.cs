// The result scenes: the loading relay and the result panel with its buttons and stars.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ResultLoadScene()
        {
            Obj("result_load", typeof(ResultLoadControl));
        }

        static void LevelResultScene()
        {
            GameObject result = Obj("level_result");
            LevelResultInfoManager control = result.AddComponent<LevelResultInfoManager>();
            control.newRecordPrefab = Prefabs.Get("LevelNewRecordPre");
            Inspector.Fill(control);
            // The buttons are clicked by name, and the stars are found by name as they are revealed.
            control.gotoMap.name = "goto_map";
            control.gotoAgain.name = "goto_again";
            control.gotoNext.name = "goto_next";
            control.star1.name = "star_left";
            control.star2.name = "star_mid";
            control.star3.name = "star_right";
            // Unlit stars are grey; SetStarView turns the earned ones white.
            foreach (SpriteRenderer star in control.startRender) star.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
    }
}
