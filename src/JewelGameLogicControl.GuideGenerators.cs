/*
 * Runs the game's tutorial sequences as resumable coroutines owned by JewelGameLogicControl. Each
 * generator holds the owner and returns an enumerator; every MoveNext call runs one segment chosen
 * by _state. The default segment does setup and calls Yield with a wait and the next state, a
 * numbered state finishes the step, and state 1 ends the run. StartGame prepares the level manager
 * and any one-time skill guide, then either starts play or loads the guide's preset jewels and
 * starts the board guide or the delete guide. The talk bubble, light box, finger, guideType and
 * gameState live on the owner and are shared by all these coroutines, and PlayerPrefs flags keep
 * each guide from appearing again once its flag is 1.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class JewelGameLogicControl : MonoBehaviour
{
    internal sealed partial class StartGameGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class StartGameEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// First call builds the LevelManager, may start a skill guide, and then starts play or
            /// a board guide; state 2 is reached only after the 4.2 second wait of the level 3
            /// delete guide.
            /// </summary>
            public override bool MoveNext()
            {
                // State 1 means finished, so a further call returns false; any other state value
                // falls through to the setup segment below.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The delete guide is cancelled before the board guide starts, so its
                        // bubble and markers are not left up under the new guide.
                        owner.cancelGuideTip();
                        owner.StartCoroutine_Auto(owner.initGuideInfo());
                        YieldDefault(1);
                        return false;
                }

                // A fresh LevelManager is built each time this runs; step mode is on exactly when
                // the level type is not timed.
                owner.levelManager = new LevelManager();
                owner.levelManager.setstepModel(!owner.levelInfo.getTypeInfo().isTime);
                // The manager gets either a step budget or a time limit from the level type, never
                // both.
                if (!owner.levelInfo.getTypeInfo().isTime) owner.levelManager.setStep(owner.levelInfo.getTypeInfo().step);
                else owner.levelManager.setTime(owner.levelInfo.getTypeInfo().time);
                // Levels 5, 6 and 8 each carry a one-time skill guide; the PlayerPrefs flag is set
                // to 1 before the guide is shown, so a restart of the level skips it even if the
                // guide was not finished.
                if (owner.levelInfo.getId() == 5)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide7") == 0)
                    {
                        PlayerPrefs.SetInt("AlreadyShowguide7", 1);
                        // If the player holds no copies of skill 3, one is granted; the gold
                        // deduction depends on gold being at least the price, while the count is
                        // set to 1 in both cases.
                        if (XyPlayerMsgImpl.getPlayerSkillNum(3) == 0)
                        {
                            // Indexing getOpenSkills()[2] requires the level to list at least
                            // three open skills, or this line throws.
                            print("skill money=" + owner.levelInfo.getOpenSkills()[2].getSkillPrice());
                            // Example: gold 500 and price 200 leaves 300; gold 150 and price 200
                            // leaves gold at 150.
                            if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= owner.levelInfo.getOpenSkills()[2].getSkillPrice()) GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - owner.levelInfo.getOpenSkills()[2].getSkillPrice());
                            XyPlayerMsgImpl.setPlayerSkillNum(3, 1);
                        }
                        // guideType 1 selects the layout in SkillGuideEnumerator with the light
                        // box at x 0.07 and the finger swiping from x 2.3 to 1.3.
                        owner.skill3GuideStart = true;
                        owner.guideType = 1;
                        // The tip text is handed to the skill guide coroutine, which runs
                        // alongside this one.
                        owner.StartCoroutine_Auto(owner.showUseSkillGuide("吃俺老猪一耙！\n钉耙可以消灭三行妖怪！"));
                    }
                }
                else if (owner.levelInfo.getId() == 6)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide9") == 0)
                    {
                        PlayerPrefs.SetInt("AlreadyShowguide9", 1);
                        // These four prints index open skills 0 to 3, so this level must list at
                        // least four open skills.
                        print("levelInfo.getOpenSkills()[0].getSkillPrice()=" + owner.levelInfo.getOpenSkills()[0].getSkillPrice());
                        print("levelInfo.getOpenSkills()[1].getSkillPrice()=" + owner.levelInfo.getOpenSkills()[1].getSkillPrice());
                        print("levelInfo.getOpenSkills()[2].getSkillPrice()=" + owner.levelInfo.getOpenSkills()[2].getSkillPrice());
                        print("levelInfo.getOpenSkills()[3].getSkillPrice()=" + owner.levelInfo.getOpenSkills()[3].getSkillPrice());
                        owner.skill5GuideStart = true;
                        // guideType 3 selects the skill guide layout with the light box at x 1.3
                        // and the finger swiping from x 3.4 to 2.4.
                        owner.guideType = 3;
                        owner.StartCoroutine_Auto(owner.showUseSkillGuide("般若菠萝蜜~~\n月光宝盒可以更新所有的妖怪"));
                    }
                }
                else if (owner.levelInfo.getId() == 8)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide8") == 0)
                    {
                        PlayerPrefs.SetInt("AlreadyShowguide8", 1);
                        // The grant for skill 8 is priced with the third open skill of the level,
                        // the same entry used on level 5.
                        if (XyPlayerMsgImpl.getPlayerSkillNum(8) == 0)
                        {
                            if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= owner.levelInfo.getOpenSkills()[2].getSkillPrice()) GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - owner.levelInfo.getOpenSkills()[2].getSkillPrice());
                            XyPlayerMsgImpl.setPlayerSkillNum(8, 1);
                        }
                        owner.skill8GuideStart = true;
                        // guideType 1 reuses the level 5 layout for this skill guide.
                        owner.guideType = 1;
                        owner.StartCoroutine_Auto(owner.showUseSkillGuide("如~来~神~掌~\n如来神掌可以消灭整屏妖怪"));
                    }
                }
                // With no board guide working, play starts at once and the coroutine ends; any
                // skill guide started above keeps running on its own.
                if (!owner.guideManager.isWorking())
                {
                    owner.gameState = GameState.Playing;
                    YieldDefault(1);
                    return false;
                }
                // The board is replaced with the guide's preset jewels so the shown swipe lands on
                // known pieces.
                owner.jewelGameLogic.setJewels(owner.guideManager.getJewels());
                // On level 3, the first time only, the board guide is switched off and flagged as
                // cancelled, and the delete guide runs instead of initGuideInfo.
                if (owner.levelInfo.getId() == 3 && PlayerPrefs.GetInt("AlreadyShowguide4") == 0)
                {
                    PlayerPrefs.SetInt("AlreadyShowguide4", 1);
                    owner.guideManager.setWorking(false);
                    owner.guideManager.setCancelGuide(true);
                    owner.StartCoroutine_Auto(owner.showDeleteGuide());
                    // Yield stores 2 as the next state and returns true, so Unity waits 4.2
                    // seconds and the next MoveNext runs case 2.
                    return Yield(2, new WaitForSeconds(4.2f));
                }
                // Any other level with a working guide goes straight to the board guide, and this
                // coroutine ends.
                owner.StartCoroutine_Auto(owner.initGuideInfo());
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Shows the first-time board guide picked by guideManager.getGuideType: the bubble slides in,
    /// then after a short wait the text, the board mask, the light box and the finger are set up.
    /// </summary>
    [Serializable]
    internal sealed class GuideInfoGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The control whose guide objects and game state this generator reads and writes.
        /// </summary>
        internal JewelGameLogicControl owner;

        public GuideInfoGenerator(JewelGameLogicControl self_) { owner = self_; }

        /// <summary>
        /// Each call returns a new enumerator in its starting state, so iterating the generator
        /// again runs the guide from the top.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GuideInfoEnumerator(owner);
        }

        [Serializable]
        internal sealed class GuideInfoEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal JewelGameLogicControl owner;

            public GuideInfoEnumerator(JewelGameLogicControl self_) { owner = self_; }

            /// <summary>
            /// Shared ending for every guide step and for an unknown guide type: sets gameState to
            /// Playing, marks the enumerator finished with state 1 and returns false so Unity stops
            /// the coroutine.
            /// </summary>
            private bool finishGuide()
            {
                owner.gameState = GameState.Playing;
                YieldDefault(1);
                return false;
            }

            /// <summary>
            /// The first call picks the guide type and schedules state 2, 3, 4 or 5 for types 1 to
            /// 4; the resumed call fills in that guide and ends through finishGuide.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // WukongTalkScript must already be set by the first call, which creates
                        // the bubble before yielding.
                        owner.WukongTalkScript.initText("想消灭妖怪吗？试试交换妖怪\n的位置。三个颜色相同的妖怪\n在一起可以消灭妖怪~", new Vector3(0.65f, 0.4f, 0));
                        // levelTipBlackBox gets this step's index list; state 5 passes the same
                        // list, so both guides mask the board the same way.
                        owner.levelTipBlackBox(new int[]
                        {
                            10, 16, 17, 18
                        });
                        owner.guideLightBox = new GameObject();
                        // The prefab is loaded from Resources on each guide; the instance is
                        // stored on the owner so other code can remove it later.
                        owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0, 0.82f, 0), Quaternion.identity);
                        owner.guideFinger = new GameObject();
                        owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(0.5f, -0.6f, 0), Quaternion.identity);
                        owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                        // The finger moves between its spawn point and a target 1.52 units higher
                        // (y -0.6 to 0.92), at x 0.5.
                        owner.guideFingerScript.initMovePosition(new Vector3(0.5f, -0.6f, 0), new Vector3(0.5f, 0.92f, 0));
                        return finishGuide();
                    case 3:
                        owner.WukongTalkScript.initText("想让妖怪产生特殊技能吗？四个\n相同的妖怪在同一行上，会产生\n妖怪头领，可以消灭一行妖怪！", new Vector3(0.65f, 0.3f, 0));
                        owner.levelTipBlackBox(new int[]
                        {
                            1, 8, 9, 15, 22
                        });
                        owner.guideLightBox = new GameObject();
                        owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(-1.2f, 0.8f, 0), Quaternion.identity);
                        ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_2", typeof(Sprite));
                        owner.guideFinger = new GameObject();
                        owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(-0.1f, 0.5f, 0), Quaternion.identity);
                        owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                        // The finger moves 1 unit to the left, from x -0.1 to -1.1, at y 0.5.
                        owner.guideFingerScript.initMovePosition(new Vector3(-0.1f, 0.5f, 0), new Vector3(-1.1f, 0.5f, 0));
                        return finishGuide();
                    case 4:
                        owner.WukongTalkScript.initText("相同颜色的妖怪组合成“T”或者\n“L”，会产生妖怪头目。激活妖怪\n头目，可以消灭头目周边的小妖！", new Vector3(0.65f, 0.21f, 0));
                        owner.levelTipBlackBox(new int[]
                        {
                            17, 24, 30, 31, 32, 33
                        });
                        owner.guideLightBox = new GameObject();
                        owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0.46f, -0.4f, 0), Quaternion.identity);
                        ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_5", typeof(Sprite));
                        owner.guideFinger = new GameObject();
                        owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(-0.5f, -1.9f, 0), Quaternion.identity);
                        owner.guideFinger.transform.position = new Vector3(-0.5f, -1.9f, 0);
                        owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                        // The finger moves 1 unit to the right, from x -0.5 to 0.5, at y -1.9.
                        owner.guideFingerScript.initMovePosition(new Vector3(-0.5f, -1.9f, 0), new Vector3(0.5f, -1.9f, 0));
                        return finishGuide();
                    case 5:
                        // State 5 reuses the mask, light box and finger layout of state 2, with
                        // its own text.
                        owner.WukongTalkScript.initText("消灭冰块周边的妖怪，\n可以把冰块击碎", new Vector3(0.65f, 0.4f, 0));
                        owner.levelTipBlackBox(new int[]
                        {
                            10, 16, 17, 18
                        });
                        owner.guideLightBox = new GameObject();
                        owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0, 0.82f, 0), Quaternion.identity);
                        owner.guideFinger = new GameObject();
                        owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(0.5f, -0.6f, 0), Quaternion.identity);
                        owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                        owner.guideFingerScript.initMovePosition(new Vector3(0.5f, -0.6f, 0), new Vector3(0.5f, 0.92f, 0));
                        return finishGuide();
                }

                // gameGuideTime stays true while a guide shows; each branch that skips an
                // already-seen guide sets it back to false.
                owner.gameGuideTime = true;
                // Type 1 uses flag AlreadyShowguide1 and resumes in state 2.
                if (owner.guideManager.getGuideType() == 1)
                {
                    // Guide already seen: the board guide is switched off and play begins;
                    // returning false here ends the coroutine without a wait.
                    if (PlayerPrefs.GetInt("AlreadyShowguide1") != 0)
                    {
                        owner.gameGuideTime = false;
                        owner.guideManager.setWorking(false);
                        owner.gameState = GameState.Playing;
                        return false;
                    }
                    PlayerPrefs.SetInt("AlreadyShowguide1", 1);
                    owner.WukongTalkObj = new GameObject();
                    // The bubble spawns at x -7 and slides to x 0 over one second; the 0.3 second
                    // yield lets the slide run before the text is set.
                    owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(-7, -2.5f, 0), Quaternion.identity);
                    owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                    owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(-7, -2.5f, 0), new Vector3(0, -2.5f, 0), 1f, 0.2f));
                    return Yield(2, new WaitForSeconds(0.3f));
                }
                // Type 2 uses flag AlreadyShowguide3 and resumes in state 3 after 0.5 seconds.
                if (owner.guideManager.getGuideType() == 2)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide3") != 0)
                    {
                        owner.gameGuideTime = false;
                        owner.guideManager.setWorking(false);
                        owner.gameState = GameState.Playing;
                        return false;
                    }
                    PlayerPrefs.SetInt("AlreadyShowguide3", 1);
                    // Both flags are set on the owner before the bubble appears.
                    owner.showSpcailMonster = true;
                    owner.spacialMonsterGuide = false;
                    owner.WukongTalkObj = new GameObject();
                    owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(-7, -3.5f, 0), Quaternion.identity);
                    owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                    owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(-7, -3.5f, 0), new Vector3(0, -3.5f, 0), 1f, 0.2f));
                    return Yield(3, new WaitForSeconds(0.5f));
                }
                // Type 3 uses flag AlreadyShowguide5; the board guide is switched off before its
                // bubble shows, and the coroutine resumes in state 4.
                if (owner.guideManager.getGuideType() == 3)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide5") != 0)
                    {
                        owner.gameGuideTime = false;
                        owner.guideManager.setWorking(false);
                        owner.gameState = GameState.Playing;
                        return false;
                    }
                    PlayerPrefs.SetInt("AlreadyShowguide5", 1);
                    owner.showSpcailMonsterBom = true;
                    owner.guideManager.setWorking(false);
                    owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(-7, -1.5f, 0), Quaternion.identity);
                    owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                    // For this type the slide ends at (0, -4.3), lower than the other guide types.
                    owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(7, -1.5f, 0), new Vector3(0, -4.3f, 0), 1f, 0.2f));
                    return Yield(4, new WaitForSeconds(0.5f));
                }
                // Type 4 uses flag AlreadyShowguide6, turns the board guide off and marks it
                // cancelled, then resumes in state 5 after 0.3 seconds.
                if (owner.guideManager.getGuideType() == 4)
                {
                    if (PlayerPrefs.GetInt("AlreadyShowguide6") != 0)
                    {
                        owner.gameGuideTime = false;
                        owner.guideManager.setWorking(false);
                        owner.gameState = GameState.Playing;
                        return false;
                    }
                    PlayerPrefs.SetInt("AlreadyShowguide6", 1);
                    owner.guideManager.setWorking(false);
                    owner.guideManager.setCancelGuide(true);
                    owner.WukongTalkObj = new GameObject();
                    owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(-7, -2.5f, 0), Quaternion.identity);
                    owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                    owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(-7, -2.5f, 0), new Vector3(0, -2.5f, 0), 1f, 0.2f));
                    return Yield(5, new WaitForSeconds(0.3f));
                }
                // Any other guide type starts play with no bubble.
                return finishGuide();
            }
        }
    }

    /// <summary>
    /// Shows the level 3 guide: the bubble slides in from the left, then the text, light box and
    /// finger appear and the coroutine ends.
    /// </summary>
    [Serializable]
    internal sealed class DeleteGuideGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The control whose bubble, light box and finger this guide writes.
        /// </summary>
        internal JewelGameLogicControl owner;

        public DeleteGuideGenerator(JewelGameLogicControl self_) { owner = self_; }

        /// <summary>
        /// Each call returns a new enumerator, so the guide can run again from the first segment.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new DeleteGuideEnumerator(owner);
        }

        [Serializable]
        internal sealed class DeleteGuideEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal JewelGameLogicControl owner;

            public DeleteGuideEnumerator(JewelGameLogicControl self_) { owner = self_; }

            /// <summary>
            /// The first call creates the bubble and waits 0.5 seconds; state 2 sets guideType 2
            /// and builds the markers. StartGame's own 4.2 second wait then covers this guide
            /// before cancelGuideTip runs.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.WukongTalkScript.initText("看这里，看这里，消除指定个数的\n指定妖怪，才能通过关卡哦", new Vector3(0.65f, 0.5f, 0));
                        // guideType 2 matches none of the SkillGuideEnumerator layouts.
                        owner.guideType = 2;
                        // An empty list is passed, so no indices are given to the mask for this
                        // guide.
                        owner.levelTipBlackBox(new int[0]);
                        owner.guideLightBox = new GameObject();
                        owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(1.65f, 2.9f, 0), Quaternion.identity);
                        // The light box is stretched to 1.3 times its width, with height
                        // unchanged.
                        owner.guideLightBox.transform.localScale = new Vector3(1.3f, 1.0f, 1.0f);
                        ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_4", typeof(Sprite));
                        owner.guideFinger = new GameObject();
                        owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(2.5f, 1.3f, 0), Quaternion.identity);
                        owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                        // The finger moves from (2.5, 1.3) to (2.2, 2.1), up and slightly left.
                        owner.guideFingerScript.initMovePosition(new Vector3(2.5f, 1.3f, 0), new Vector3(2.2f, 2.1f, 0));
                        // YieldDefault(1) marks the enumerator finished before false is returned.
                        YieldDefault(1);
                        return false;
                }

                // The bubble spawns at x -7 and slides to x 0 at y -1.5 over one second.
                owner.WukongTalkObj = new GameObject();
                owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(-7, -1.5f, 0), Quaternion.identity);
                owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(-7, -1.5f, 0), new Vector3(0, -1.5f, 0), 1f, 0.2f));
                return Yield(2, new WaitForSeconds(0.5f));
            }
        }
    }

    /// <summary>
    /// Shows a skill guide with caller-supplied text: the bubble enters from the right, then the
    /// light box and finger are placed by owner.guideType.
    /// </summary>
    [Serializable]
    internal sealed class SkillGuideGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Text shown in the bubble; it is copied into each enumerator.
        /// </summary>
        internal string tipText;
        internal JewelGameLogicControl owner;

        public SkillGuideGenerator(string tipText, JewelGameLogicControl self_)
        {
            this.tipText = tipText;
            owner = self_;
        }

        /// <summary>
        /// Passes the stored text and owner to a new enumerator, so each run starts from the first
        /// segment.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkillGuideEnumerator(tipText, owner);
        }

        [Serializable]
        internal sealed class SkillGuideEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Value written into the bubble's rotation before it slides in.
            /// </summary>
            internal int flipAngle;
            /// <summary>
            /// Working copy of the bubble's rotation, changed and written back in one step.
            /// </summary>
            internal Quaternion talkRotation;
            internal string tipText;
            internal JewelGameLogicControl owner;

            public SkillGuideEnumerator(string tipText, JewelGameLogicControl self_)
            {
                this.tipText = tipText;
                owner = self_;
            }

            /// <summary>
            /// The first call creates and turns the bubble and waits 0.35 seconds; state 2 sets the
            /// text and the markers and ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // WukongTalkScript was set by the first call of this same enumerator.
                        owner.WukongTalkScript.initText(tipText, new Vector3(0.34f, 0.4f, 0));
                        // Types 1, 3 and 4 each put a light box at y -4.18 (x 0.07, 1.3 and -1.12)
                        // and a finger that moves 1 unit left at y -4.5; any other type creates
                        // neither, leaving the owner's earlier references in place.
                        if (owner.guideType == 1)
                        {
                            owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0.07f, -4.18f, 0), Quaternion.identity);
                            ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_4", typeof(Sprite));
                            // The light box is scaled to 1.42 by 1.41 for every skill layout.
                            owner.guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);
                            owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(2.3f, -4.5f, 0), Quaternion.identity);
                            owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                            owner.guideFingerScript.initRotation(0.4f);
                            owner.guideFingerScript.initMovePosition(new Vector3(2.3f, -4.5f, 0), new Vector3(1.3f, -4.5f, 0));
                        }
                        else if (owner.guideType == 3)
                        {
                            owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(1.3f, -4.18f, 0), Quaternion.identity);
                            ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_4", typeof(Sprite));
                            owner.guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);
                            owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(3.4f, -4.5f, 0), Quaternion.identity);
                            owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                            owner.guideFingerScript.initRotation(0.4f);
                            owner.guideFingerScript.initMovePosition(new Vector3(3.4f, -4.5f, 0), new Vector3(2.4f, -4.5f, 0));
                        }
                        else if (owner.guideType == 4)
                        {
                            owner.guideLightBox = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(-1.12f, -4.18f, 0), Quaternion.identity);
                            ((SpriteRenderer) owner.guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("tip_light_box_4", typeof(Sprite));
                            owner.guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);
                            owner.guideFinger = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(1, -4.5f, 0), Quaternion.identity);
                            owner.guideFingerScript = (FingerAnimation) owner.guideFinger.GetComponent("FingerAnimation");
                            owner.guideFingerScript.initRotation(0.4f);
                            owner.guideFingerScript.initMovePosition(new Vector3(1, -4.5f, 0), new Vector3(0, -4.5f, 0));
                        }
                        // The mask gets an empty list after the markers are placed.
                        owner.levelTipBlackBox(new int[0]);
                        YieldDefault(1);
                        return false;
                }

                owner.WukongTalkObj = new GameObject();
                // Unlike the other guides, the bubble spawns at x 7 and slides left to x 0.
                owner.WukongTalkObj = (GameObject) UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(7, -2.5f, 0), Quaternion.identity);
                owner.WukongTalkScript = (LevelTipWukongTalkControl) owner.WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
                // flipAngle (180) is written straight into the y component of the rotation
                // quaternion, not into an Euler angle, and applied before the slide begins.
                flipAngle = 180;
                talkRotation = owner.WukongTalkScript.transform.rotation;
                talkRotation.y = flipAngle;
                owner.WukongTalkScript.transform.rotation = talkRotation;
                owner.StartCoroutine_Auto(owner.moveEaseOutBack(owner.WukongTalkObj, new Vector3(7, -2.5f, 0), new Vector3(0, -2.5f, 0), 1f, 0.2f));
                // The 0.35 second wait lets the slide run before state 2 sets the text.
                return Yield(2, new WaitForSeconds(0.35f));
            }
        }
    }

    [Serializable]
    internal sealed partial class InitBoardGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The control whose board and monster items this coroutine fills.
        /// </summary>
        internal JewelGameLogicControl owner;

        public InitBoardGenerator(JewelGameLogicControl self_) { owner = self_; }

        /// <summary>
        /// Returns a new enumerator, so each run rebuilds the whole board.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new InitBoardEnumerator(owner);
        }

        [Serializable]
        internal sealed partial class InitBoardEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// The loop index is kept on the enumerator, not in a local.
            /// </summary>
            internal int position;
            internal int col;
            internal int row;
            internal JewelGameLogicControl owner;

            public InitBoardEnumerator(JewelGameLogicControl self_) { owner = self_; }

            /// <summary>
            /// Same steps as initBoard: the guide's preset jewels replace the board while a guide
            /// works, every cell gets its item with a delay that grows toward the top row, and the
            /// game tip starts after one second (state 2).
            /// </summary>
            public override bool MoveNext()
            {
                // State 2 runs after the one second wait; state 1 means finished.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.StartCoroutine_Auto(owner.showGameInfoTip());
                        YieldDefault(1);
                        return false;
                }
                // The preset jewels must be loaded before the loop reads getJewels, or the guide
                // pieces would not match the board.
                if (owner.guideManager.isWorking()) owner.jewelGameLogic.setJewels(owner.guideManager.getJewels());
                // The loop runs over every board position up to getItemNumbers and stores each new
                // item in monsterItems at the same index.
                for (position = 0; position < owner.jewelGameLogic.getJewelGameBoard().getItemNumbers(); position++)
                {
                    col = JewelGameLogic.getCol(position);
                    row = JewelGameLogic.getRow(position);
                    // The delay is (6 - row) / 11 + 1 / 11, which is (7 - row) / 11: row 6 waits
                    // 1/11 of a second (about 0.09) and row 0 waits 7/11 (about 0.64); row 7 would
                    // give zero.
                    owner.monsterItems[position] = owner.addNewMonsterItem(position, owner.jewelGameLogic.getJewels()[position], (6 - row) * 1f / 11f + 1f / 11f);
                }
                // The one second wait lets the items appear before showGameInfoTip runs in state
                // 2.
                return Yield(2, new WaitForSeconds(1f));
            }
        }
    }
}
