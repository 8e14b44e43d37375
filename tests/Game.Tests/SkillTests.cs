// Issue 5's jobs: the skill buttons, the double button and the tutorials of a level; then the skills' board rules.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.LevelTests;

namespace Game.Tests
{
    /// <summary>
    /// Level, Field, Control, Manager, Logic, Board and Swipe are used unqualified through the
    /// using static of LevelTests.
    /// </summary>
    public class SkillTests
    {
        /// <summary>Presses a button and waits until the skill it starts has settled.</summary>
        static void Press(Play play, string button)
        {
            // After the click and 0.5 s, the loop polls in 0.1 s steps while the control's isSwap
            // or updateUiByCheckIsWorking field is true, then waits 0.5 s more. A skill that never
            // clears both flags keeps the loop running.
            play.Do("click " + button, "wait 0.5");
            while (Field<bool>(Control, "isSwap") || Field<bool>(Control, "updateUiByCheckIsWorking")) play.Do("wait 0.1");
            play.Do("wait 0.5");
        }

        /// <summary>
        /// Splitting on part gives one more piece than there are matches. For example, "a,b,a"
        /// split on "a" gives "", ",b," and "", three pieces, so the count is 2.
        /// </summary>
        static int Count(string text, string part) { return text.Split(part).Length - 1; }

        [Fact]
        public void SkillButtonUsesAnOwnedSkillThenBuysItWithGoldThenAsksForPay()
        {
            using (Play play = Level(16))
            {
                PlayerPrefs.SetInt("playerSkill2", 1);
                PlayerPrefs.SetInt("playerGold", 3500);
                Press(play, "skill_ongame_2");
                // The first press spends the owned skill 2: its count drops to 0, gold stays at
                // 3500 and the steps rise to 35.
                Assert.Equal(new[] { 0, 3500, 35 }, new[] { PlayerPrefs.GetInt("playerSkill2"), PlayerPrefs.GetInt("playerGold"), Manager.getStep() });
                Press(play, "skill_ongame_2");
                // With none owned, the second press buys the skill for 3000 gold (3500 to 500),
                // and the steps rise by 5 again, from 35 to 40.
                Assert.Equal(new[] { 0, 500, 40 }, new[] { PlayerPrefs.GetInt("playerSkill2"), PlayerPrefs.GetInt("playerGold"), Manager.getStep() });
                Assert.Equal(2, Count(play.Text, "[java] setUseSkill(16, 2,"));
                // 500 gold is below the 3000 price, so the third press sends pay code 8 for level
                // 16. After failPay(8), gold, steps and the use count are unchanged and the game
                // is still Playing.
                Press(play, "skill_ongame_2");
                Assert.Contains("[java] pay(0, 8, 16,", play.Text);
                Assert.Contains("failPay(8)", play.Text);
                Assert.Equal(new[] { 500, 40 }, new[] { PlayerPrefs.GetInt("playerGold"), Manager.getStep() });
                Assert.Equal(2, Count(play.Text, "[java] setUseSkill("));
                Assert.Equal(GameState.Playing, Field<GameState>(Control, "gameState"));
            }
        }

        [Fact]
        public void SkillsWorkOnTheBoardThroughItsRulesAndASkillThatMeetsTheGoalWinsTheLevel()
        {
            using (Play play = Level(16))
            {
                PlayerPrefs.SetInt("playerSkill1", 1);
                Press(play, "skill_ongame_1");
                // Skill 1 clears row 3 and column 3, which is 7 + 7 − 1 = 13 cells, as the areas
                // in the board-rules test show. The score is checked against 13 × 100.
                Assert.True(Logic.getScoreManager().getScores() >= 13 * 100);
                // Unlike skill 2, skill 1 leaves the step count at 30.
                Assert.Equal(30, Manager.getStep());
                MonsterItem[] items = Field<MonsterItem[]>(Control, "monsterItems");
                // Each of the 49 view items on the 7×7 board holds the same Monster object as the
                // logic's board after the clear.
                for (int i = 0; i < 49; i++) Assert.Same(Logic.getJewels()[i], items[i].getMonster());
            }
            using (Play play = Level(10))
            {
                PlayerPrefs.SetInt("playerSkill2", 1);
                int time = int.Parse(Manager.getTimeOrStepInfo());
                Press(play, "skill_ongame_2");
                // On the timed level 10, skill 2 adds about 14 s. The 13 to 15 range leaves room
                // for the clock ticking during Press's waits.
                Assert.InRange(int.Parse(Manager.getTimeOrStepInfo()), time + 13, time + 15);
            }
            using (Play play = Level(1))
            {
                PlayerPrefs.SetInt("playerSkill8", 1);
                Press(play, "skill_ongame_8");
                // Skill 8 scores at least 1800. After 15 s the result scene shows a win, a result
                // of 1.
                Assert.True(Logic.getScoreManager().getScores() >= 1800);
                Assert.Null(GameObject.Find("rlsz(Clone)"));
                play.Do("wait 15");
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal(1, PlayerPrefs.GetInt("currentResult"));
            }
        }

