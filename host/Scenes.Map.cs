// The map's scene: MapScene (the levels, the settings, the quit dialog).
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void MapScene()
        {
            MapTestMoveControl map = Obj("map", typeof(MapTestMoveControl)).GetComponent<MapTestMoveControl>();
            map.mapSetting.name = "map_setting";
            map.voiceBgControl.name = "voice_bg_control";
            map.voiceSoundControl.name = "voice_sound_control";
            map.mapBack.name = "map_back";
            map.mapStone.transform.position = new Vector3(0, 2.5f, 0);
            // The map art scrolls with the background: the route segments, lit as levels are passed,
            // and a spot for each level, which the level markers cover once a level is open.
            for (int i = 1; i <= 120; i++) Child(map.mapBgLayer, "map_route" + i);
            for (int i = 1; i <= XyGameMsgImpl.levelTotle; i++) Child(Child(map.mapBgLayer, "level" + i), "map_level_bg");
            // The monkey's move clip ends in the event that makes him jump.
            map.wukong.AddComponent<Animator>();
            Inspector.Add<MapWukongMove>(map.wukong);
            ClipEvents.On(map.wukong, "moveEnd", 1f);
            Obj("gold_pay");
            Obj("map_player_text", typeof(MapPlayerText));
        }
    }
}
