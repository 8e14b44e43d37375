// Issue 6's jobs: the result screen after a level and its buttons, the result rules (stars, gold,
// unlocking, best score), the level's end card, and the gold bonus level's reward screen.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests of the end-of-level rules and screens, on one prefs file per test, so gold and best
    /// score carry over between Finish calls.
    /// </summary>
    public class ResultTests
    {
        /// <summary>The player has reached currentLevel and ends `level` with the score, as the level does at its end.</summary>
        static Play Finish(Play play, int level, int currentLevel, int score, bool win)
        {
            // A short menu run comes first so the player data below is set on a live run.
            play.Start("MenuScene").Do("wait 0.1");
            PlayerInfo player = GameData.getPlayerMsg().getPlayerInfo();
            player.setCurrentLevelId(currentLevel);
            player.setTargetLevelId(level);
            // The result rules run here at once: tests read stars, gold, unlocking and best score
            // straight after, without starting the result scene.
            GameData.getResultMsg().setResultInfo(score, win);
            return play;
        }

        /// <summary>The digits that the slots show, e.g. "3,000" (sprite 10 is the separator).</summary>
        static string Shown(string slot, params int[] slots)
        {
            // Reads the slots in the order given and maps each one: no sprite gives an empty
            // string, a name ending in Num10 gives a comma, and anything else gives its last
            // character. For example, slots 5 to 1 reading 3, Num10, 0, 0, 0 give "3,000".
            return string.Concat(slots.Select(i => Play.Find<SpriteRenderer>(slot + i).sprite)
                .Select(s => s == null ? "" : s.name.EndsWith("Num10") ? "," : s.name.Substring(s.name.Length - 1)));
        }

        static int LitStars()
        {
            // A star counts as lit when its red channel is exactly 1.
            return GameObject.Find("level_result").GetComponent<LevelResultInfoManager>().startRender.Count(s => s.color.r == 1);
        }

        [Fact]
        public void WinShowsStarsScoreBestNewRecordAndFirstStarGold()
        {
            using (Play play = new Play())
            {
                // 3000 against level 1's target of 1800 is about 1.67 times the target, so it
                // earns two stars.
                Finish(play, 1, 1, 3000, true).Start("ResultLoadScene").Do("wait 6");
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal("result_success_bg", Play.Find<SpriteRenderer>("boxBg").sprite.name);
                Assert.True(GameObject.Find("goto_next") != null && GameObject.Find("goto_again") == null);
                Assert.True(GameObject.Find("resultLightWhite") != null && GameObject.Find("failHan1") == null);
                Assert.Equal(2, LitStars());
                Assert.Equal("3,000", Shown("resultScoreObj", 5, 4, 3, 2, 1));
                // The high-score text ends with the best score, 3000.
                Assert.Equal("历史最高：3000", Play.Find<GUIText>("highScoreText").text);
                Assert.True(GameObject.Find("LevelNewRecordPre(Clone)") != null);
                // A first win with two stars pays 20 for the first star and 30 for the second,
                // giving 50.
                Assert.Equal("50", Shown("rewardGoldNum", 3, 2));
                Assert.Equal(50, PlayerPrefs.GetInt("playerGold"));
                // Winning the current level unlocks level 2, and the Java side is told the pass is
                // new.
                Assert.Equal(2, PlayerPrefs.GetInt("playerCurrentLevelId"));
                Assert.Contains("[java] setPassInfo(1, new)", play.Text);
            }
        }

        [Fact]
        public void LossShowsTheFailPanelWithNoStarsAndTheLossGold()
        {
            using (Play play = new Play())
            {
                // 900 is below the target, so it counts as a loss with no stars and the 10-gold
                // loss reward.
                Finish(play, 1, 1, 900, false).Start("ResultLoadScene").Do("wait 6");
                Assert.Equal("result_fail_bg", Play.Find<SpriteRenderer>("boxBg").sprite.name);
                Assert.True(GameObject.Find("goto_again") != null && GameObject.Find("goto_next") == null);
                Assert.True(GameObject.Find("star_left") == null && GameObject.Find("resultLightWhite") == null);
                Assert.True(GameObject.Find("failHan1") != null);
                Assert.Equal(0, LitStars());
                Assert.Equal("900", Shown("resultScoreObj", 4, 3, 2));
                Assert.True(GameObject.Find("LevelNewRecordPre(Clone)") == null);
                Assert.Equal("10", Shown("rewardGoldNum", 3, 2));
                Assert.Equal(10, PlayerPrefs.GetInt("playerGold"));
                Assert.Equal(1, PlayerPrefs.GetInt("playerCurrentLevelId"));
            }
        }

        [Fact]
        public void ButtonsReplayGoToTheNextLevelOrBackToTheMap()
        {
            using (Play play = new Play())
            {
                // goto_next stores GO_TO_NEXT_LEVEL and opens the map, which then plays the pass
                // animation tested in MapTests.
                Finish(play, 1, 1, 3000, true).Start("LevelResultScene").Do("wait 6", "click goto_next", "wait 0.5");
                Assert.Equal("MapScene", Engine.LoadedLevel);
                Assert.Equal(LevelResultInfoManager.GO_TO_NEXT_LEVEL, LevelResultInfoManager.ResultAction);

                Finish(play, 2, 2, 5000, true).Start("LevelResultScene").Do("wait 6", "click goto_map", "wait 0.5");
                Assert.Equal("MapScene", Engine.LoadedLevel);
                Assert.Equal(LevelResultInfoManager.BACK_TO_MAP_WIN, LevelResultInfoManager.ResultAction);
                // backFromResult is static and outlives this run, so it is reset at the end of the
                // test.
                Assert.True(MapTestMoveControl.backFromResult);

                Finish(play, 3, 3, 100, false).Start("LevelResultScene").Do("wait 6", "click goto_map", "wait 0.5");
                Assert.Equal(LevelResultInfoManager.BACK_TO_MAP_FAIL, LevelResultInfoManager.ResultAction);

                // Replaying loads the level directly and keeps level 3 as the target.
                Finish(play, 3, 3, 100, false).Start("LevelResultScene").Do("wait 6", "click goto_again", "wait 0.5");
                Assert.Equal("JewelScene", Engine.LoadedLevel);
                Assert.Equal(LevelResultInfoManager.PLAY_CURRENT_AGAIN, LevelResultInfoManager.ResultAction);
                Assert.Equal(3, PlayerPrefs.GetInt("playerTargetLevelId"));
                MapTestMoveControl.backFromResult = false;
            }
        }

        [Fact]
        public void ButtonsWaitForTheStarsToEnd()
        {
            using (Play play = new Play())
            {
                // 3150 gives three stars; at 1.5 s they are still animating, so the tap is not
                // acted on and the scene stays.
                Finish(play, 1, 1, 3150, true).Start("LevelResultScene").Do("wait 1.5", "click goto_next", "wait 0.5");
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
            }
        }

        [Fact]
        public void StarsCountTheScoreAgainstOneOneAndAHalfAndOneAndThreeQuartersOfTheTarget()
        {
            using (Play play = new Play())
            {
                // Level 1's target is 1800: 2700 and 3150 are its 1.5 and 1.75 times.
                int[] scores = { 1799, 1800, 2699, 2700, 3149, 3150, 9000 };
                // Each bound is inclusive: exactly 1800 gives one star, and 1799 gives none.
                int[] stars = { 0, 1, 1, 2, 2, 3, 3 };
                for (int i = 0; i < scores.Length; i++)
                {
                    Finish(play, 1, 1, scores[i], true);
                    Assert.Equal(stars[i], GameData.getResultMsg().getResultInfo().getStar());
                }
                // A loss gives 0 stars whatever the score.
                Finish(play, 1, 1, 9000, false);
                Assert.Equal(0, GameData.getResultMsg().getResultInfo().getStar());
            }
        }

        [Fact]
        public void GoldIsPaidOncePerNewStarThenAsTheRepeatRewardOrTheLossReward()
        {
            using (Play play = new Play())
            {
                // Going through the runs: 2000 reaches one star, 3000 reaches two, and 3200 is at
                // least 3150, so it reaches three. The next 3200 earns no new star, and the last
                // run is a loss.
                int[] scores = { 2000, 3000, 3200, 3200, 2000 };
                bool[] wins = { true, true, true, true, false };
                // First star 20; second star 30; third star 50; repeat 3 stars x 10 + 10; loss 10.
                int[] rewards = { 20, 30, 50, 40, 10 };
                // Gold in prefs accumulates over the runs, so the expected total is summed
                // alongside.
                int gold = 0;
                for (int i = 0; i < scores.Length; i++)
                {
                    Finish(play, 1, 1, scores[i], wins[i]);
                    gold += rewards[i];
                    Assert.Equal(rewards[i], GameData.getResultMsg().getResultInfo().getRewardGold());
                    Assert.Equal(gold, PlayerPrefs.GetInt("playerGold"));
                }
            }
        }

        [Fact]
        public void OnlyAWinOnTheCurrentLevelUnlocksTheNextUpToLevelSixty()
        {
            using (Play play = new Play())
            {
                // A loss on the current level leaves it locked at 7.
                Finish(play, 7, 7, 100, false);
                Assert.Equal(7, PlayerPrefs.GetInt("playerCurrentLevelId"));
                Finish(play, 7, 7, 9000, true);
                Assert.Equal(8, PlayerPrefs.GetInt("playerCurrentLevelId"));
                // newOpenLevelId marks the level just unlocked, and a win that unlocks nothing
                // sets it back to 0.
                Assert.Equal(8, PlayerPrefs.GetInt("newOpenLevelId"));
                // A win on an earlier level (3 while current is 8) unlocks nothing.
                Finish(play, 3, 8, 9000, true);
                Assert.Equal(8, PlayerPrefs.GetInt("playerCurrentLevelId"));
                Assert.Equal(0, PlayerPrefs.GetInt("newOpenLevelId"));
                // Winning level 60 leaves the current level at 60.
                Finish(play, 60, 60, 99000, true);
                Assert.Equal(60, PlayerPrefs.GetInt("playerCurrentLevelId"));
            }
        }

        [Fact]
        public void BestScoreKeepsTheHighestAndOnlyAHigherScoreBreaksTheRecord()
        {
            using (Play play = new Play())
            {
                // 3000 sets the first best, 2500 is lower and is not a record, and 3100 beats
                // 3000.
                int[] scores = { 3000, 2500, 3100 };
                bool[] records = { true, false, true };
                int[] best = { 3000, 3000, 3100 };
                for (int i = 0; i < scores.Length; i++)
                {
                    Finish(play, 1, 1, scores[i], true);
                    ResultInfo result = GameData.getResultMsg().getResultInfo();
                    Assert.Equal(records[i], result.getBreakRecode());
                    Assert.Equal(best[i], result.getHighestScore());
                }
            }
        }

        [Fact]
        public void EndCardShowsTheFailOrTheStarsWonAndGoesAfterThreeSeconds()
        {
            using (Play play = new Play())
            {
                // The Blank scene holds nothing else, so the end card prefab is created by hand,
                // as the level would create it.
                Finish(play, 1, 1, 3000, true).Start("Blank");
                Object.Instantiate(Resources.Load<GameObject>("prefabs/GameTimeOutPre"), new Vector3(0, 0, 0), Quaternion.identity);
                play.Do("wait 0.1");
                // 3000 gives two stars, so the card shows the two-star sprite.
                Assert.Equal("level_2_star_desc", Play.Find<GameTimeOutControl>("GameTimeOutPre(Clone)").spriteRenderer.sprite.name);
                play.Do("wait 3");
                // The card removes itself after 3 s.
                Assert.True(GameObject.Find("GameTimeOutPre(Clone)") == null);
                Finish(play, 1, 1, 100, false).Start("Blank");
                Object.Instantiate(Resources.Load<GameObject>("prefabs/GameTimeOutPre"), new Vector3(0, 0, 0), Quaternion.identity);
                play.Do("wait 0.1");
                Assert.Equal("level_fail", Play.Find<GameTimeOutControl>("GameTimeOutPre(Clone)").spriteRenderer.sprite.name);
            }
        }

        /// <summary>The gold bonus level ends as JewelGameLogicControl.endGameService does: the gold won, then the reward screen.</summary>
        static void EndGoldLevel(Play play, int gold)
        {
            // score is static and is set before Instantiate, so the reward screen finds it when it
            // starts.
            play.Start("Blank");
            RewardResultControl.score = gold;
            Object.Instantiate(Resources.Load<GameObject>("prefabs/RewardResultPre"), new Vector3(0, 0, 0), Quaternion.identity);
        }

        [Fact]
        public void GoldLevelFromItsMapMarkerPaysItsPiecesThenCreditsTheGoldAndMakesItsUnpaidOffer()
        {
            using (Play play = new Play())
            {
                // The prefs file is opened and written before Start, so the new run begins with
                // level 10 reached and 100 gold.
                PlayerPrefs.Open(play.PrefsFile);
                PlayerPrefs.SetInt("firstLogin", 2);
                PlayerPrefs.SetInt("playerCurrentLevelId", 10);
                PlayerPrefs.SetInt("playerGold", 100);
                // The bonus marker sets the target to -1 and loads the gold level, which has
                // started after 8 s.
                play.Start("MapScene").Do("wait 2", "click rewardLevel", "wait 8");
                Assert.Equal(-1, PlayerPrefs.GetInt("playerTargetLevelId"));
                JewelGameLogicControl level = Play.Find<JewelGameLogicControl>("board");
                // The board logic is a private field, read by reflection to get the hint move.
                JewelGameLogic logic = (JewelGameLogic)typeof(JewelGameLogicControl).GetField("jewelGameLogic", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(level);
                // Maps a board index to world coordinates on 7 columns spaced 0.8 apart from
                // (-2.4, 2.0). For example, p = 9 gives column 2 and row 1, which is (-0.8, 1.2).
                // InvariantCulture keeps the decimal point a dot for the swipe parser.
                System.Func<int, string> cell = p => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", -2.4f + p % 7 * 0.8f, 2.0f - p / 7 * 0.8f);
                // Swiping between the two hinted cells makes a match that earns gold.
                play.Do("swipe " + cell(logic.getNotifyPosition1()) + " " + cell(logic.getNotifyPosition2()), "wait 1.5");
                int gold = level.rewardGold;
                Assert.True(gold > 0);
                play.Do("wait 12");
                Assert.NotNull(GameObject.Find("RewardResultPre(Clone)"));
                // The gold is not yet credited when the reward screen appears; it is added about 5
                // s later.
                Assert.Equal(100, PlayerPrefs.GetInt("playerGold"));
                play.Do("wait 5");
                Assert.Equal(100 + gold, PlayerPrefs.GetInt("playerGold"));
                // The reward screen then offers point 17 for level -1. The unpaid answer returns
                // the player to JewelScene with level 10 as the target and the bonus marked as
                // taken.
                Assert.Contains("[java] pay(0, 17, -1, old)", play.Text);
                play.Do("wait 0.2");
                Assert.Contains("failPay(17)", play.Text);
                Assert.Equal("JewelScene", Engine.LoadedLevel);
                Assert.Equal(1, XyGameMsgImpl.getAlreadyRewardLevel(10));
                Assert.Equal(10, PlayerPrefs.GetInt("playerTargetLevelId"));
            }
        }

        [Fact]
        public void ABoughtReplayOfTheGoldLevelLastsLongerAndItsRewardSkipsTheOffer()
        {
            using (Play play = new Play().Start("MenuScene"))
            {
                play.Do("wait 0.1");
                GameData.getPlayerMsg().getPlayerInfo().setCurrentLevelId(10);
                GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
                // Paying point 17 sets BuyGoldLevel, and the gold level's time becomes 88.
                GameObject.Find("Main Camera").GetComponent<XyGamePay>().successPay("17");
                Assert.Equal(88, GameData.getGameMsg().getLevelInfo(-1).getTypeInfo().time);
                EndGoldLevel(play, 50);
                play.Do("wait 1.5");
                RewardResultControl reward = Play.Find<RewardResultControl>("RewardResultPre(Clone)");
                // Slots 3 and 2 hold the tens and units digits of 50.
                Assert.Equal(new[] { "resultScoreNum5", "resultScoreNum0" }, new[] { 3, 2 }.Select(i => reward.resultScoreObj[i].GetComponent<SpriteRenderer>().sprite.name));
                play.Do("wait 3.7");
                Assert.Equal(50, PlayerPrefs.GetInt("playerGold"));
                // With the replay bought, no offer is made; the gold is credited, and BuyGoldLevel
                // is back to 0 afterwards.
                Assert.DoesNotContain("[java] pay(", play.Text);
                Assert.Equal("JewelScene", Engine.LoadedLevel);
                Assert.Equal(0, PlayerPrefs.GetInt("BuyGoldLevel"));
                Assert.Equal(1, XyGameMsgImpl.getAlreadyRewardLevel(10));
                Assert.Equal(10, PlayerPrefs.GetInt("playerTargetLevelId"));
            }
        }
    }
}
