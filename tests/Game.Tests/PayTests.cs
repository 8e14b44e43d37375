// Issue 7's payment jobs: the pay screen's buttons, the Java side's unpaid answers, and what each pay point grants.
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Payment tests. The test's Java side answers every pay request as unpaid; grants on success
    /// are checked by calling successPay directly.
    /// </summary>
    public class PayTests
    {
        [Fact]
        public void PayScreenButtonsAskForPointsOneToFiveAndBackGoesToTheMap()
        {
            // Start returns the Play itself, so it can open the using block.
            using (Play play = new Play().Start("PayScene"))
            {
                play.Do("wait 2");
                // The button at index i asks for pay point i + 1.
                string[] buttons = { "pay_btn_2_yuan", "pay_btn_4_yuan", "pay_btn_6_yuan", "pay_btn_8_yuan", "pay_btn_10_yuan" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    play.Do("click " + buttons[i], "wait 0.5");
                    Assert.Contains("[java] pay(0, " + (i + 1) + ", ", play.Text);
                    // The unpaid answer comes back as failPay on Main Camera, so no gold is ever
                    // added.
                    Assert.Contains("Main Camera.failPay(" + (i + 1) + ")", play.Text);
                }
                Assert.Equal(0, PlayerPrefs.GetInt("playerGold"));
                // The back button goes through MapLoadScene.
                play.Do("click pay_back_btn", "wait 1.5");
                Assert.Contains("[scene] MapLoadScene", play.Text);
            }
        }

        [Fact]
        public void GoldPayOnTheMapAndInALevelAsksForPointFiveAndTheCallerGoesOnUnpaid()
        {
            using (Play play = new Play().Start("MapScene"))
            {
                play.Do("wait 2", "click gold_pay", "wait 0.5");
                Assert.Contains("[java] pay(0, 5, ", play.Text);
                // After the unpaid answer, the map's private onPayProcess flag is false again, so
                // the map does not stay blocked.
                Assert.False(OnPayProcess(Play.Find<MapTestMoveControl>("map")));
                PlayerPrefs.SetInt("playerTargetLevelId", 7);
                // A fresh run in level 7; the 6 s wait lets the board start before gold_pay is
                // tapped.
                play.Start("JewelScene").Do("wait 6", "click gold_pay", "wait 0.5");
                // Splitting on the text gives one more piece than the number of matches: two fails
                // in total, one from the map and one from the level.
                Assert.Equal(2, play.Text.Split("Main Camera.failPay(5)").Length - 1);
                Assert.False(OnPayProcess(Play.Find<JewelGameLogicControl>("board")));
                Assert.Equal(0, PlayerPrefs.GetInt("playerGold"));
            }
        }

        /// <summary>
        /// Reads a private instance field by reflection and unboxes it as bool.
        /// </summary>
        static bool OnPayProcess(object caller)
        {
            return (bool)caller.GetType().GetField("onPayProcess", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(caller);
        }

        [Fact]
        public void FailPayGivesOnlyTheFreeGiftsOfPointsThirteenToFifteen()
        {
            using (Play play = new Play().Start("PayScene"))
            {
                int[] points = { 12, 13, 14, 15 };
                // Prefs are not reset between points, so the values add up: point 12 gives
                // nothing, points 13 and 14 add 2000 each, and point 15 adds one skill 8.
                int[][] gifts = { new[] { 0, 0 }, new[] { 2000, 0 }, new[] { 4000, 0 }, new[] { 4000, 1 } };
                for (int i = 0; i < points.Length; i++)
                {
                    // pay is called on the shared pay instance; the unpaid answer and its gifts
                    // have arrived within the 0.1 s wait.
                    GameData.getPayInstance().pay(points[i]);
                    play.Do("wait 0.1");
                    Assert.Equal(XyGamePay.PAY_FAIL, XyGamePay.payState);
                    Assert.Equal(gifts[i], new[] { PlayerPrefs.GetInt("playerGold"), PlayerPrefs.GetInt("playerSkill8") });
                }
            }
        }

        [Fact]
        public void SuccessPayGrantsWhatEachPayPointGives()
        {
            // point: gold added, skill 8 added, ExtendStep, ExtendTime, BuyGoldLevel
            int[][] grants = {
                null, new[] { 2000, 0, 0, 0, 0 }, new[] { 4000, 0, 0, 0, 0 }, new[] { 6000, 0, 0, 0, 0 }, new[] { 8000, 0, 0, 0, 0 },
                new[] { 10000, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 0 }, new[] { 10000, 0, 0, 0, 0 },
                new[] { 0, 0, 5, 0, 0 }, new[] { 10000, 0, 0, 0, 0 }, new[] { 0, 3, 0, 0, 0 }, new[] { 10000, 0, 0, 0, 0 },
                new[] { 2000, 0, 0, 0, 0 }, new[] { 2000, 0, 0, 0, 0 }, new[] { 0, 1, 0, 0, 0 }, new[] { 0, 0, 5, 0, 0 },
                new[] { 0, 0, 0, 0, 1 }, new[] { 0, 0, 0, 15, 0 }, new[] { 0, 0, 0, 15, 0 }, new[] { 0, 0, 0, 15, 0 },
                new[] { 0, 0, 5, 0, 0 }, new[] { 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 0 },
            };
            using (Play play = new Play().Start("PayScene"))
            {
                for (int n = 1; n <= 23; n++)
                {
                    // Gold and skill accumulate, so they are measured as differences; the three
                    // flags are reset to 0 first and read as they are.
                    int gold = PlayerPrefs.GetInt("playerGold"), skill = PlayerPrefs.GetInt("playerSkill8");
                    foreach (string key in new[] { "ExtendStep", "ExtendTime", "BuyGoldLevel" }) PlayerPrefs.SetInt(key, 0);
                    // successPay takes the point number as a string.
                    GameData.getPayInstance().successPay(n.ToString());
                    Assert.Equal(XyGamePay.PAY_SUCCESS, XyGamePay.payState);
                    int[] got = { PlayerPrefs.GetInt("playerGold") - gold, PlayerPrefs.GetInt("playerSkill8") - skill,
                        PlayerPrefs.GetInt("ExtendStep"), PlayerPrefs.GetInt("ExtendTime"), PlayerPrefs.GetInt("BuyGoldLevel") };
                    // The rows are compared as joined strings so a failure message prints the
                    // point and the row it actually got.
                    Assert.True(string.Join(",", grants[n]) == string.Join(",", got), "pay point " + n + ": " + string.Join(",", got));
                }
            }
        }
    }
}