        [Fact]
        public void DoubleButtonUsesAStoredDoubleElseAsksForPay()
        {
            using (Play play = Level(16))
            {
                PlayerPrefs.SetInt("PlayerDoubleStep", 1);
                Press(play, "game_double");
                // Using the one stored double takes the stock to 0 and the steps from 30 to 60.
                Assert.Equal(new[] { 0, 60 }, new[] { PlayerPrefs.GetInt("PlayerDoubleStep"), Manager.getStep() });
                Press(play, "game_double");
                // With no stock left, the button sends pay code 22. The failed pay leaves the
                // steps at 60.
                Assert.Contains("[java] pay(0, 22, 16,", play.Text);
                Assert.Contains("failPay(22)", play.Text);
                Assert.Equal(60, Manager.getStep());
            }
            using (Play play = Level(10))
            {
                PlayerPrefs.SetInt("PlayerDoubleTime", 11);
                int time = int.Parse(Manager.getTimeOrStepInfo());
                Press(play, "game_double");
                // On the timed level, the double takes the time t to between 2t − 2 and 2t, which
                // allows for ticks during Press.
                Assert.InRange(int.Parse(Manager.getTimeOrStepInfo()), 2 * time - 2, 2 * time);
                // From 10 to 9 the count shows one digit, in the centre.
                Press(play, "game_double");
                SkillNumControl count = Field<SkillNumControl>(Control, "doubleScript");
                // Sprite names are read with ?., so a slot with no sprite gives null. Only num1
                // shows a digit.
                Assert.Equal(new[] { null, "numSprites9", null }, new[] { count.num0, count.num1, count.num2 }.Select(n => n.GetComponent<SpriteRenderer>().sprite?.name));
                // Two uses take the stored 11 down to 9.
                Assert.Equal(9, PlayerPrefs.GetInt("PlayerDoubleTime"));
            }
        }

        /// <summary>
        /// JewelScene is started first. The target level and gold are then written, and the 6.5 s
        /// wait follows.
        /// </summary>
        static Play Guided(int level, int gold = 0)
        {
            Play play = new Play().Start("JewelScene");
            PlayerPrefs.SetInt("playerTargetLevelId", level);
            PlayerPrefs.SetInt("playerGold", gold);
            return play.Do("wait 6.5");
        }

