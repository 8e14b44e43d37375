// Scene table entries for the pay, about, transition, level-ready and standalone board screens (and the
// loading relays before them): the objects and scripts that each Unity scene would create.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void PayScene()
        {
            GameObject pay = Obj("pay", typeof(PayControl));
            // Each button is a named child, so a script line such as click pay_back_btn can reach
            // it.
            foreach (string button in new[] { "pay_back_btn", "pay_btn_2_yuan", "pay_btn_4_yuan", "pay_btn_6_yuan", "pay_btn_8_yuan", "pay_btn_10_yuan" })
                Child(pay, button);
        }

        static void AboutScene()
        {
            Child(Obj("about", typeof(AboutControl)), "about_back");
        }

        static void TransitionScene()
        {
            // One second after the count object starts, ClipEvents sends AfterShowCountAnimEvent
            // to LevelCountManager, as the count clip's event would.
            ClipEvents.On(Obj("level_count", typeof(LevelCountManager)), "AfterShowCountAnimEvent", 1f);
            // wukong is the placeholder child Inspector made for the GameObject field;
            // WukongMoveEndEvent goes on first so the message sent 1.6 seconds in has a receiver.
            GameObject wukong = Obj("transition", typeof(TransitionControl)).GetComponent<TransitionControl>().wukong;
            wukong.AddComponent<WukongMoveEndEvent>();
            ClipEvents.On(wukong, "wokongMoveEndEvent", 1.6f);
        }

        static void GameLoadScene()
        {
            Obj("game_load", typeof(GameLoadControl));
        }

        static void ReadyLoadScene()
        {
            Obj("ready_load", typeof(ReadyLoadControl));
        }

        static void LevelReadyScene()
        {
            Obj("level_ready", typeof(RoleBgChoice));
            for (int i = 1; i <= 3; i++) Obj("level_ready_role_p" + i + "_bg");
        }

        static void BoardScene()
        {
            GameObject board = Obj("board", typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(BoardControl));
            SpriteRenderer[] positions = board.GetComponent<BoardControl>().positions;
            // Positions form a 7-wide grid at 0.9 spacing: i%7 is the column and i/7 the row, so
            // index 0 sits at (-2.7, 1.8) and index 48 at (2.7, -3.6).
            for (int i = 0; i < positions.Length; i++) positions[i].transform.position = new Vector3(-2.7f + 0.9f * (i % 7), 1.8f - 0.9f * (i / 7), 0);
            Child(board, "back_from_play_to_map");
            Obj("level_guide", typeof(Level1GuideCOntrol));
        }
    }
}
