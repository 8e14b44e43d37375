// Issue 7's screens: about, the transition into the next level, the level-ready roles and the 60-second board.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test drives scenes through one Play, which the using block disposes, and checks
    /// Engine.LoadedLevel, objects found in the scene, PlayerPrefs values and lines in play.Text.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void AboutBackReturnsToTheMap()
        {
            using (Play play = new Play().Start("AboutScene"))
            {
                // The back click is followed by a 0.3 s wait before the loaded level is read.
                play.Do("click about_back", "wait 0.3");
                Assert.Equal("MapScene", Engine.LoadedLevel);
            }
        }

        [Fact]
        public void TransitionAfterAWinMakesItsOfferOnceAndGoesIntoTheNextLevel()
        {
            using (Play play = new Play())
            {
                // The prefs are written before Start, so the transition begins with target level
                // 3, current level 4 and a result of 1.
                PlayerPrefs.Open(play.PrefsFile);
                PlayerPrefs.SetInt("playerTargetLevelId", 3);
                PlayerPrefs.SetInt("playerCurrentLevelId", 4);
                PlayerPrefs.SetInt("currentResult", 1);
                play.Start("TransitionScene").Do("wait 1.5");
                // After 1.5 s the count sprite's name ends in 3, the target level before it moves
                // on.
                Assert.Equal("levelTipNums3", Play.Find<SpriteRenderer>("levelCounts2").sprite.name);
                // The description text is element 1 of MapDesc's entry for level 4, the current
                // level.
                Assert.Equal(MapDesc.getLevelDesc(4)[1], Play.Find<GUIText>("levelDesc1").text);
                play.Do("wait 2");
                // The pay call carries the target level 3, and JewelScene is loaded after it.
                Assert.Contains("[java] pay(0, 10, 3, new)", play.Text);
                Assert.Contains("[scene] JewelScene", play.Text);
                // Afterwards the target has moved from 3 to 4, show310 is set to 1 and gold is
                // still 0.
                Assert.Equal(4, PlayerPrefs.GetInt("playerTargetLevelId"));
                Assert.Equal(1, PlayerPrefs.GetInt("show310"));
                Assert.Equal(0, PlayerPrefs.GetInt("playerGold"));
            }
        }

        [Fact]
        public void LevelReadyAnimatesTheRoleBackground()
        {
            using (Play play = new Play().Start("ReadyLoadScene"))
            {
                play.Do("wait 0.1");
                Assert.Equal("LevelReadyScene", Engine.LoadedLevel);
                // Fifteen samples 0.04 s apart cover 0.6 s of role 1's x scale. More than one
                // distinct value shows that it is changing.
                HashSet<float> scales = new HashSet<float>();
                for (int i = 0; i < 15; i++)
                {
                    play.Do("wait 0.04");
                    scales.Add(GameObject.Find("level_ready_role_p1_bg").transform.localScale.x);
                }
                Assert.True(scales.Count > 1);
                // Role 1 then holds; roles 2 and 3 take their turns 1.23 s apart, and then the turns end.
                Func<int, int, HashSet<float>> widths = (role, frames) =>
                {
                    // The helper samples a role's x scale every 0.033 s for the given number of
                    // frames and keeps the distinct values, so a single value means the role held
                    // still.
                    HashSet<float> seen = new HashSet<float>();
                    for (int i = 0; i < frames; i++)
                    {
                        play.Do("wait 0.033");
                        seen.Add(GameObject.Find("level_ready_role_p" + role + "_bg").transform.localScale.x);
                    }
                    return seen;
                };
                // 15 frames is about 0.5 s with role 1 at one width. Roles 2 and 3 then change
                // over about 1 s and 1.3 s, and role 1 is still fixed at the end.
                Assert.Single(widths(1, 15));
                Assert.True(widths(2, 30).Count > 1);
                Assert.True(widths(3, 40).Count > 1);
                Assert.Single(widths(1, 40));
            }
        }

        [Fact]
        public void BoardSwipesClearCountsDownAndSavesTheResult()
        {
            using (Play play = new Play())
            {
                PlayerPrefs.Open(play.PrefsFile);
                PlayerPrefs.SetInt("playerTargetLevelId", 1);
                PlayerPrefs.SetInt("playerCurrentLevelId", 1);
                play.Start("BoardScene").Do("wait 7");
                // At 7 s, before any move, the countdown text is still empty.
                Assert.Equal("", Play.Find<GUIText>("gameCountdownGUIText").text);
                // Seed 1 puts 4s at row 0, columns 2, 4 and 5: moving column 3 left makes a chain.
                play.Do("wait 1", "swipe 0 1.8 -1 1.8", "wait 3");
                // The chain made by the swipe scores 300.
                Assert.Equal("300", Play.Find<GUIText>("gameScoreGUIText").text);
                // Four seconds after the empty check at 7 s, the count reads 56 of the board's 60.
                Assert.Equal("56", Play.Find<GUIText>("gameCountdownGUIText").text);
                // Drags off the board's edges swap nothing: left from cell 0, up from cell 3, right from cell 6 (not onto 7).
                play.Do("swipe -2.7 1.8 -3.8 1.8", "swipe 0 1.8 0 3", "swipe 2.7 1.8 3.8 1.8");
                // Cells 0, 3 and 6 lie at x −2.7, 0 and 2.7 on y 1.8, so the columns are 0.9
                // apart. Cell 6 keeps its place after the drag to the right.
                Assert.True(Play.Find<BoardControl>("board").positions[6].transform.position == new Vector3(2.7f, 1.8f, 0));
                // At 68 s the board is still up. At 88 s the result scene is loaded, with a score
                // above the 300 and a result of 1 saved.
                play.Do("wait 57");
                Assert.Equal("BoardScene", Engine.LoadedLevel);
                play.Do("wait 20");
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.True(PlayerPrefs.GetInt("currentScore") > 300);
                Assert.Equal(1, PlayerPrefs.GetInt("currentResult"));
            }
        }
    }
}