        [Fact]
        public void LevelsOneToFourStartOnTheGuideBoardsTakeOnlyTheGuidedMoveAndLevelOneThenOnlyTheSkillOneButton()
        {
            // The guided move clears pieces of its chain's type: 2 on level 1, 12 on level 2.
            foreach (int level in new[] { 1, 2 })
            {
                // isAllowMove is called with the guide's own swap positions only for its effect,
                // which fills the check result that the next line reads.
                GuideManager guide = GuideManager.createNew(new XyGameMsgImpl().getLevelInfo(level).getMonsters(), level);
                guide.isAllowMove(guide.getCanSwaposition1(), guide.getCanSwaposition2());
                Assert.All(guide.getcheckResultInfo().removeArray.Cast<CheckResultInfo>(), r => Assert.Equal(level == 1 ? 2 : 12, r.monster.getType()));
            }
            // For levels 2 to 4 the board's types match the guide's in order, and the talk tip is
            // shown.
            for (int level = 2; level <= 4; level++)
                using (Play play = Guided(level))
                {
                    Monster[] guide = GuideManager.createNew(GameData.getGameMsg().getLevelInfo(level).getMonsters(), level).getJewels();
                    Assert.Equal(guide.Select(m => m.getType()), Logic.getJewels().Select(m => m.getType()));
                    Assert.NotNull(GameObject.Find("LevelTipWuKongTalkPre(Clone)"));
                    if (level != 2) continue;
                    // A swipe other than the guided one leaves the steps at 10 and the board as
                    // the guide laid it. The guided swipe from 8 to 9 then takes one step.
                    Swipe(play, 1, 8);
                    Assert.Equal(10, Manager.getStep());
                    Assert.Equal(guide.Select(m => m.getType()), Logic.getJewels().Select(m => m.getType()));
                    Swipe(play, 8, 9);
                    Assert.Equal(9, Manager.getStep());
                }
            using (Play play = Guided(1))
            {
                Assert.Equal(GuideManager.guideType1Monsters, Logic.getJewels().Select(m => m.getType()));
                // The finger goes up to the piece and back down, over and over.
                Transform finger = Play.Find<Transform>("finger(Clone)");
                // Sampling 180 engine steps is enough to see the finger reach both y 0.92 and y
                // −0.6, each within 0.01.
                float[] ys = Enumerable.Range(0, 180).Select(i => { Engine.Step(); return finger.position.y; }).ToArray();
                Assert.Contains(ys, y => Math.Abs(y - 0.92f) < 0.01f);
                Assert.Contains(ys, y => Math.Abs(y + 0.6f) < 0.01f);
                // On the 7-wide board, cells 10 and 17 are vertical neighbours. The move leaves 5
                // steps and 300 points, and sets both guide flags.
                Swipe(play, 10, 17);
                play.Do("wait 0.5");
                Assert.Equal(new[] { 5, 300, 1, 1 }, new[] { Manager.getStep(), Logic.getScoreManager().getScores(),
                    PlayerPrefs.GetInt("AlreadyShowguide1"), PlayerPrefs.GetInt("AlreadyShowguide2") });
                Assert.NotNull(GameObject.Find("BoardSkillBlockPre2(Clone)"));
                // While the block overlay is shown, the hint swipe and the skill 5 button change
                // nothing: the steps stay at 5 and no pay is sent. The skill 1 button is used, its
                // stock drops to 0 and the overlay goes.
                Swipe(play, Logic.getNotifyPosition1(), Logic.getNotifyPosition2());
                Press(play, "skill_ongame_5");
                Assert.Equal(5, Manager.getStep());
                Assert.DoesNotContain("[java] pay(", play.Text);
                Press(play, "skill_ongame_1");
                Assert.Contains("[java] setUseSkill(1, 1,", play.Text);
                Assert.Equal(0, PlayerPrefs.GetInt("playerSkill1"));
                Assert.Null(GameObject.Find("BoardSkillBlockPre2(Clone)"));
            }
        }

        [Fact]
        public void SkillGuidesShowOnceGrantTheirSkillAndTakeOnlyTheHighlightedButton()
        {
            using (Play play = Guided(5, 2500))
            {
                // Level 5's guide leaves skill 3 at 1 and gold at 500 out of the 2500, and sets
                // guide flag 7.
                Assert.Equal(new[] { 1, 500, 1 }, new[] { PlayerPrefs.GetInt("playerSkill3"), PlayerPrefs.GetInt("playerGold"), PlayerPrefs.GetInt("AlreadyShowguide7") });
                Assert.NotNull(GameObject.Find("BoardSkillBlockPre2(Clone)"));
                // Starting the scene again shows no talk tip and leaves skill 3 at 1.
                play.Start("JewelScene").Do("wait 6.5");
                Assert.Null(GameObject.Find("LevelTipWuKongTalkPre(Clone)"));
                Assert.Equal(1, PlayerPrefs.GetInt("playerSkill3"));
            }
            using (Play play = Guided(8, 2500))
                Assert.Equal(new[] { 1, 2500 }, new[] { PlayerPrefs.GetInt("playerSkill8"), PlayerPrefs.GetInt("playerGold") });
            using (Play play = Guided(6, 2500))
            {
                // skill 5 (slot 1, 200 gold), then skill 7 (slot 2, 100) and skill 4 (slot 3, 150) after it
                string[] guides = { "5 BoardSkillBlockPre1", "7 BoardSkillBlockPre2", "4 BoardSkillBlockPre3" };
                foreach (string guide in guides)
                {
                    string skill = guide.Split(' ')[0];
                    Assert.NotNull(GameObject.Find(guide.Split(' ')[1] + "(Clone)"));
                    // Pressing slot 3 while a guide highlights another button sends no pay, and
                    // skill 3 is never reported as used.
                    Press(play, "skill_ongame_3");
                    Assert.DoesNotContain("[java] pay(", play.Text);
                    Press(play, "skill_ongame_" + skill);
                    Assert.Contains("[java] setUseSkill(6, " + skill + ",", play.Text);
                    // The 3.5 s wait lets the next guide's overlay appear before the following
                    // pass looks for it.
                    play.Do("wait 3.5");
                }
                // 2500 − 450 = 2050 gold remain after the three guided uses.
                Assert.Equal(2500 - 200 - 100 - 150, PlayerPrefs.GetInt("playerGold"));
                Assert.Null(GameObject.Find("ygbh(Clone)") ?? GameObject.Find("yycAnimation(Clone)"));
                Assert.Equal(0, Count(play.Text, "setUseSkill(6, 3,"));
                // Guide flags 9, 10 and 11 are all set.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { 9, 10, 11 }.Select(n => PlayerPrefs.GetInt("AlreadyShowguide" + n)));
            }
        }

