// Issue 2's jobs: the splash, the menu's first and later logins, its sound settings, and the way to the map.
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Start() with no scene name begins at the splash. A second Start inside the same Play keeps
    /// the prefs of the first run.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void SplashLoadsTheMenuAfterTwoSeconds()
        {
            using (Play play = new Play().Start())
            {
                // The splash is still loaded at 1.9 s and the menu at 2.1 s.
                play.Do("wait 1.9");
                Assert.Equal("CompanyScene", Engine.LoadedLevel);
                play.Do("wait 0.2");
                Assert.Equal("MenuScene", Engine.LoadedLevel);
            }
        }

        [Fact]
        public void FirstLoginSetsThePlayerUpAndTheIntroGoesThroughTheCloudsToTheMap()
        {
            using (Play play = new Play().Start())
            {
                play.Do("wait 2.1");
                // A first run sets firstLogin to 1, starts at level 1 with 2 extend chances and
                // one skill 1, and sets the choice string to "0,0,0".
                Assert.Equal(1, PlayerPrefs.GetInt("firstLogin"));
                Assert.Equal(1, PlayerPrefs.GetInt("playerCurrentLevelId"));
                Assert.Equal(2, PlayerPrefs.GetInt("extendChance"));
                Assert.Equal(1, PlayerPrefs.GetInt("playerSkill1"));
                Assert.Equal("0,0,0", PlayerPrefs.GetString("ChoiceSkills"));
                Assert.Contains("[java] createPlayer(player", play.Text);
                play.Do("wait 4.5");
                // The clouds are up at 6.6 s, and by 8.6 s MapLoadScene has led to MapScene.
                Assert.True(GameObject.Find("CloudLoad(Clone)") != null);
                play.Do("wait 2");
                Assert.Contains("[scene] MapLoadScene", play.Text);
                Assert.Equal("MapScene", Engine.LoadedLevel);
            }
        }

        [Fact]
        public void SecondRunTakesTheReturningPlayersBranches()
        {
            using (Play play = new Play().Start())
            {
                play.Do("wait 3");
                string id = PlayerPrefs.GetString("playerId");
                Assert.StartsWith("player", id);
                // On the second run firstLogin is 2, and the stored id is passed to setPlayerId.
                play.Start().Do("wait 3");
                Assert.Equal(2, PlayerPrefs.GetInt("firstLogin"));
                Assert.Contains("[java] setPlayerId(" + id + ")", play.Text);
            }
        }

        [Fact]
        public void MenuAppliesTheStoredMusicAndSoundSettings()
        {
            using (Play play = new Play().Start("MenuScene"))
            {
                play.Do("wait 0.1");
                Assert.Contains("[audio] play welcome_music", play.Text);
                PlayerPrefs.SetInt("BgVoice", 0);
                PlayerPrefs.SetInt("SoundVoice", 0);
                // heard marks the length of the text so far, so the checks below look only at what
                // the second start logs.
                int heard = play.Text.Length;
                play.Start("MenuScene").Do("wait 0.1");
                // A direct call to play "pop" is also silent when SoundVoice is 0.
                SoundManager.getInstance().Play("pop");
                Assert.DoesNotContain("[audio] play welcome_music", play.Text.Substring(heard));
                Assert.DoesNotContain("[audio] play pop", play.Text.Substring(heard));
            }
        }
    }
}
