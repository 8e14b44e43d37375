/*
 * Runs a power-up as a hand-written coroutine state machine. MoveNext dispatches on _state. The
 * first call starts the effect chosen by skillId: it plays a sound, may spawn an animation, and
 * yields a wait tagged with the state to resume in. Every animation's final resume state leads
 * into afterSkillAnimation. That method handles skills 5, 6 and 7 on their own paths and sends the
 * rest to checkChains, which loops through state 16 until no chain remains. finishSkill checks for
 * a win on step-based levels and parks the enumerator in state 1. The back-button generator
 * animates the button, waits, records the result and closes the cloud toward the map scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class JewelGameLogicControl : MonoBehaviour {

    internal sealed partial class UseSkillGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        internal sealed partial class UseSkillEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {

            /// <summary>
            /// Resumes the power-up coroutine. State 1 means finished; any state not listed in the
            /// switch, the first call included, falls through to start the power-up chosen by skillId.
            /// </summary>
            public override bool MoveNext()
            {
                // Each Yield stores the state to resume in, so every later MoveNext enters here
                // and continues from the step after the last wait.
                switch (_state)
                {
                    // State 1 is terminal. finishSkill sets it through YieldDefault(1), so any
                    // further MoveNext ends the coroutine at once.
                    case 1:
                        return false;
                    // This is skill 2, resumed after its 2 s animation. A timed level gains 15
                    // seconds and any other level gains 5 steps. For example, a step text of "20"
                    // becomes 25. int.Parse throws a FormatException if the text is not an
                    // integer.
                    case 2:
                        {
                            if (this.owner.levelInfo.getTypeInfo().isTime)
                            {
                                this.owner.levelManager.setTime(int.Parse(this.owner.levelManager.getTimeOrStepInfo()) + 15);
                            }
                            else
                            {
                                this.owner.levelManager.setStep(int.Parse(this.owner.levelManager.getTimeOrStepInfo()) + 5);
                            }
                            // This undoes the WaitingPlaying state set when skill 2 started, then
                            // finishes without a chain check.
                            this.owner.gameState = GameState.Playing;
                            this.owner.notifyTime = 0;
                            this.owner.isSwap = false;
                            return finishSkill();
                        }
                    // This is skill 1, resumed after its 0.5 s sound lead-in. It waits 0.48 s, the
                    // same length as overTime in JgbAnimationControl, before resuming in state 4.
                    case 3:
                        {
                            this.jgbPosition = new Vector3(0f, 0.6f, 0f);
                            UnityEngine.Object.Instantiate(this.owner.jgbAnimationPrefab, this.jgbPosition, Quaternion.identity);
                            return Yield(4, new WaitForSeconds(0.48f));
                        }
                    // This is skill 3, resumed after its 0.5 s sound lead-in. The animation is
                    // spawned lower than skill 1's, and the coroutine resumes in state 6 after
                    // 0.54 s.
                    case 5:
                        {
                            this.jcdpPosition = new Vector3(0f, -1.4f, 0f);
                            UnityEngine.Object.Instantiate(this.owner.jcdpAnimationPrefab, this.jcdpPosition, Quaternion.identity);
                            return Yield(6, new WaitForSeconds(0.54f));
                        }
                    // This is skill 7's second stage. The prefab is loaded from Resources on each
                    // use rather than held as a field.
                    case 9:
                        {
                            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/yycAnimation"), new Vector3(3f, -6f, 0f), Quaternion.identity);
                            return Yield(10, new WaitForSeconds(0.8f));
                        }
                    // This is skill 8's second stage. Its prefab is also loaded from Resources,
                    // and the coroutine resumes in state 12 after 1 s.
                    case 11:
                        {
                            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/rlsz"), new Vector3(0f, 0f, 0f), Quaternion.identity);
                            return Yield(12, new WaitForSeconds(1f));
                        }
                    // These states are the final resume points of skills 1, 3, 4, 5, 7 and 8 in
                    // that order, so all of them join the shared tail.
                    case 4:
                    case 6:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                        return afterSkillAnimation();
                    // This is skill 6, resumed after its 1 s sound. It hands off to the owner's
                    // swapSkill coroutine without waiting for it, and unlike the other finishing
                    // paths it leaves isSwap as it is.
                    case 13:
                        {
                            this.owner.StartCoroutine_Auto(this.owner.swapSkill());
                            return finishSkill();
                        }
                    // This is skill 5, resumed after the removal animations. Every board item is
                    // recreated from the refilled jewels. The third argument is (7 - row)/11, so
                    // row 7 gets 0 and row 0 gets about 0.64.
                    case 14:
                        {
                            for (this.newIndex = 0; this.newIndex < this.owner.jewelGameLogic.getJewelGameBoard().getItemNumbers(); this.newIndex++)
                            {
                                this.col = JewelGameLogic.getCol(this.newIndex);
                                this.row = JewelGameLogic.getRow(this.newIndex);
                                this.owner.monsterItems[this.newIndex] = this.owner.addNewMonsterItem(this.newIndex, this.owner.jewelGameLogic.getJewels()[this.newIndex], (7 - this.row) * 0.09090909f);
                            }
                            return Yield(15, new WaitForSeconds(1f));
                        }
                    // This is skill 5's last stage, reached 1 s after the items were recreated. No
                    // chain check follows.
                    case 15:
                        {
                            this.owner.jewelGameLogic.updateNotifyPosition();
                            this.owner.notifyTime = 0;
                            this.owner.isSwap = false;
                            return finishSkill();
                        }
                    // This state is reached after each resolved chain's wait, so cascades created
                    // by the previous resolution are picked up here.
                    case 16:
                        return checkChains();
                }

                // isSwap stays set while the skill runs. It is cleared on the finishing paths,
                // except skill 6, which hands off to swapSkill.
                this.owner.isSwap = true;
                // The usage report happens before any effect, so it is sent even if a later step
                // throws.
                XyGamePay.setUseSkill(this.owner.levelInfo.getId(), this.skillId);
                // Each recognised id plays its sound and yields its first wait. Skill 6 and any
                // unmatched id fall through to afterSkillAnimation on this same call.
                if (this.skillId == 2)
                {
                    this.owner.gameState = GameState.WaitingPlaying;
                    this.bmwPosition = new Vector3(0f, -0.4f, 0f);
                    UnityEngine.Object.Instantiate(this.owner.bmwAnimationPrefab, this.bmwPosition, Quaternion.identity);
                    SoundWordManager.getInstance().Play("skill_blm");
                    return Yield(2, new WaitForSeconds(2f));
                }
                if (this.skillId == 1)
                {
                    SoundWordManager.getInstance().Play("skill_jgb");
                    return Yield(3, new WaitForSeconds(0.5f));
                }
                if (this.skillId == 3)
                {
                    SoundWordManager.getInstance().Play("skill_jcdp");
                    return Yield(5, new WaitForSeconds(0.5f));
                }
                if (this.skillId == 4)
                {
                    this.fhlPosition = new Vector3(0f, -3.5f, 0f);
                    UnityEngine.Object.Instantiate(this.owner.fhlAnimationPrefab, this.fhlPosition, Quaternion.identity);
                    SoundWordManager.getInstance().Play("skill_fhl");
                    return Yield(7, new WaitForSeconds(2.5f));
                }
                if (this.skillId == 5)
                {
                    UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/ygbh"), new Vector3(0f, 0f, 0f), Quaternion.identity);
                    SoundWordManager.getInstance().Play("skill_ygbh");
                    return Yield(8, new WaitForSeconds(1.4f));
                }
                if (this.skillId == 7)
                {
                    SoundWordManager.getInstance().Play("skill_yyc");
                    return Yield(9, new WaitForSeconds(1f));
                }
                if (this.skillId == 8)
                {
                    SoundWordManager.getInstance().Play("skill_rlsz");
                    return Yield(11, new WaitForSeconds(1f));
                }
                return afterSkillAnimation();
            }

            /// <summary>
            /// This is the shared tail after every animation. Skills 5, 6 and 7 take their own
            /// paths here, and the rest go to checkChains.
            /// </summary>
            private bool afterSkillAnimation()
            {
                this.owner.notifyTime = 0;
                if (this.skillId == 6)
                {
                    SoundWordManager.getInstance().Play("skill_shoes");
                    return Yield(13, new WaitForSeconds(1f));
                }
                // The logic board is refilled first, then a removal animation starts for every
                // displayed item. State 14 later rebuilds the items from the new jewels.
                if (this.skillId == 5)
                {
                    this.owner.jewelGameLogic.fillBoard(true);
                    // The removal coroutines run in parallel. The fixed 0.5 s wait is the only
                    // thing that orders them before the rebuild.
                    for (this.removeIndex = 0; this.removeIndex < this.owner.jewelGameLogic.getJewelGameBoard().getItemNumbers(); this.removeIndex++)
                    {
                        this.owner.StartCoroutine_Auto(this.owner.monsterItems[this.removeIndex].removeMeMeByAnimation(this.owner.getMonsterItemPosition(this.removeIndex)));
                    }
                    return Yield(14, new WaitForSeconds(0.5f));
                }
                if (this.skillId == 7)
                {
                    // The returned array holds board indexes whose items need a UI refresh, and
                    // null means none. Skill 7 then finishes without a chain check.
                    this.monsterPositions = this.owner.jewelGameLogic.updateSuperMessageByLeaveStep(3);
                    if(this.monsterPositions != null) {
                        for(this.index=0; this.index < this.monsterPositions.Length; this.index++) {
                            this.owner.monsterItems[this.monsterPositions[this.index]].updateAllUiInfo();
                        }
                    }
                    this.owner.notifyTime = 0;
                    this.owner.isSwap = false;
                    return finishSkill();
                }
                // Skills 1, 3, 4 and 8, plus any unrecognised id, end up here.
                return checkChains();
            }

            /// <summary>
            /// The first pass passes the skill id to getChains, and later passes pass -1. Each
            /// found chain is resolved and its UI update started. The wait is 0.5 s plus
            /// maxStep/11, so a maxStep of 3 gives about 0.77 s before state 16 checks again.
            /// </summary>
            private bool checkChains()
            {
                if (this.owner.jewelGameLogic.getChains(-1, -1, this.skillId) != null)
                {
                    this.owner.jewelGameLogic.getScoreManager().updateCombs(Time.timeSinceLevelLoad);
                    // getChains is called a second time here, and check receives that second
                    // result, not the one tested above.
                    this.checkResultInfo = this.owner.jewelGameLogic.check(this.owner.jewelGameLogic.getChains(-1, -1, this.skillId));
                    // Setting skillId to -1 makes later passes through state 16 look for ordinary
                    // chains only, without applying this power-up's effect again.
                    this.skillId = -1;
                    this.owner.StartCoroutine_Auto(this.owner.updateUiByCheckResultInfo(this.checkResultInfo));
                    return Yield(16, new WaitForSeconds(0.5f + this.checkResultInfo.maxStep * 0.09090909f));
                }
                // This is reached once no chain is found. The last working time is recorded, the
                // flags are cleared and the skill finishes.
                this.owner.jewelGameLogic.getScoreManager().updateLastWorkingTime(Time.timeSinceLevelLoad);
                this.owner.notifyTime = 0;
                this.owner.isSwap = false;
                return finishSkill();
            }

            /// <summary>
            /// The win test runs only on step-based levels, so timed levels skip it. A WIN result
            /// starts endWorking with the current step count. A result of 2 asks NotifyManager for
            /// a notice id and may spawn a need-more-score prefab at (5.2, 3.7).
            /// </summary>
            private bool finishSkill()
            {
                if (!this.owner.levelInfo.getTypeInfo().isTime)
                {
                    this.winResult = this.owner.levelManager.isWin(this.owner.levelInfo, this.owner.jewelGameLogic.getScoreManager().getScores(), this.owner.jewelGameLogic.getDeleteMonstersResult(), this.owner.jewelGameLogic.getSpacialMonstersResult(), this.owner.jewelGameLogic.getProtectedNum(), this.owner.jewelGameLogic.getIceItemNum());
                    Debug.Log("skill use winResult = " + this.winResult);
                    if (this.winResult == (int)GameOverResult.WIN)
                    {
                        this.owner.StartCoroutine_Auto(this.owner.endWorking(this.owner.levelManager.getStep()));
                    }
                    else
                    {
                        if (this.winResult == 2)
                        {
                            this.notifyId = this.owner.notifyManager.getNeedMoreScoreNotifyId(this.winResult);
                            if (this.notifyId == NotifyManager.NOTIFY_NEED_MORE_SCORE)
                            {
                                UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/notifyNeedMoreScores"), new Vector3(5.2f, 3.7f, 0f), Quaternion.identity);
                            }
                        }
                    }
                }
                // Returning false ends the coroutine on this call. The stored state 1 makes any
                // later MoveNext return false too.
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// The generator keeps the button and owner. Each GetEnumerator builds a fresh enumerator from
    /// them, so enumerating again replays the whole sequence.
    /// </summary>
    [Serializable]
    internal sealed class BackButtonGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        internal UnityEngine.Transform button;
        internal JewelGameLogicControl owner;

        public BackButtonGenerator(UnityEngine.Transform button, JewelGameLogicControl self_) {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            return new BackButtonEnumerator(this.button, this.owner);
        }

        [Serializable]
        internal sealed class BackButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            internal UnityEngine.Transform button;
            internal JewelGameLogicControl owner;

            public BackButtonEnumerator(UnityEngine.Transform button, JewelGameLogicControl self_) {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// The first call starts the button's scale animation on the owner and waits 0.3 s. The
            /// resume lands in state 2.
            /// </summary>
            public override bool MoveNext() {
                switch (this._state) {
                    case 1: {
                        return false;
                    }
                    case 2: {
                        // The result info is filled in only when the level is already won at the
                        // moment of quitting.
                        if (this.owner.levelManager.isWin(this.owner.levelInfo, this.owner.jewelGameLogic.getScoreManager().getScores(), this.owner.jewelGameLogic.getDeleteMonstersResult(), this.owner.jewelGameLogic.getSpacialMonstersResult(), this.owner.jewelGameLogic.getProtectedNum(), this.owner.jewelGameLogic.getIceItemNum()) == (int)GameOverResult.WIN) {
                            GameData.getResultMsg().setResultInfo(this.owner.jewelGameLogic.getScoreManager().getScores(), true);
                        }
                        // The quit is reported with the player's target level id, whatever the
                        // outcome of the win check.
                        XyGamePay.setQuitInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                        // Limits the static mask to the CLOUD layer.
                        JewelGameLogicControl.mask = 1 << LayerMask.NameToLayer("CLOUD");
                        // The scene change is delegated to cloudScript with "MapScene". The
                        // enumerator then parks in state 1 and ends.
                        this.owner.cloudScript.closeCloud("MapScene");
                        this.YieldDefault(1);
                        return false;
                    }
                }
                this.owner.StartCoroutine(this.owner.btnAnimate(this.button, 0.1f, 0.2f));
                return Yield(2, new WaitForSeconds(0.3f));
            }
        }
    }
}
