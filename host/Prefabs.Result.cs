// The result prefabs: the lights behind the result panel, the new-record badge, the level's end card
// and the gold bonus level's reward screen.
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static GameObject ResultLightPre()
        {
            return Scenes.Obj("ResultLightPre", typeof(ResultLightControl));
        }

        /// <summary>LevelResultInfoManager.newRecordPrefab.</summary>
        static GameObject LevelNewRecordPre()
        {
            return Scenes.Obj("LevelNewRecordPre", typeof(AudioSource), typeof(LevelNewRecordControl));
        }

        /// <summary>The level's end card (JewelGameLogicControl.overPrefab): fail or the stars won.</summary>
        static GameObject GameTimeOutPre()
        {
            return Scenes.Obj("GameTimeOutPre", typeof(GameTimeOutControl));
        }

        static GameObject RewardResultPre()
        {
            return Scenes.Obj("RewardResultPre", typeof(RewardResultControl));
        }
    }
}
