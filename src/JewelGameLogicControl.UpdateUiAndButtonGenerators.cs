/*
 * Runs the board's animation sequence after a match check, and the timed handlers for several HUD
 * buttons, as Boo generator coroutines nested in JewelGameLogicControl. Each generator only stores
 * its constructor arguments and hands out a fresh enumerator, so each enumeration starts again at
 * the first state. Each enumerator's MoveNext is a state machine on _state. The first call runs
 * the default branch, each Yield stores the next state together with a WaitForSeconds, and state 1
 * ends the run. The enumerators read and write shared fields of the owning control directly:
 * flags, the monsterItems array, the pay fields and the guide flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class JewelGameLogicControl : MonoBehaviour
{
    internal sealed partial class UpdateUiGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Inputs captured for the enumerator: the check result to animate and the control whose
        /// board and UI it changes.
        /// </summary>
        internal AllCheckResultInfo allCheckResultInfo;
        internal JewelGameLogicControl owner;

        public UpdateUiGenerator(AllCheckResultInfo allCheckResultInfo, JewelGameLogicControl self_)
        {
            this.allCheckResultInfo = allCheckResultInfo;
            owner = self_;
        }

        /// <summary>
        /// Each call builds a new enumerator from the same captured arguments, so enumerating twice
        /// replays the whole sequence on the same owner.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new UpdateUiEnumerator(allCheckResultInfo, owner);
        }

        internal sealed partial class UpdateUiEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Locals of the coroutine are kept as fields so their values survive between MoveNext
            /// calls. Only some of them are read again in a later state; the rest are used within
            /// one step.
            /// </summary>
            internal Vector3 perfectPosition;
            internal Vector3 coolPosition;
            internal Vector3 goodPosition;
            internal int bombIndex;
            internal Vector3 rowBombPosition;
            internal Vector3 columnBombPosition;
            internal GameObject columnBombObj;
            internal LineBombAnimation columnBombAnimation;
            internal bool hasIce;
            internal float unusedTime;
            internal int maxWaitStep;
            internal CheckResultInfo removeInfo;
            internal int deleteIndex;
            internal IEnumerator removeEnumerator;
            internal CheckResultInfo moveAndNewInfo;
            internal int spacialIndex;
            internal IEnumerator moveAndNewEnumerator;
            internal int removeIndex;
            internal int newIndex;
            internal int row;
            internal AllCheckResultInfo allCheckResultInfo;
            internal JewelGameLogicControl owner;

            public UpdateUiEnumerator(AllCheckResultInfo allCheckResultInfo, JewelGameLogicControl self_)
            {
                this.allCheckResultInfo = allCheckResultInfo;
                owner = self_;
            }

            /// <summary>
            /// States: the default branch handles the first call (removals), then 2 handles moves
            /// and new items, 3 to 5 handle a full board refill when needed, and 1 means finished.
            /// Every path out of states 2 and 5 goes through FinishUpdate.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        Debug.Log("updateUiByCheckResultInfo");
                        // Any pending guide tip is dismissed before the board starts changing.
                        if (owner.gameGuideTime) owner.cancelGuideTip();
                        // Raised for the whole sequence and cleared only in FinishUpdate, so the
                        // control can tell that an update is still animating.
                        owner.updateUiByCheckIsWorking = true;
                        // Only the highest matching tier is shown. With 4 combos the first test
                        // fails and the second passes, so only the cool animation appears. With 0
                        // combos none appear.
                        if (owner.jewelGameLogic.getScoreManager().getCombs() >= 5)
                        {
                            perfectPosition = new Vector3(0, 2, 0);
                            Object.Instantiate(owner.swapPerfectAnimationPrefab, perfectPosition, Quaternion.identity);

                        }
                        else if (owner.jewelGameLogic.getScoreManager().getCombs() >= 3)
                        {
                            coolPosition = new Vector3(0, 2, 0);
                            Object.Instantiate(owner.swapCoolAnimationPrefab, coolPosition, Quaternion.identity);

                        }
                        else if (owner.jewelGameLogic.getScoreManager().getCombs() >= 1)
                        {
                            goodPosition = new Vector3(0, 2, 0);
                            Object.Instantiate(owner.swapGoodAnimationPrefab, goodPosition, Quaternion.identity);

                        }

                        // A null bombEffect array means no line bombs. Types other than the two
                        // line types are skipped.
                        if (allCheckResultInfo.bombEffect != null)
                        {
                            bombIndex = 0;
                            while (bombIndex < allCheckResultInfo.bombEffect.Length)
                            {
                                if (allCheckResultInfo.bombEffect[bombIndex].type == BombEffect.TYPE_X_LINE)
                                {
                                    // TYPE_X_LINE is a horizontal bomb placed by row on 0.8-unit cells.
                                    // Position 0 gives y = 2.4 + OFFSETY, and position 6 gives y =
                                    // -2.4 + OFFSETY.
                                    rowBombPosition = new Vector3(0, 2.4f - allCheckResultInfo.bombEffect[bombIndex].position * 0.8f + OFFSETY, 0);
                                    Object.Instantiate(owner.lineBombPrefab, rowBombPosition, Quaternion.identity);

                                }
                                else if (allCheckResultInfo.bombEffect[bombIndex].type == BombEffect.TYPE_Y_LINE)
                                {
                                    // TYPE_Y_LINE is a vertical bomb placed by column: x = -2.4 +
                                    // position * 0.8, so position 3 is centred at x = 0. The
                                    // prefab defaults to the other axis, so isX is cleared here.
                                    columnBombPosition = new Vector3(-2.4f + allCheckResultInfo.bombEffect[bombIndex].position * 0.8f, OFFSETY, 0);
                                    // The instance is cast so its LineBombAnimation component can
                                    // be reached and changed.
                                    columnBombObj = Object.Instantiate(owner.lineBombPrefab, columnBombPosition, Quaternion.identity) as GameObject;
                                    columnBombAnimation = columnBombObj.GetComponent(typeof(LineBombAnimation)) as LineBombAnimation;
                                    columnBombAnimation.isX = false;
                                }
                                bombIndex += 1;
                            }
                        }

                        // Per-batch accumulators are reset before the removal loop.
                        hasIce = false;
                        unusedTime = 0f;
                        maxWaitStep = 0;
                        // The removal loop reads monsterItems[removeInfo.position] before
                        // removeMeByAnimation runs, so the item still in that slot is the one
                        // being removed.
                        removeEnumerator = allCheckResultInfo.removeArray.GetEnumerator();
                        while (removeEnumerator.MoveNext())
                        {
                            removeInfo = (CheckResultInfo)removeEnumerator.Current;
                            // In level mode 1, each delete-monster result whose monsterId matches
                            // the removed item's type loses one level. The level is clamped at 0,
                            // so extra removals past the goal do not go negative.
                            if (owner.levelInfo.getTypeInfo().levelMode.mode == 1)
                            {
                                deleteIndex = 0;
                                while (deleteIndex < owner.jewelGameLogic.getDeleteMonstersResult().Length)
                                {
                                    if (owner.jewelGameLogic.getDeleteMonstersResult()[deleteIndex].monsterId == owner.monsterItems[removeInfo.position].getMonster().getType())
                                    {
                                        owner.jewelGameLogic.getDeleteMonstersResult()[deleteIndex].monsterLevel -= 1;
                                        if (owner.jewelGameLogic.getDeleteMonstersResult()[deleteIndex].monsterLevel < 0) owner.jewelGameLogic.getDeleteMonstersResult()[deleteIndex].monsterLevel = 0;
                                    }
                                    deleteIndex += 1;
                                }
                            }

                            // One ice piece anywhere in the batch switches the batch sound to the
                            // ice sound.
                            if (removeInfo.monster.getType() == Monster.TYPE_ICE) hasIce = true;
                            // Gold reward by the removed item's type: 50 for type 50, 150 for type
                            // 51 and 100 for type 53. Other types add nothing.
                            if (owner.monsterItems[removeInfo.position].getMonster().getType() == 50) owner.rewardGold += 50;
                            else if (owner.monsterItems[removeInfo.position].getMonster().getType() == 51) owner.rewardGold += 150;
                            else if (owner.monsterItems[removeInfo.position].getMonster().getType() == 53) owner.rewardGold += 100;

                            // The removal animation runs from the item's own cell toward the cell
                            // given by toPosition, and a bullet is added for the removed cell.
                            owner.monsterItems[removeInfo.position].removeMeByAnimation(owner.getMonsterItemPosition(removeInfo.position), owner.getMonsterItemPosition(removeInfo.toPosition)); owner.addNewBullet(removeInfo.position);
                        }

                        // Only one sound plays per batch, however many pieces were removed.
                        if (hasIce) SoundManager.getInstance().Play("ice_bomb");
                        else SoundManager.getInstance().Play(SoundManager.getRandomBomb());
                        // Waits 0.1 s so removals start before pieces fall. The next MoveNext
                        // resumes at state 2.
                        return Yield(2, new WaitForSeconds(0.1f));

                    // Applies moveAndNewArray in its stored order. Later entries can overwrite
                    // slots that earlier entries read from or wrote to.
                    case 2:
                        moveAndNewEnumerator = allCheckResultInfo.moveAndNewArray.GetEnumerator();
                        while (moveAndNewEnumerator.MoveNext())
                        {
                            moveAndNewInfo = (CheckResultInfo)moveAndNewEnumerator.Current;
                            // A Move entry either sends the item off the board or slides it to
                            // toPosition. In both cases the loop then skips the New check.
                            if (moveAndNewInfo.result == CheckResultState.Move)
                            {
                                // In level mode 2, a leaving item lowers, by one and clamped at 0,
                                // the level of each special-monster result whose id matches its
                                // type. It then animates toward leave-type position 0 instead of
                                // moving to toPosition.
                                if (owner.levelInfo.getTypeInfo().levelMode.mode == 2 && moveAndNewInfo.isLeave)
                                {
                                    spacialIndex = 0;
                                    while (spacialIndex < owner.jewelGameLogic.getSpacialMonstersResult().Length)
                                    {
                                        if (owner.jewelGameLogic.getSpacialMonstersResult()[spacialIndex].id == owner.monsterItems[moveAndNewInfo.position].getMonster().getType())
                                        {
                                            owner.jewelGameLogic.getSpacialMonstersResult()[spacialIndex].level -= 1;
                                            if (owner.jewelGameLogic.getSpacialMonstersResult()[spacialIndex].level < 0) owner.jewelGameLogic.getSpacialMonstersResult()[spacialIndex].level = 0;
                                        }
                                        spacialIndex += 1;
                                    }
                                    SoundManager.getInstance().Play("leave_sound");
                                    owner.StartCoroutine(owner.monsterItems[moveAndNewInfo.position].leaveMeByAnimation(owner.getMonsterItemPosition(moveAndNewInfo.position), owner.getLeaveTypePosition(0)));
                                }
                                else
                                {
                                    // The slot at toPosition now refers to the same item object.
                                    // The source slot keeps that reference too until another entry
                                    // writes to it. The monster data is replaced and the item's UI
                                    // refreshed before the move starts.
                                    owner.monsterItems[moveAndNewInfo.toPosition] = owner.monsterItems[moveAndNewInfo.position]; owner.monsterItems[moveAndNewInfo.toPosition].setMonster(moveAndNewInfo.monster); owner.monsterItems[moveAndNewInfo.toPosition].updateAllUiInfo();
                                    // Bounce move from the old cell's position to the new one,
                                    // lasting 0.4 s with no delay.
                                    owner.StartCoroutine(owner.monsterItems[moveAndNewInfo.toPosition].moveOnEaseOutBounce(owner.getMonsterItemPosition(moveAndNewInfo.position), owner.getMonsterItemPosition(moveAndNewInfo.toPosition), 0.4f, 0f));
                                }
                                continue;
                            }

                            // A New entry creates a fresh item in its cell from the logic's
                            // current jewel at that position.
                            if (moveAndNewInfo.result == CheckResultState.New)
                            {
                                // maxWaitStep keeps the largest waitStep seen so far.
                                if (maxWaitStep < moveAndNewInfo.waitStep) { maxWaitStep = moveAndNewInfo.waitStep; }
                                // The spawn delay grows by 0.09090909 s per waitStep, so waitStep
                                // 3 gives a delay of about 0.27 s. This staggers the drop of new
                                // pieces.
                                owner.monsterItems[moveAndNewInfo.position] = owner.addNewMonsterItem(moveAndNewInfo.position, owner.jewelGameLogic.getJewels()[moveAndNewInfo.position], moveAndNewInfo.waitStep * 0.09090909f);
                            }
                        }
                        // If updateNotifyPosition returns false, a prefab is shown and the
                        // sequence goes on to a full board refill (states 3 to 5). Otherwise the
                        // update finishes at once.
                        if (!owner.jewelGameLogic.updateNotifyPosition())
                        {
                            Object.Instantiate(Resources.Load<GameObject>("prefabs/NullMonsterCanDestroy"), new Vector3(0, 0, 0), Quaternion.identity);
                            return Yield(3, new WaitForSeconds(0.5f));
                        }
                        return FinishUpdate();

                    // Refills the logic board first, then plays a removal animation on every
                    // current item.
                    case 3:
                        owner.jewelGameLogic.fillBoard(true);
                        removeIndex = 0;
                        // The loop runs over getItemNumbers() cells of the board and needs
                        // monsterItems to hold an item for each of them.
                        for (; removeIndex < owner.jewelGameLogic.getJewelGameBoard().getItemNumbers(); removeIndex++) owner.StartCoroutine(owner.monsterItems[removeIndex].removeMeMeByAnimation(owner.getMonsterItemPosition(removeIndex)));
                        // The 0.5 s wait lets the removal animations run before replacements are
                        // created in state 4.
                        return Yield(4, new WaitForSeconds(0.5f));

                    // Recreates every cell from the refilled jewels.
                    case 4:
                        newIndex = 0;
                        while (newIndex < owner.jewelGameLogic.getJewelGameBoard().getItemNumbers())
                        {
                            // The delay is (7 - row) * 0.09090909 s. Row 7 appears at once and row
                            // 0 after about 0.64 s, so lower rows come in first.
                            row = JewelGameLogic.getRow(newIndex); owner.monsterItems[newIndex] = owner.addNewMonsterItem(newIndex, owner.jewelGameLogic.getJewels()[newIndex], (7 - row) * 0.09090909f);
                            newIndex += 1;
                        }
                        // Waits 1 s for the new pieces to settle before state 5.
                        return Yield(5, new WaitForSeconds(1f));

                    case 5:
                        // The result is ignored here, so a second failed check does not start
                        // another refill.
                        owner.jewelGameLogic.updateNotifyPosition();
                        return FinishUpdate();

                    // Finished state: further MoveNext calls return false.
                    case 1:
                        return false;
                }
            }

            /// <summary>
            /// Common ending: clears the working flag, may show a one-time prompt, and moves to
            /// state 1 so the enumeration stops.
            /// </summary>
            private bool FinishUpdate()
            {
                owner.updateUiByCheckIsWorking = false;
                // The special-monster prompt appears only if its flag is set and slot 22 holds a
                // monster with super type FourOnRow. The flag is cleared at the same time, so the
                // prompt shows at most once per setting.
                if (owner.showSpcailMonster && owner.monsterItems[22].getMonster().getSuperType() == ChainType.FourOnRow)
                {
                    owner.showSpcailMonster = false;
                    owner.showUseSpcailMonster();
                }

                // The same one-shot rule applies to the bomb prompt, checked on slot 31 with super
                // type LorT.
                if (owner.showSpcailMonsterBom && owner.monsterItems[31].getMonster().getSuperType() == ChainType.LorT)
                {
                    owner.showSpcailMonsterBom = false;
                    owner.showUseSpcailMonsterBom();
                }
                // Moves to state 1; returning false ends the coroutine at this step.
                YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class DoubleBonusGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal Transform button;

        internal JewelGameLogicControl self_;

        /// <summary>
        /// Stores the pressed button and the owning control for the enumerator.
        /// </summary>
        public DoubleBonusGenerator(Transform button, JewelGameLogicControl self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// Returns a new enumerator each time, which starts again at the first state.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new DoubleBonusEnumerator(button, self_);
        }

        [Serializable]
        internal sealed class DoubleBonusEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal Transform button;

            internal JewelGameLogicControl self_;

            public DoubleBonusEnumerator(Transform button, JewelGameLogicControl self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Flow: play the press animation, wait 0.3 s, then grant the double bonus or start a
            /// payment. The run then ends at state 1.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // The press animation runs as its own coroutine. The 0.3 s wait is longer than
                    // its 0.1 s and 0.2 s arguments put together.
                    default:
                        self_.StartCoroutine(self_.btnAnimate(button, 0.1f, 0.2f));
                        return Yield(2, new WaitForSeconds(0.3f));

                    case 2:
                        // Step levels use the stored PlayerDoubleStep count. Time levels use
                        // PlayerDoubleTime.
                        if (!self_.levelInfo.getTypeInfo().isTime)
                        {
                            // A stored count above 0 is used up first, and only with none left
                            // does a payment start.
                            if (PlayerPrefs.GetInt("PlayerDoubleStep") > 0)
                            {
                                PlayerPrefs.SetInt("PlayerDoubleStep", PlayerPrefs.GetInt("PlayerDoubleStep") - 1);
                                self_.doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleStep"));
                                // The displayed step text is parsed as an int and doubled, so 15
                                // steps become 30. Text that is not an integer makes int.Parse
                                // throw.
                                self_.levelManager.setStep(int.Parse(self_.levelManager.getTimeOrStepInfo()) * 2);
                            }
                            else
                            {
                                // Marks a payment as running, with payPoint telling which item it
                                // is for. The pay code depends on whether the level id is above
                                // 10.
                                self_.onPayProcess = true;
                                self_.payPoint = 3;
                                if (self_.levelInfo.getId() > 10) GameData.getPayInstance().pay(22);
                                else GameData.getPayInstance().pay(6);
                            }
                        }
                        else
                        {
                            // Time levels follow the same order: use one stored charge, refresh
                            // its counter, then double the current time.
                            if (PlayerPrefs.GetInt("PlayerDoubleTime") > 0)
                            {
                                PlayerPrefs.SetInt("PlayerDoubleTime", PlayerPrefs.GetInt("PlayerDoubleTime") - 1);
                                self_.doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleTime"));
                                self_.levelManager.setTime(int.Parse(self_.levelManager.getTimeOrStepInfo()) * 2);
                            }
                            else
                            {
                                self_.onPayProcess = true;
                                self_.payPoint = 4;
                                // The current time is saved in bufferTime before the payment
                                // starts.
                                self_.bufferTime = int.Parse(self_.levelManager.getTimeOrStepInfo());
                                if (self_.levelInfo.getId() > 10) GameData.getPayInstance().pay(23);
                                else GameData.getPayInstance().pay(7);
                            }
                        }
                        // Sets state 1 so the run ends. The break then leads to return false.
                        YieldDefault(1);
                        break;

                    // Finished state: no further work.
                    case 1:
                        break;
                }
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class SoundVoiceGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal Transform button;

        internal JewelGameLogicControl self_;

        public SoundVoiceGenerator(Transform button, JewelGameLogicControl self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SoundVoiceEnumerator(button, self_);
        }

        [Serializable]
        internal sealed class SoundVoiceEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal Transform button;

            internal JewelGameLogicControl self_;

            public SoundVoiceEnumerator(Transform button, JewelGameLogicControl self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Toggles sound effects after the press animation and a 0.3 s wait.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        self_.StartCoroutine(self_.btnAnimate(button, 0.1f, 0.2f));
                        return Yield(2, new WaitForSeconds(0.3f));

                    case 2:
                        // The current state is read from the sprite's name. Any sprite other than
                        // voice_on_sound counts as off, so the press turns sound on.
                        if (self_.soundVoice.GetComponent<SpriteRenderer>().sprite.name == "voice_on_sound")
                        {
                            self_.soundVoice.GetComponent<SpriteRenderer>().sprite = Resources.Load("voice_off_sound", typeof(Sprite)) as Sprite;
                            // The choice is saved to PlayerPrefs as 1 for on and 0 for off.
                            PlayerPrefs.SetInt("SoundVoice", 0);
                            SoundManager.getInstance().setAllowPlay(false);
                            // Besides blocking new sounds, Clean is called on the SoundManager.
                            SoundManager.getInstance().Clean();
                        }
                        else
                        {
                            self_.soundVoice.GetComponent<SpriteRenderer>().sprite = Resources.Load("voice_on_sound", typeof(Sprite)) as Sprite;
                            PlayerPrefs.SetInt("SoundVoice", 1);
                            SoundManager.getInstance().setAllowPlay(true);
                        }
                        YieldDefault(1);
                        break;

                    case 1:
                        break;
                }
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class BgVoiceGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal Transform button;

        internal JewelGameLogicControl self_;

        public BgVoiceGenerator(Transform button, JewelGameLogicControl self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BgVoiceEnumerator(button, self_);
        }

        [Serializable]
        internal sealed class BgVoiceEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal Transform button;

            internal JewelGameLogicControl self_;

            public BgVoiceEnumerator(Transform button, JewelGameLogicControl self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Toggles background music in the same way, using the bgVoice sprite, the BgVoice
            /// preference and the AudioManager.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        self_.StartCoroutine(self_.btnAnimate(button, 0.1f, 0.2f));
                        return Yield(2, new WaitForSeconds(0.3f));

                    case 2:
                        if (self_.bgVoice.GetComponent<SpriteRenderer>().sprite.name == "voice_on_bg")
                        {
                            self_.bgVoice.GetComponent<SpriteRenderer>().sprite = Resources.Load("voice_off_bg", typeof(Sprite)) as Sprite;
                            PlayerPrefs.SetInt("BgVoice", 0);
                            AudioManager.getInstance().setAllowPlay(false);
                            // Turning off both blocks playback and stops the current track.
                            AudioManager.getInstance().Stop();
                        }
                        else
                        {
                            self_.bgVoice.GetComponent<SpriteRenderer>().sprite = Resources.Load("voice_on_bg", typeof(Sprite)) as Sprite;
                            PlayerPrefs.SetInt("BgVoice", 1);
                            AudioManager.getInstance().setAllowPlay(true);
                            // Turning on restarts the track that matches the level type: time
                            // levels get level_time_music and step levels get level_step_music.
                            AudioManager.getInstance().Play(self_.levelInfo.getTypeInfo().isTime ? "level_time_music" : "level_step_music");
                        }
                        YieldDefault(1);
                        break;

                    case 1:
                        break;
                }
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class SkillButtonGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal Transform button;
        internal int skillId;
        internal JewelGameLogicControl self_;

        /// <summary>
        /// Stores the pressed button, the id of the skill it triggers and the owning control.
        /// </summary>
        public SkillButtonGenerator(Transform button, int skillId, JewelGameLogicControl self_)
        {
            this.button = button;
            this.skillId = skillId;
            this.self_ = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkillButtonEnumerator(button, skillId, self_);
        }

        [Serializable]
        internal sealed class SkillButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Per-run values: the level's open skills, and the price and slot found for skillId.
            /// </summary>
            internal SkillInfo[] openSkills;

            internal int skillPrice;
            internal int skillIndex;
            internal int index;
            internal Transform button;
            internal int skillId;
            internal JewelGameLogicControl self_;

            public SkillButtonEnumerator(Transform button, int skillId, JewelGameLogicControl self_)
            {
                this.button = button;
                this.skillId = skillId;
                this.self_ = self_;
            }

            /// <summary>
            /// After the press animation and a 0.3 s wait, the skill is used from stock, bought
            /// with gold, or sent to payment. Up to two one-time guides can follow, in states 3 and
            /// 4.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        self_.StartCoroutine(self_.btnAnimate(button, 0.1f, 0.2f));
                        return Yield(2, new WaitForSeconds(0.3f));

                    case 2:
                        // While a swap is in progress the press is refused with a sound, and the
                        // switch is left before any count, gold or guide state changes.
                        if (self_.isSwap)
                        {
                            SoundManager.getInstance().Play("bad_touch");
                            break;
                        }

                        // Searches the open skills for skillId. If several entries match, the last
                        // one wins. If none match, the price stays 0 and the slot stays -1.
                        openSkills = self_.levelInfo.getOpenSkills();
                        skillPrice = 0;
                        skillIndex = -1;

                        index = 0;
                        while (index < openSkills.Length)
                        {
                            if (openSkills[index].getSkillId() == skillId)
                            {
                                skillPrice = openSkills[index].getSkillPrice();
                                skillIndex = index;
                            }
                            index += 1;
                        }

                        // Stock owned by the player is used before gold.
                        if (XyPlayerMsgImpl.getPlayerSkillNum(skillId) >= 1)
                        {
                            XyPlayerMsgImpl.setPlayerSkillNum(skillId, XyPlayerMsgImpl.getPlayerSkillNum(skillId) - 1);

                            // Slots 0 to 3 each refresh their own counter display. With slot -1 or
                            // above 3, no counter is refreshed but the skill is still used.
                            if (skillIndex == 0) self_.skill1Script.initNum(XyPlayerMsgImpl.getPlayerSkillNum(skillId));
                            else if (skillIndex == 1) self_.skill2Script.initNum(XyPlayerMsgImpl.getPlayerSkillNum(skillId));
                            else if (skillIndex == 2) self_.skill3Script.initNum(XyPlayerMsgImpl.getPlayerSkillNum(skillId));
                            else if (skillIndex == 3) self_.skill4Script.initNum(XyPlayerMsgImpl.getPlayerSkillNum(skillId));

                            self_.StartCoroutine(self_.useSkill(skillId));
                        }
                        else
                        {
                            // Pays in gold when there is enough. A skill not found in openSkills
                            // has price 0, so this branch always passes for it.
                            if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= skillPrice)
                            {
                                print("skill money=" + skillPrice);
                                GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - skillPrice);
                                self_.StartCoroutine(self_.useSkill(skillId));
                            }
                            else
                            {
                                // Saves the requested skill and its price before starting payment
                                // point 2 with pay code 8.
                                self_.clickSkillId = skillId;

                                self_.clickSkillMoney = skillPrice;

                                self_.onPayProcess = true;
                                self_.payPoint = 2;
                                GameData.getPayInstance().pay(8);
                            }
                        }

                        // Guides run whatever the use path was, including a started payment. The
                        // skill-7 guide comes first after 3.2 s; otherwise the code goes straight
                        // to the skill-4 check.
                        if (!self_.canGuideSkill7)
                        {
                            return CheckSkill4Guide();
                        }
                        return Yield(3, new WaitForSeconds(3.2f));

                    // canGuideSkill7 is cleared whether or not the guide shows. The PlayerPrefs
                    // key AlreadyShowguide10 limits it to one showing.
                    case 3:
                        self_.canGuideSkill7 = false;
                        if (PlayerPrefs.GetInt("AlreadyShowguide10") == 0)
                        {

                            PlayerPrefs.SetInt("AlreadyShowguide10", 1);
                            self_.skill7GuideStart = true;
                            self_.guideType = 1;

                            // guideType 1 and skill7GuideStart are set before the guide coroutine
                            // starts with its message.
                            self_.StartCoroutine(self_.showUseSkillGuide("卷帘大将出马！\n月牙铲可以产生三个妖怪头领"));
                        }
                        // The skill-4 guide check runs after the skill-7 state too, so one press
                        // can lead to both guides.
                        return CheckSkill4Guide();

                    // Same one-time rule for the skill-4 guide, using canGuideSkill4,
                    // AlreadyShowguide11 and guideType 4.
                    case 4:
                        self_.canGuideSkill4 = false;
                        if (PlayerPrefs.GetInt("AlreadyShowguide11") == 0)
                        {

                            PlayerPrefs.SetInt("AlreadyShowguide11", 1);
                            self_.skill4GuideStart = true;
                            self_.guideType = 4;

                            self_.StartCoroutine(self_.showUseSkillGuide("你是猴子搬来的救兵吗？\n风火轮可以消灭最后一行妖怪"));
                        }
                        // Sets state 1 so the run ends.
                        YieldDefault(1);
                        break;

                    case 1:
                        break;
                }
                return false;
            }

            /// <summary>
            /// Shared exit: ends the run if the skill-4 guide is not allowed. Otherwise it waits 3
            /// s and resumes at state 4.
            /// </summary>
            private bool CheckSkill4Guide()
            {
                if (!self_.canGuideSkill4)
                {
                    YieldDefault(1);
                    return false;
                }
                return Yield(4, new WaitForSeconds(3f));
            }
        }
    }

    [Serializable]
    internal sealed partial class UseSkillGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal int skillId;
        internal JewelGameLogicControl owner;

        /// <summary>
        /// Stores the skill to use and the owning control.
        /// </summary>
        public UseSkillGenerator(int skillId, JewelGameLogicControl self_)
        {
            this.skillId = skillId;
            owner = self_;
        }

        /// <summary>
        /// As with the other generators, each call returns a new enumerator for the same skill and
        /// owner.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new UseSkillEnumerator(skillId, owner);
        }

        [Serializable]
        internal sealed partial class UseSkillEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Positions kept between steps, with names as they stand: bmw, jgb, jcdp and fhl.
            /// </summary>
            internal Vector3 bmwPosition;
            internal Vector3 jgbPosition;
            internal Vector3 jcdpPosition;
            internal Vector3 fhlPosition;

            /// <summary>
            /// Loop counters and a board cell's column and row, kept as fields so they survive
            /// between MoveNext calls.
            /// </summary>
            internal int removeIndex;
            internal int newIndex;
            internal int col;
            internal int row;
            internal int[] monsterPositions;
            internal int index;
            /// <summary>
            /// Check result, win result and notify id, kept as fields between steps alongside the
            /// skill id and owner.
            /// </summary>
            internal AllCheckResultInfo checkResultInfo;
            internal int winResult;
            internal int notifyId;
            internal int skillId;
            internal JewelGameLogicControl owner;

            public UseSkillEnumerator(int skillId, JewelGameLogicControl self_)
            {
                this.skillId = skillId;
                owner = self_;
            }
        }
    }
}
