// Issue 4's jobs: a level builds from its data, swipes swap and clear, step and time levels end in a win or a
// loss through the result, the settings and the way back; then the board rules that these rest on.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Drives the game two ways: whole JewelScene runs through Play, and bare JewelGameLogic boards
    /// built from text rows. Level starts the scene, sets the target level and the guide flags
    /// between Start and the first wait, and Swipe turns cell indices into world points through
    /// Cell, then polls the controller until it settles. The controller's private state (board
    /// logic, level manager, game state, flags) is read by reflection through Field. The scene
    /// tests check sprites, PlayerPrefs and the printed log, including the stub's java lines. The
    /// later tests check chain marks, swaps, clearing and falling, combo scores and win codes on
    /// hand-built boards.
    /// </summary>
    public class LevelTests
    {
        /// <summary>
        /// Looks the field up on the runtime type, public or not; a wrong name makes GetField
        /// return null, so GetValue throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Each access calls Play.Find again, so these three properties cache nothing and follow
        /// whatever board object the scene currently holds.
        /// </summary>
        internal static JewelGameLogicControl Control { get { return Play.Find<JewelGameLogicControl>("board"); } }
        internal static JewelGameLogic Logic { get { return Field<JewelGameLogic>(Control, "jewelGameLogic"); } }
        internal static LevelManager Manager { get { return Field<LevelManager>(Control, "levelManager"); } }

        /// <summary>Starts JewelScene at the level (its tutorials already seen) and waits until play starts.</summary>
        internal static Play Level(int level)
        {
            Play play = new Play().Start("JewelScene");
            PlayerPrefs.SetInt("playerTargetLevelId", level);
            // Guide flags 1 to 11 are all set to 1 so that no tutorial interrupts the swipes.
            for (int i = 1; i <= 11; i++) PlayerPrefs.SetInt("AlreadyShowguide" + i, 1);
            return play.Do("wait 6");
        }

        internal static string Cell(int position)
        {
            // Row-major index to world point, 0.8 apart with cell 0 at the top left: position 10
            // is column 3, row 1, so x is -2.4 + 2.4, about 0, and y is 2.0 - 0.8 = 1.2. The
            // invariant culture keeps a dot as the decimal sign, which the swipe command then
            // splits on spaces.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", -2.4f + position % 7 * 0.8f, 2.0f - position / 7 * 0.8f);
        }

        /// <summary>Swipes from one cell to another and waits until the board has settled.</summary>
        internal static void Swipe(Play play, int from, int to)
        {
            play.Do("swipe " + Cell(from) + " " + Cell(to));
            while (Field<bool>(Control, "isSwap") || Field<bool>(Control, "updateUiByCheckIsWorking")) play.Do("wait 0.1");
            play.Do("wait 0.2");
        }

        /// <summary>Plays the board's hint pair (a swap that makes a chain) until the goal is met or the moves run out.</summary>
        static void PlayHints(Play play, int moves)
        {
            // The hint pair is read again on each pass because every swap changes the board; the
            // loop also stops as soon as the state leaves Playing or Won returns 1.
            for (int i = 0; i < moves && Field<GameState>(Control, "gameState") == GameState.Playing && Won() != 1; i++)
                Swipe(play, Logic.getNotifyPosition1(), Logic.getNotifyPosition2());
        }

        /// <summary>
        /// Returns LevelManager.isWin for the live board: the last board test shows 1 for goal and
        /// score met, 2 for goal met but score short, and 0 with goal pieces left.
        /// </summary>
        static int Won()
        {
            JewelGameLogic l = Logic;
            return Manager.isWin(Field<LevelInfo>(Control, "levelInfo"), l.getScoreManager().getScores(), l.getDeleteMonstersResult(),
                l.getSpacialMonstersResult(), l.getProtectedNum(), l.getIceItemNum());
        }

        static string Sprite(GameObject go) { return go.GetComponent<SpriteRenderer>().sprite.name; }

        [Fact]
        public void LevelBuildsFromItsDataAndFlashesAHintEverySixSeconds()
        {
            using (Play play = new Play().Start("JewelScene"))
            {
                PlayerPrefs.SetInt("playerTargetLevelId", 17);
                // At 4 s the level text and the tip object are checked; the extra 2 s let the
                // board itself appear.
                play.Do("wait 4");
                LevelInfo info = GameData.getGameMsg().getLevelInfo(17);
                Assert.Equal(info.desc, Play.Find<GUIText>("level_desc").text);
                Assert.Equal("ice_icon", Sprite(GameObject.Find("game_tip(Clone)").GetComponent<GameTipControl>().monster1));
                play.Do("wait 2");
                JewelGameLogicControl c = Control;
                Assert.Equal("level_stone", c.bgSpriteRenderer.sprite.name);
                Assert.Equal(MapBoardView.getMapBoardViewColor(17), Play.Find<SpriteRenderer>("boardbg").color);
                Assert.Equal("board_top_" + MapBoardView.getMapBoardType(17), Sprite(GameObject.Find("board_top")));
                // Level 17 asks for ice, shown as the digits 1 and 4, which matches the 14 ice
                // pieces counted below.
                Assert.Equal(new[] { "ice_icon", "timerNumSprite1", "timerNumSprite4" }, new[] { c.require1Renderer, c.require1Num, c.require1Num1 }.Select(r => r.sprite.name));
                // The step counter reads 12, the same number of hint swaps the out-of-steps test
                // on level 17 needs to reach 0.
                Assert.Equal(new[] { "timerNumSprite1", "timerNumSprite2" }, new[] { Sprite(c.timerOrStep[3]), Sprite(c.timerOrStep[4]) });
                Assert.Equal(info.getOpenSkills().Select(s => "skill_ongame_" + s.getSkillId()), c.skillSpriteRenderers.Select(r => r.name));
                MonsterItem[] items = Engine.SceneObjects().Select(o => o.GetComponent<MonsterItem>()).Where(i => i != null).ToArray();
                Assert.Equal(49, items.Length);
                Assert.Equal(14, items.Count(i => i.getMonster().getType() == Monster.TYPE_ICE));
                Assert.Equal(GameState.Playing, Field<GameState>(c, "gameState"));
                play.Do("wait 5.3");
                // No hint is shown after 5.3 further seconds; by 5.6 s the notify object appears
                // twice.
                Assert.Null(GameObject.Find("notify(Clone)"));
                play.Do("wait 0.3");
                Assert.Equal(2, Engine.SceneObjects().Count(o => o.name == "notify(Clone)"));
            }
        }

        [Fact]
        public void SwipeSwapsNeighboursClearsTheChainAndSpendsAStepWhileANoChainSwapIsUndone()
        {
            using (Play play = Level(16))
            {
                JewelGameLogicControl c = Control;
                JewelGameLogic logic = Logic;
                int[] before = logic.getJewels().Select(m => m.getType()).ToArray();
                // A drag right from the last column is refused, with no swap onto the next row.
                play.Do("swipe " + Cell(6) + " 3.4 2.0");
                Assert.True(Field<MonsterItem[]>(c, "monsterItems")[6].transform.position == c.getMonsterItemPosition(6));
                Assert.EndsWith("[audio] play swap_bad", play.Text.Trim());
                // The first cell with a right-hand neighbour whose swap makes no chain; p stops
                // below 48 so p + 1 stays on the board.
                int a = Enumerable.Range(0, 48).First(p => p % 7 < 6 && !logic.canSwap(p, p + 1));
                MonsterItem item = Field<MonsterItem[]>(c, "monsterItems")[a];
                Swipe(play, a, a + 1);
                Assert.Equal(before, logic.getJewels().Select(m => m.getType()));
                Assert.Same(item, Field<MonsterItem[]>(c, "monsterItems")[a]);
                Assert.True(item.transform.position == c.getMonsterItemPosition(a));
                // Level 16 starts with 30 steps, and the undone swap left both the steps and the
                // score at 0.
                Assert.Equal(30, Manager.getStep());
                Assert.Equal(0, logic.getScoreManager().getScores());

                int p1 = logic.getNotifyPosition1(), p2 = logic.getNotifyPosition2();
                Monster moved = logic.getJewels()[p1];
                Swipe(play, p1, p2);
                Assert.Equal(29, Manager.getStep());
                int score = logic.getScoreManager().getScores();
                Assert.True(score >= 300);
                Assert.NotSame(moved, logic.getJewels()[p2]);
                // Only the units digit is checked: a score of 300 gives stepNumSprite0.
                Assert.Equal("stepNumSprite" + score % 10 / 1, Sprite(c.currentScore[0]));
                // 29 steps left show as the two digits 2 and 9.
                Assert.Equal(new[] { "timerNumSprite2", "timerNumSprite9" }, new[] { Sprite(c.timerOrStep[3]), Sprite(c.timerOrStep[4]) });
                MonsterItem[] items = Field<MonsterItem[]>(c, "monsterItems");
                // After the settle, each of the 49 views must hold the same Monster as the logic
                // and stand at its own cell.
                for (int i = 0; i < 49; i++)
                {
                    Assert.Same(logic.getJewels()[i], items[i].getMonster());
                    Assert.True(items[i].transform.position == c.getMonsterItemPosition(i));
                }
            }
        }

        [Fact]
        public void StepLevelWonEndsWithTheBonusForStepsLeftAndGoesThroughResultLoadWithTheResultSaved()
        {
            using (Play play = Level(1))
            {
                PlayHints(play, 6);
                Assert.Equal(1, Won());
                int score = Logic.getScoreManager().getScores(), left = Manager.getStep();
                Assert.True(left > 0);
                // The score bar holds one segment for each that it shows, however often the count grew.
                Assert.Equal(Field<int>(Control, "showProgressBarNum"), Engine.SceneObjects().Count(o => o.name.StartsWith("GameProgressBar")));
                // 15 s covers the end bonus and the move through ResultLoadScene; the saved score
                // exceeds the one read before it because the steps left were turned into points.
                play.Do("wait 15");
                Assert.Contains("[scene] ResultLoadScene", play.Text);
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal(1, PlayerPrefs.GetInt("currentResult"));
                Assert.True(PlayerPrefs.GetInt("currentScore") > score);
                Assert.Equal(2, PlayerPrefs.GetInt("playerCurrentLevelId"));
            }
        }

        [Fact]
        public void StepLevelOutOfStepsOffersMoreStepsThenIsLostWithTheGoalShownLeft()
        {
            using (Play play = Level(17))
            {
                // Twelve hint swaps spend all twelve steps without breaking all 14 ice.
                PlayHints(play, 12);
                Assert.Equal(0, Manager.getStep());
                int ice = Logic.getIceItemNum();
                Assert.InRange(ice, 1, 13);
                JewelGameLogicControl c = Control;
                // The goal display shows the ice left as two digits: 7 would give timerNumSprite0
                // and timerNumSprite7.
                Assert.Equal(new[] { "timerNumSprite" + ice / 10, "timerNumSprite" + ice % 10 }, new[] { c.require1Num.sprite.name, c.require1Num1.sprite.name });
                // The stub prints each java call and answers pay with failPay carrying the second
                // argument, 16 here, which is what the next wait shows reaching Main Camera.
                Assert.Contains("[java] pay(0, 16, 17,", play.Text);
                play.Do("wait 10");
                Assert.Contains("failPay(16)", play.Text);
                Assert.Equal(1, PlayerPrefs.GetInt("extendChance"));
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal(0, PlayerPrefs.GetInt("currentResult"));
            }
        }

        [Fact]
        public void TimeLevelCountsDownAndIsWonWhenTheTimeIsUp()
        {
            using (Play play = Level(10))
            {
                // The time left is read as whole seconds; two seconds of play lower it by 2.
                int time = int.Parse(Manager.getTimeOrStepInfo());
                play.Do("wait 2");
                Assert.Equal(time - 2, int.Parse(Manager.getTimeOrStepInfo()));
                PlayHints(play, 30);
                Assert.Equal(1, Won());
                Assert.Equal("JewelScene", Engine.LoadedLevel);
                // After the win no pay call is made, unlike the lost time level, which asks for
                // pay(0, 18, 10, ...).
                play.Do("wait 45");
                Assert.DoesNotContain("[java] pay(", play.Text);
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal(1, PlayerPrefs.GetInt("currentResult"));
            }
        }

        [Fact]
        public void TimeLevelRunOutOffersMoreTimeThenIsLost()
        {
            using (Play play = Level(10))
            {
                // 41 s runs past the level's time with no swaps made, so the saved score below is
                // 0.
                play.Do("wait 41");
                Assert.Contains("[java] pay(0, 18, 10,", play.Text);
                Assert.Equal(1, PlayerPrefs.GetInt("extendTimeChance"));
                play.Do("wait 10");
                Assert.Equal("LevelResultScene", Engine.LoadedLevel);
                Assert.Equal(0, PlayerPrefs.GetInt("currentResult"));
                Assert.Equal(0, PlayerPrefs.GetInt("currentScore"));
            }
        }

        [Fact]
        public void SettingShowsTheButtonsTheTogglesWorkAndBackReturnsToTheMap()
        {
            using (Play play = Level(16))
            {
                JewelGameLogicControl c = Control;
                Assert.False(c.bgVoice.activeSelf);
                // bgVoice starts hidden and the setting click shows all three buttons; each click
                // gets 0.4 s to take effect.
                play.Do("click game_setting", "wait 0.4");
                Assert.True(c.bgVoice.activeSelf && c.soundVoice.activeSelf && c.gameBack.activeSelf);
                // Turning sound and music off stores SoundVoice 0 and stops the music player;
                // turning music on again stores BgVoice 1 and plays level_step_music.
                play.Do("click soundVoice", "wait 0.4", "click bgVoice", "wait 0.4");
                Assert.Equal(0, PlayerPrefs.GetInt("SoundVoice"));
                Assert.Equal(new[] { "voice_off_sound", "voice_off_bg" }, new[] { Sprite(c.soundVoice), Sprite(c.bgVoice) });
                Assert.False(AudioManager.getInstance().audioMgr.isPlaying);
                play.Do("click bgVoice", "wait 0.4");
                Assert.Equal(1, PlayerPrefs.GetInt("BgVoice"));
                Assert.Equal("level_step_music", AudioManager.getInstance().audioMgr.clip.name);
                play.Do("click game_back", "wait 3");
                Assert.Contains("[scene] MapLoadScene", play.Text);
                // Leaving through the back button stores no currentResult at all.
                Assert.False(PlayerPrefs.HasKey("currentResult"));
            }
        }

        [Fact]
        public void EscapeOnAndroidSavesAWonResultAndLeavesThroughTheClouds()
        {
            using (Play play = Level(10))
            {
                PlayHints(play, 30);
                int score = Logic.getScoreManager().getScores();
                // Escape right after the win saves the score as it stands, with no bonus added,
                // and shows the cloud transition before MapLoadScene.
                play.Do("key Escape");
                Assert.Equal(1, PlayerPrefs.GetInt("currentResult"));
                Assert.Equal(score, PlayerPrefs.GetInt("currentScore"));
                Assert.NotNull(GameObject.Find("CloudLoad(Clone)"));
                play.Do("wait 3");
                Assert.Contains("[scene] MapLoadScene", play.Text);
            }
        }

        // The board rules, through JewelGameLogic: a 7 x 7 board from rows of characters, a digit being a piece of
        // that type, '.' a hole, '#' ice and a letter a protected piece (a = type 1).
        static readonly string[] Plain = { "1234561", "3456123", "5612345", "1234561", "3456123", "5612345", "1234561" };

        /// <summary>
        /// changes come in pairs of row index and row text, so Board("0", "1114561") swaps only the
        /// top row. The logic is made for types 1 to 6 in score mode at level 16, then its pieces
        /// are replaced. The plain rows have no three alike in any row or column, so the unchanged
        /// board has no chain.
        /// </summary>
        internal static JewelGameLogic Board(params string[] changes)
        {
            string[] rows = (string[])Plain.Clone();
            for (int i = 0; i < changes.Length; i += 2) rows[int.Parse(changes[i])] = changes[i + 1];
            JewelGameLogic logic = JewelGameLogic.createNew(new[] { 1, 2, 3, 4, 5, 6 }, LevelModelTypeInfo.SCORE, null, null, 16);
            Monster[] jewels = new Monster[49];
            for (int i = 0; i < 49; i++)
            {
                char ch = rows[i / 7][i % 7];
                // A letter makes a piece of type ch - 'a' + 1 with 1 as its second argument, so
                // 'd' is a protected type 4.
                jewels[i] = ch == '.' ? new Monster(Monster.TYPE_NONE, 0, 0, true) : ch == '#' ? new Monster(Monster.TYPE_ICE, 0, 0, true)
                    : char.IsLetter(ch) ? new Monster(ch - 'a' + 1, 1, 0, true) : new Monster(ch - '0', 0, 0, true);
            }
            logic.setJewels(jewels);
            return logic;
        }

        [Fact]
        public void ChainsAreMarkedByRunAndShape()
        {
            // getChains gives null when the board has no chain; otherwise one mark per cell, below
            // 3 for cells outside a chain.
            Assert.Null(Board().getChains(-1, -1, -1));
            int[] chains = Board("0", "1114561").getChains(-1, -1, -1);
            Assert.Equal(new[] { 3, 3, 3 }, chains.Take(3));
            Assert.True(chains.Skip(3).All(v => v < 3));
            // A run of four marks the swapped cell by swap direction: neighbour 4 on the same row
            // gives 11, neighbour 10 below gives 12; a run of five gives 13.
            Assert.Equal(11, Board("0", "1111561").getChains(3, 4, -1)[3]);
            Assert.Equal(12, Board("0", "1111561").getChains(3, 10, -1)[3]);
            Assert.Equal(13, Board("0", "1111161").getChains(2, 9, -1)[2]);
            // Rows 0 to 3 put 1s at cells 0-2 and down column 0 at cells 0, 7 and 14, so the
            // shared corner cell 0 is marked 10.
            Assert.Equal(10, Board("0", "1114561", "1", "1456123", "2", "1612345", "3", "2234561").getChains(-1, -1, -1)[0]);
        }

        [Fact]
        public void OnlyNeighboursThatMakeAChainCanSwap()
        {
            // Swapping cells 2 and 3 of 1141561 makes 111 on the left; the swap with 9 below
            // leaves 1151561 with no run, and cells 1 and 3 are not neighbours.
            Assert.True(Board("0", "1141561").canSwap(2, 3));
            Assert.False(Board("0", "1141561").canSwap(2, 9));
            Assert.False(Board("0", "1141561").canSwap(1, 3));
            // A hole, a protected piece or ice in the swap blocks it even though the run would
            // form.
            Assert.False(Board("0", "114.561").canSwap(2, 3));
            Assert.False(Board("0", "11d1561").canSwap(2, 3));
            Assert.False(Board("0", "11#1561").canSwap(2, 3));
        }

        [Fact]
        public void CheckClearsTheChainDropsThePiecesAboveFillsFromTheTopAndCascades()
        {
            // The chains are 222 at cells 14-16 and the 6s at 31, 38 and 45 in column 3, six cells
            // at 100 points each. Columns 0 to 2 each lose one cell, so their upper pieces drop
            // one row and one new piece fills each top. Column 3 loses three, so its pieces drop
            // three rows: the 4 from row 3 lands at 45, making 444 at 45-47 for the cascade. Its
            // three new pieces at 3, 10 and 17 get wait steps 0 to 2.
            JewelGameLogic logic = Board("2", "2224345", "5", "5616345", "6", "1236441");
            Monster top = logic.getJewels()[0], above = logic.getJewels()[7];
            AllCheckResultInfo result = logic.check(logic.getChains(-1, -1, -1));
            Assert.Equal(new[] { 14, 15, 16, 31, 38, 45 }, result.removeArray.Cast<CheckResultInfo>().Select(r => r.position).OrderBy(p => p));
            Assert.Equal(6 * 100, logic.getScoreManager().getScores());
            Assert.Same(top, logic.getJewels()[7]);
            Assert.Same(above, logic.getJewels()[14]);
            Assert.Equal(4, logic.getJewels()[45].getType());
            Assert.Equal(3, result.maxStep);
            CheckResultInfo[] fresh = result.moveAndNewArray.Cast<CheckResultInfo>().Where(r => r.result == CheckResultState.New).ToArray();
            Assert.Equal(new[] { 0, 1, 2, 3, 10, 17 }, fresh.Select(r => r.position).OrderBy(p => p));
            Assert.Equal(new[] { 0, 1, 2 }, fresh.Where(r => r.position % 7 == 3).Select(r => r.waitStep).OrderBy(w => w));
            int[] cascade = logic.getChains(-1, -1, -1);
            Assert.True(cascade[45] >= 3 && cascade[46] >= 3 && cascade[47] >= 3);
            // Column 0: a clear at the bottom, a hole, a piece, then a forming power-up, which lands where the piece was.
            logic = Board("3", "1111561", "5", ".612345", "6", "2224561");
            Monster power = logic.getJewels()[21];
            // Cell 35 is still TYPE_NONE after the check, so the fall does not fill a hole.
            logic.check(logic.getChains(21, 28, -1));
            Assert.Same(power, logic.getJewels()[28]);
            Assert.Equal(Monster.TYPE_NONE, logic.getJewels()[35].getType());
        }

        [Fact]
        public void AChainTakesALevelOffProtectedPiecesAndBreaksIceBesideIt()
        {
            // The protected 1s at cells 0 and 1 join the plain 1 at cell 2, and the ice at cell 9
            // lies directly below cell 2.
            JewelGameLogic logic = Board("0", "aa14561", "1", "34#6123");
            Assert.Equal(new[] { 2, 1 }, new[] { logic.getProtectedNum(), logic.getIceItemNum() });
            Monster kept = logic.getJewels()[0];
            logic.check(logic.getChains(-1, -1, -1));
            Assert.Equal(new[] { 0, 0 }, new[] { logic.getProtectedNum(), logic.getIceItemNum() });
            // A protected piece in a chain stays in place, losing its protection instead of being
            // cleared.
            Assert.Same(kept, logic.getJewels()[0]);
        }

        [Fact]
        public void ScoreGrowsWithTheComboWithinTheComboTime()
        {
            ScoreManager score = new ScoreManager();
            // The second call, one second later, falls within the combo time, so the two rounds
            // score 100 and 150.
            score.updateCombs(10f);
            score.addScores();
            score.updateCombs(11f);
            score.addScores();
            Assert.Equal(100 + 150, score.getScores());
            // Eight calls in all leave the base at 350, not the 450 a steady rise of 50 per call
            // would reach.
            for (int i = 0; i < 6; i++) score.updateCombs(12f);
            Assert.Equal(350, score.getCurrentRoundBaseScore());
            // An eight-second gap starts a new combo at base 100, which the factor 2 doubles to
            // 200.
            score.updateCombs(20f);
            score.setAdditionPerPer(2f);
            Assert.Equal(200, score.getCurrentRoundBaseScore());
        }

        [Fact]
        public void LevelIsWonWithTheGoalAndTheScoreAndEndsWhenStepsOrTimeRunOut()
        {
            LevelInfo ice = new XyGameMsgImpl().getLevelInfo(17);
            LevelManager manager = new LevelManager();
            Assert.Equal(0, manager.isWin(ice, 5000, null, null, 0, 1));
            Assert.Equal(2, manager.isWin(ice, 1999, null, null, 0, 0));
            Assert.Equal(1, manager.isWin(ice, 2000, null, null, 0, 0));
            // In step mode, spending the last step makes update return false while the level still
            // counts as ended.
            manager.setstepModel(true);
            manager.setStep(1);
            manager.minusStep();
            Assert.False(manager.update());
            Assert.True(manager.isLevelEnded());
            manager = new LevelManager();
            // One second of time: update is run once per frame until it returns true, and the
            // frames times the frame step must come to between 1 and 1.05 s.
            manager.setTime(1);
            int frames = 1;
            while (!manager.update()) frames++;
            Assert.InRange(frames * Time.deltaTime, 1f, 1.05f);
        }

        [Fact]
        public void LevelMapsHoldTheIceAndProtectedPiecesOfTheLevelGoals()
        {
            XyGameMsgImpl data = new XyGameMsgImpl();
            // For every level from 1 to 60, the map's ice and protected counts must equal the
            // iceNum and protectedNum that the level goal asks for.
            for (int level = 1; level <= 60; level++)
            {
                LevelInfo info = data.getLevelInfo(level);
                LevelModelInfo mode = info.getTypeInfo().levelMode;
                JewelGameLogic logic = JewelGameLogic.createNew(info.getMonsters(), mode.mode, mode.deleteMonsters, mode.spacialMonsters, level);
                Assert.Equal(mode.iceNum, logic.getIceItemNum());
                Assert.Equal(mode.protectedNum, logic.getProtectedNum());
            }
        }
    }
}