        // The skills' board rules, through JewelGameLogic (boards as in LevelTests: '#' ice, '.' a hole, a letter protected).
        [Fact]
        public void SkillsOneThreeFourAndEightClearTheirRowsAndColumnsIceIncludedHolesLeft()
        {
            // A cell p lies at row p / 7 and column p % 7. The areas are, in order, row 3 or
            // column 3, rows 3 to 5, row 6, and the whole board.
            Func<int, bool>[] areas = { p => p / 7 == 3 || p % 7 == 3, p => p / 7 >= 3 && p / 7 <= 5, p => p / 7 == 6, p => true };
            int[] skills = { 1, 3, 4, 8 };
            for (int i = 0; i < skills.Length; i++)
            {
                // Row 3 is "12#45.1": the '#' at column 2 is cell 23 and the '.' at column 5 is
                // cell 26, which is never removed.
                JewelGameLogic logic = Board("3", "12#45.1");
                AllCheckResultInfo result = logic.check(logic.getChains(-1, -1, skills[i]));
                Assert.Equal(Enumerable.Range(0, 49).Where(p => p != 26 && areas[i](p)),
                    result.removeArray.Cast<CheckResultInfo>().Select(r => r.position).OrderBy(p => p));
                // The ice count drops to 0 only when the area covers cell 23. For example, skill
                // 4's row 6 leaves it at 1.
                Assert.Equal(areas[i](23) ? 0 : 1, logic.getIceItemNum());
            }
            // Skill 2 gives no chains on the board.
            Assert.Null(Board().getChains(-1, -1, 2));
        }

        [Fact]
        public void ReshuffleKeepsIceAndProtectedPiecesAndLeavesAMoveButNoChainAndTheHintMoveChains()
        {
            // Cell 0 holds a protected piece and cell 1 holds ice. The clone copies the array, so
            // the old references can be compared.
            JewelGameLogic logic = Board("0", "a#34561");
            Monster[] before = (Monster[])logic.getJewels().Clone();
            logic.fillBoard(true);
            Assert.Same(before[0], logic.getJewels()[0]);
            Assert.Same(before[1], logic.getJewels()[1]);
            // At least one of cells 2 to 48 changes type after the reshuffle, which leaves no
            // chain but a hint move.
            Assert.Contains(Enumerable.Range(2, 47), p => logic.getJewels()[p].getType() != before[p].getType());
            Assert.Null(logic.getChains(-1, -1, -1));
            Assert.True(logic.updateNotifyPosition());
            int p1 = logic.getNotifyPosition1(), p2 = logic.getNotifyPosition2();
            // Swapping the hint's two cells gives a chain at those positions.
            logic.changeMonster(p1, p2);
            Assert.NotNull(logic.getChains(p1, p2, -1));
        }

        [Fact]
        public void SkillSevenMakesThreeRowOrColumnSpecialPieces()
        {
            JewelGameLogic logic = Board();
            int[] positions = logic.updateSuperMessageByLeaveStep(3);
            Assert.Equal(3, positions.Length);
            // Comparing with the ascending range also shows that the returned positions come back
            // sorted.
            Assert.Equal(positions, Enumerable.Range(0, 49).Where(p => logic.getJewels()[p].getSuperType() != 0));
            Assert.All(positions, p => Assert.Contains(logic.getJewels()[p].getSuperType(), new[] { 11, 12 }));
        }
    }
}
