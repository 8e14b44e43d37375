// The level's scene: JewelScene (the board and its controls).
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void JewelScene()
        {
            Obj("boardbg");
            Obj("board_top");
            Obj("game_control_bg");
            Obj("game_setting");
            Obj("gold_pay");
            // The controller sits on the board, which slides in; the pieces are put under it.
            GameObject board = Obj("board");
            // The controller is added directly, not through Inspector.Add, so its prefab fields
            // can be set first; Fill at the end then fills only what is still null.
            JewelGameLogicControl control = board.AddComponent<JewelGameLogicControl>();
            // These prefabs carry the same scripts as some Resources prefabs, such as
            // NotifyAnimationControl, but are separate objects.
            control.notifyPrefab = Asset("notify", typeof(NotifyAnimationControl));
            control.overPrefab = Asset("over", typeof(GameTimeOutControl));
            control.lineBombPrefab = Asset("lineBomb", typeof(LineBombAnimation));
            control.swapGoodAnimationPrefab = Asset("swapGood", typeof(SwapGoodAnimationControl));
            control.swapCoolAnimationPrefab = Asset("swapCool", typeof(SwapGoodAnimationControl));
            control.swapPerfectAnimationPrefab = Asset("swapPerfect", typeof(SwapGoodAnimationControl));
            control.bmwAnimationPrefab = Asset("bmw", typeof(BMWAnimationControl));
            // The horse child is built under the bmw prefab through AsAsset as well, and its
            // script's horses array gets five placeholders.
            Engine.AsAsset(() => Child(control.bmwAnimationPrefab, "horse", typeof(BMWHorseAnimationControl)));
            control.fhlAnimationPrefab = Asset("fhl", typeof(FhlAnimationControl));
            control.jgbAnimationPrefab = Asset("jgb", typeof(JgbAnimationControl));
            control.jcdpAnimationPrefab = Asset("jcdp", typeof(JcdpAnmationControl));
            Inspector.Fill(control);
            // Fill named these placeholders after their fields; the new names are the ones script
            // lines click.
            control.gameBack.name = "game_back";
            control.gameDouble.name = "game_double";
        }

        /// <summary>A prefab held in an inspector field (not loaded from Resources).</summary>
        static GameObject Asset(string name, params Type[] scripts)
        {
            // Built through Engine.AsAsset in the same way Prefabs.Get builds Resources prefabs.
            return Engine.AsAsset(() => Obj(name, scripts));
        }
    }
}
