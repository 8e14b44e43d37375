// Issue 3's jobs: the map's level markers, scrolling, picking a level, the settings, the quit dialog and the way on to the next level.
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Map-screen tests run through Play. Each test owns a Play whose prefs file is deleted on
    /// Dispose. Tests run one at a time because static fields and PlayerPrefs outlive a single run.
    /// </summary>
    public class MapTests
    {
        /// <summary>Goes from the menu to the map with the given progress (none for a new player), until the markers are placed.</summary>
        static Play Map(Play play, int currentLevel = 0, int resultAction = 0)
        {
            // Start makes a new Runner on the same prefs file, so progress from an earlier Map
            // call in the same test is kept unless it is written over below.
            play.Start("MenuScene");
            // These statics belong to the process, not to a run, so a value left by an earlier run
            // or test would change how the map opens.
            MapTestMoveControl.backFromResult = false;
            // 0 is a plain entry to the map; GO_TO_NEXT_LEVEL makes the map play the pass
            // animation and the offer tested at the end of this class.
            LevelResultInfoManager.ResultAction = resultAction;
            // With currentLevel 0 nothing is written, so the run starts as a new player: the
            // first-tap tip is shown and swiping does not scroll.
            if (currentLevel > 0)
            {
                // Setting these flags to 1 skips the first-tap tip and turns music and sound on,
                // which the settings test then switches off.
                foreach (string key in new[] { "firstLogin", "BgVoice", "SoundVoice", "firstTip" }) PlayerPrefs.SetInt(key, 1);
                PlayerPrefs.SetInt("playerCurrentLevelId", currentLevel);
                // The target is one below the current level, e.g. current 12 gives target 11. Taps
                // that are not acted on leave this value as it is.
                PlayerPrefs.SetInt("playerTargetLevelId", currentLevel - 1);
                // Each passed level gets level % 3 + 1 stars. For example, level 10 gets 2 and
                // level 11 gets 3, which is why only level 11 shows a third star.
                for (int level = 1; level < currentLevel; level++) PlayerPrefs.SetInt("level" + level + "Star", level % 3 + 1);
            }
            // The menu moves on to MapScene by itself; Until fails the test if that takes more
            // than 10 s of game time.
            Until(() => Engine.LoadedLevel == "MapScene", 10);
            // The extra 1.1 s lets the markers be placed before the caller asserts on them.
            return play.Do("wait 1.1");
        }

        /// <summary>
        /// Steps at most seconds / FrameStep frames, stopping early once done() holds, then asserts
        /// done() so a timeout fails the test instead of passing silently.
        /// </summary>
        static void Until(Func<bool> done, float seconds)
        {
            for (int i = 0; i < seconds / Engine.FrameStep && !done(); i++) Engine.Step();
            Assert.True(done());
        }

        /// <summary>
        /// The null-conditional gives null for a renderer with no sprite, which is how an empty
        /// star or route slot is checked; Find already asserts the object is active.
        /// </summary>
        static string Sprite(string name) { return Play.Find<SpriteRenderer>(name).sprite?.name; }

        /// <summary>The marker of a level (the map art's spot for it has the same name).</summary>
        static T Marker<T>(string level) where T : Component { return Play.Find<Transform>(level + "/map_level").parent.GetComponent<T>(); }

        [Fact]
        public void MapShowsPassedLevelsWithStarsTheCurrentLevelAndTheGoldBonusLevel()
        {
            using (Play play = new Play())
            {
                // For a new player, level 1 holds the play-next marker and level 2 has no marker
                // child yet.
                Map(play);
                Assert.NotNull(Marker<MapNextLevelControl>("level1"));
                Assert.Null(GameObject.Find("level2/map_level"));
                // Marking the level-10 bonus as already taken makes level 10 show a plain passed
                // marker instead of the gold bonus.
                PlayerPrefs.SetInt("AlreadyRewardLevel10", 1);
                Map(play, 12);
                Assert.NotNull(Marker<MapLevelControl>("level10"));
                // Both digit slots show sprite 1 for "11".
                Assert.Equal("levelNums1", Sprite("level11/levelCount0"));
                Assert.Equal("levelNums1", Sprite("level11/levelCount1"));
                Assert.Equal("level_star_small", Sprite("level11/levelStars2"));
                Assert.Null(Sprite("level10/levelStars2"));
                Assert.NotNull(Marker<MapNextLevelControl>("level12"));
                // The route is drawn only up to a point tied to the current level: at level 12,
                // segment 24 is shown and 25 is not.
                Assert.Equal("map_route", Sprite("map_route24"));
                Assert.Null(Sprite("map_route25"));
                PlayerPrefs.SetInt("AlreadyRewardLevel10", 0);
                // With the bonus not yet taken and current level 10, level 10's spot holds the
                // rewardLevel marker instead of an ordinary map_level.
                Map(play, 10);
                Assert.NotNull(Play.Find<RewardLevelAminControl>("rewardLevel"));
                Assert.Null(GameObject.Find("level10/map_level"));
            }
        }

        [Fact]
        public void TouchDragScrollsTheMapWithinItsBoundsButNotBeforeTheFirstLevelIsTapped()
        {
            using (Play play = new Play())
            {
                Map(play);
                Transform bg = Play.Find<Transform>("mapBgLayer");
                // Before the first level is tapped, a swipe leaves the background at 0.
                play.Do("swipe 0 400 0 0");
                Assert.Equal(0, bg.position.y);
                // Tapping level 1 stores the tip as done and removes the pointing finger.
                play.Do("click map_level_bg");
                Assert.Equal(1, PlayerPrefs.GetInt("firstTip"));
                Assert.Null(GameObject.Find("tipFinger"));

                // This is a fresh run on the same prefs, now with firstTip 1, so swiping works.
                Map(play);
                bg = Play.Find<Transform>("mapBgLayer");
                play.Do("swipe 0 400 0 0");
                // One upward 400-pixel swipe moves the background down 5.5 units. Level 1's marker
                // keeps its 2.55 offset below it, so it moves with the background.
                Assert.Equal(-5.5f, bg.position.y, 3);
                Assert.Equal(-5.5f - 2.55f, Marker<Transform>("level1").position.y, 3);
                // A downward swipe past the top is clamped at 0, and mapStone keeps its place at
                // 2.5.
                play.Do("swipe 0 0 0 800");
                Assert.Equal(0, bg.position.y);
                Assert.Equal(2.5f, Play.Find<Transform>("mapStone").position.y);
                // Four long swipes would go past the bottom, so the position is clamped at -32.55.
                play.Do("swipe 0 800 0 0", "swipe 0 800 0 0", "swipe 0 800 0 0", "swipe 0 800 0 0");
                Assert.Equal(-32.55f, bg.position.y, 3);
            }
        }

        [Fact]
        public void ClickingAReachableLevelGoesIntoItAndTheBonusMarkerTargetsTheGoldLevel()
        {
            using (Play play = new Play())
            {
                Map(play, 12);
                // Level 13 is beyond current level 12, so the tap is not acted on: the scene stays
                // and the target keeps Map's value of 11.
                play.Do("click level13/map_level_bg", "wait 2");
                Assert.Equal(11, PlayerPrefs.GetInt("playerTargetLevelId"));
                Assert.Equal("MapScene", Engine.LoadedLevel);
                // Level 7 is already passed, so the tap sets the target to 7 and loads the level
                // through GameLoadScene.
                play.Do("click level7/map_level/map_level_bg");
                Assert.Equal(7, PlayerPrefs.GetInt("playerTargetLevelId"));
                Until(() => Engine.LoadedLevel == "JewelScene", 3);
                // Removing \r lets the newline match hold with Windows line endings.
                Assert.Contains("[scene] GameLoadScene\n[scene] JewelScene", play.Text.Replace("\r", ""));

                Map(play, 10);
                // The bonus marker sets the target to -1, the gold level's id, before the level
                // loads.
                play.Do("click rewardLevel");
                Until(() => Engine.LoadedLevel == "JewelScene", 3);
                Assert.Equal(-1, PlayerPrefs.GetInt("playerTargetLevelId"));
            }
        }

        [Fact]
        public void ALevelWhoseTapTargetSitsRightUnderItsMarkerGoesIntoIt()
        {
            using (Play play = new Play())
            {
                Map(play, 12);
                Transform bg = Play.Find<Transform>("level7/map_level/map_level_bg");
                // Moving the tap area up one parent puts it directly under the marker; the tap
                // must still be acted on in that layout.
                bg.parent = bg.parent.parent;
                Input.Click(bg.gameObject);
                play.Do("wait 0.1");
                Assert.Equal(7, PlayerPrefs.GetInt("playerTargetLevelId"));
            }
        }

        [Fact]
        public void SettingsTogglesFlipMusicAndSound()
        {
            using (Play play = new Play())
            {
                Map(play, 3);
                // The toggles exist only once the settings panel is open.
                Assert.Null(GameObject.Find("voice_bg_control"));
                play.Do("click map_setting", "wait 0.4", "click voice_bg_control", "wait 0.4");
                Assert.Equal(0, PlayerPrefs.GetInt("BgVoice"));
                Assert.Equal("voice_off_bg", Sprite("voice_bg_control"));
                // Switching music off also stops the audio that is playing.
                Assert.False(AudioManager.getInstance().audioMgr.isPlaying);
                play.Do("click voice_sound_control", "wait 0.4");
                Assert.Equal(0, PlayerPrefs.GetInt("SoundVoice"));
                Assert.Equal("voice_off_sound", Sprite("voice_sound_control"));
                // The output length is recorded so that only output produced after this point is
                // checked below.
                int heard = play.Text.Length;
                play.Do("click voice_bg_control", "wait 0.4");
                Assert.Equal(1, PlayerPrefs.GetInt("BgVoice"));
                Assert.Equal("voice_on_bg", Sprite("voice_bg_control"));
                // Switching music back on plays the welcome music and logs nothing else.
                Assert.Equal("[audio] play welcome_music", play.Text.Substring(heard).Trim());
                // A tap on another button, or the pointer moved off, during the press is not acted on.
                play.Do("click voice_bg_control", "wait 0.1", "click map_setting", "wait 0.7");
                // The toggle was acted on and the panel stayed open, because the second tap, on
                // map_setting, came during the press.
                Assert.Equal(0, PlayerPrefs.GetInt("BgVoice"));
                Assert.NotNull(GameObject.Find("voice_bg_control"));
                play.Do("click voice_sound_control", "wait 0.1");
                // Clearing Input.pointed while the button is held moves the pointer off it.
                Input.pointed = null;
                play.Do("wait 0.3");
                Assert.Equal(1, PlayerPrefs.GetInt("SoundVoice"));
            }
        }

        [Fact]
        public void BackOrEscapeOpensTheQuitDialogWhichContinuesOrQuits()
        {
            using (Play play = new Play())
            {
                Map(play, 3);
                // map_back inside the settings panel opens the quit dialog.
                play.Do("click map_setting", "wait 0.4", "click map_back", "wait 0.4");
                Assert.NotNull(GameObject.Find("quitGameTip(Clone)"));
                // The level tap is not acted on while the dialog is open, so the target stays at
                // Map's value of 2; continue closes the dialog.
                play.Do("click level1/map_level/map_level_bg", "click continue_btn", "wait 0.4");
                Assert.Equal(2, PlayerPrefs.GetInt("playerTargetLevelId"));
                Assert.Null(GameObject.Find("quitGameTip(Clone)"));
                // The static mask reads -1 once the dialog has closed.
                Assert.Equal(-1, (int)MapTestMoveControl.mask);
                // Escape opens the same dialog. Quitting first sends player info to the Java side,
                // then asks the engine to quit.
                play.Do("key Escape", "wait 0.1", "click quit_btn", "wait 0.4");
                Assert.Contains("[java] updatePlayerInfo(", play.Text);
                Assert.True(Engine.QuitRequested);
            }
        }

        [Fact]
        public void GoingToTheNextLevelPlaysThePassAnimationAndMakesTheOneTimeOffer()
        {
            using (Play play = new Play())
            {
                // With current level 3 and the next-level action, the map animates the move from
                // level 2 to level 3.
                Map(play, 3, LevelResultInfoManager.GO_TO_NEXT_LEVEL);
                Assert.NotNull(Marker<MapLevelControl>("level1"));
                play.Do("wait 2.5");
                Assert.NotNull(Marker<MapCurrentLevelControl>("level2"));
                Assert.Equal("Jump", Play.Find<Animator>("wukong").lastTrigger);
                Assert.NotNull(GameObject.Find("LevelBombPre(Clone)"));
                Assert.NotNull(Marker<MapNextLevelControl>("level3"));
                play.Do("wait 1.5");
                // Point 14 is offered once, for level 3. The test's Java side answers unpaid, and
                // the 2000 gold that follows is that point's free gift.
                Assert.Contains("[java] pay(0, 14, 3, old)", play.Text);
                Until(() => Engine.LoadedLevel == "JewelScene", 3);
                Assert.Equal(1, PlayerPrefs.GetInt("show214"));
                Assert.Equal(2000, PlayerPrefs.GetInt("playerGold"));

                // On a second pass the show214 flag stops the offer, so the log still holds a
                // single pay call, and the action is reset to 0 once it has been handled.
                Map(play, 3, LevelResultInfoManager.GO_TO_NEXT_LEVEL);
                Until(() => Engine.LoadedLevel == "JewelScene", 6);
                Assert.Equal(1, play.Text.Split("[java] pay(").Length - 1);
                Assert.Equal(0, LevelResultInfoManager.ResultAction);
            }
        }
    }
}
