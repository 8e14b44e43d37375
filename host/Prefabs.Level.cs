// The level's prefabs: pieces, bullets, skill counters and prices, the game tip card,
// the notices, the finger, the guide's talk figure and light box, and the skill effects loaded by path.
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        /// <summary>
        /// Prefabs.Get picks these builders by reflection on the last part of the Resources path,
        /// so each method name must match that leaf exactly; renaming one makes Get return null.
        /// </summary>
        static GameObject MonsterItemPrefab()
        {
            GameObject item = Scenes.Obj("MonsterItemPrefab", typeof(MonsterItem));
            // topRender is a plain child with only the SpriteRenderer that Obj gives every object.
            Scenes.Child(item, "topRender");
            return item;
        }

        static GameObject BulletPrefab() { return Scenes.Obj("BulletPrefab", typeof(BulletControl)); }
        static GameObject SkillNumPre() { return Scenes.Obj("SkillNumPre", typeof(SkillNumControl)); }
        static GameObject SkillPricePre() { return Scenes.Obj("SkillPricePre", typeof(SkillPriceControl)); }
        static GameObject game_tip() { return Scenes.Obj("game_tip", typeof(GameTipControl)); }
        /// <summary>
        /// The two notice prefabs share NotifyAnimationControl and differ only in name; its notifys
        /// array gets ten placeholders from the Inspector table.
        /// </summary>
        static GameObject notifyAnimation1() { return Scenes.Obj("notifyAnimation1", typeof(NotifyAnimationControl)); }
        static GameObject notifyAnimation2() { return Scenes.Obj("notifyAnimation2", typeof(NotifyAnimationControl)); }
        static GameObject NullMonsterCanDestroy() { return Scenes.Obj("NullMonsterCanDestroy", typeof(NullMonsterCanDestoryControl)); }
        static GameObject SuccessEnd() { return Scenes.Obj("SuccessEnd", typeof(SuccessEndControl)); }
        static GameObject finger() { return Scenes.Obj("finger", typeof(FingerAnimation)); }
        /// <summary>
        /// No script: this prefab is only a named object with a SpriteRenderer.
        /// </summary>
        static GameObject LevelTiplightBoxPre() { return Scenes.Obj("LevelTiplightBoxPre"); }
        static GameObject LevelTipWuKongTalkPre() { return Scenes.Obj("LevelTipWuKongTalkPre", typeof(LevelTipWukongTalkControl)); }
        /// <summary>
        /// The skill effects ygbh, yycAnimation and rlsz each hold one script whose null
        /// engine-type fields Inspector fills.
        /// </summary>
        static GameObject ygbh() { return Scenes.Obj("ygbh", typeof(YgbhAnimationControl)); }
        static GameObject yycAnimation() { return Scenes.Obj("yycAnimation", typeof(YycAnimationControl)); }
        static GameObject rlsz() { return Scenes.Obj("rlsz", typeof(RlszAnimationControl)); }
    }
}
