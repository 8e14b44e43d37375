/*
 * Builds the top bar and the level setup for the jewel board: target-score digits, stars and
 * progress segments, skill counts and prices, and two easing coroutines for position and scale.
 * InitLevelEnumerator is a two-step state machine driven as a coroutine. Its first MoveNext loads
 * the level, builds the game logic, score, guide and notify managers, sets up or removes the skill
 * buttons and starts the slide-in tweens, then waits 1.5 seconds. Its second MoveNext starts the
 * board and draws the goal icons for the level mode. The star and progress methods read levelInfo
 * and jewelGameLogic, so they only work after that first step has run.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class JewelGameLogicControl : MonoBehaviour
{
    /// <summary>
    /// Draws score digits into levelScore, most significant first from slot 0. For example 3045
    /// grows divisor to 1000 with 4 digits, then writes 3045/1000 = 3, 3045/100 % 10 = 0, 3045/10 %
    /// 10 = 4 and 3045 % 10 = 5. At most six digits are counted, so levelScore needs at least that
    /// many slots.
    /// </summary>
    private void loadScoreImg(GameObject[] levelScore, int score, Sprite[] stepNumSprite)
    {
        int digits = 1;
        int divisor = 1;
        while (digits < 6 && score / (divisor * 10) >= 1)
        {
            divisor *= 10;
            ++digits;
        }
        for (int index = 0; index < digits; ++index)
        {
            int digit = index == 0 ? score / divisor : score / divisor % 10;
            // For a negative score the quotients are negative, and each such digit is drawn as 0.
            if (digit < 0)
                digit = 0;
            ((SpriteRenderer) levelScore[index].GetComponent(typeof(SpriteRenderer))).sprite = stepNumSprite[digit];
            divisor /= 10;
        }
    }

    /// <summary>
    /// Type 0 gets x 1.4; any other type gets x 2.4. Both use y 3.
    /// </summary>
    private Vector3 getLeaveTypePosition(int type)
    {
        Vector3 vector3;
        if (type != 0)
            vector3 = new Vector3(2.4f, 3f, 0.0f);
        else
            vector3 = new Vector3(1.4f, 3f, 0.0f);
        return vector3;
    }

    /// <summary>
    /// Counts digits the same way as loadScoreImg but writes them in reverse, so slot 0 holds the
    /// units digit. For 450 it puts 4 in slot 2, 5 in slot 1 and 0 in slot 0. Scores under 100
    /// return without touching any sprite, and negative digits are not clamped here.
    /// </summary>
    private void loadcurrentScoreImg(GameObject[] levelScore, int score, Sprite[] stepNumSprite)
    {
        int digits = 1;
        int divisor = 1;
        while (digits < 6 && score / (divisor * 10) >= 1)
        {
            divisor *= 10;
            ++digits;
        }
        if (digits < 3)
            return;
        for (int index = 0; index < digits; ++index)
        {
            int digit = index == 0 ? score / divisor : score / divisor % 10;
            ((SpriteRenderer) levelScore[digits - 1 - index].GetComponent(typeof(SpriteRenderer))).sprite = stepNumSprite[digit];
            divisor /= 10;
        }
    }

    /// <summary>
    /// Lights 1, 2 or 3 stars at 1x, 1.5x and 1.75x the level's target score. For a target of 1000,
    /// a score of 1600 lights stars 0 and 1. It only sets lit sprites, so stars lit on an earlier
    /// call stay lit.
    /// </summary>
    private void initTopStar()
    {
        if (GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == -1)
            return;
        int scores = jewelGameLogic.getScoreManager().getScores();
        if (scores >= levelInfo.getScore() * 1.75)
        {
            for (int index = 0; index < 3; ++index)
                ((SpriteRenderer) topStars[index].GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("game_star_light", typeof(Sprite));
        }
        else if (scores >= levelInfo.getScore() * 1.5)
        {
            for (int index = 0; index < 2; ++index)
                ((SpriteRenderer) topStars[index].GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("game_star_light", typeof(Sprite));
        }
        else if (scores >= levelInfo.getScore())
            ((SpriteRenderer) topStars[0].GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load("game_star_light", typeof(Sprite));
    }

    /// <summary>
    /// Maps the score onto up to 60 segments. The first 24 cover up to the target, 19 more cover up
    /// to 1.5x, and 14 more cover up to 1.75x. Beyond that, one segment is added per 700 points.
    /// </summary>
    private void initProgressBar()
    {
        if (GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == -1)
            return;
        int targetScore = levelInfo.getScore();
        if (targetScore == 0)
            return;
        int scores = jewelGameLogic.getScoreManager().getScores();
        int barNum = 0;
        // Below the target score the bar fills 24 segments linearly, for example a target of 2400
        // and a score of 1200 gives 1200 / 100 = 12 segments; a target under 24 makes targetScore / 24
        // zero and this division throws.
        if (scores <= targetScore)
            barNum = scores / (targetScore / 24);
        else if (scores <= targetScore * 1.5)
            barNum = (int) (24.0 + (scores - targetScore) / (targetScore * 0.5 / 19.0));
        else if (scores <= targetScore * 1.75)
            barNum = (int) (43.0 + (scores - targetScore * 1.5) / (targetScore * 0.25 / 14.0));
        else if (scores > targetScore * 1.75)
        {
            // With a target of 2000 and a score of 4900, the result is 57 + (4900 − 3500) / 700 =
            // 59, and the cap holds it at 60.
            barNum = (int) (57.0 + (scores - targetScore * 1.75) / 700.0);
            if (barNum > 60)
                barNum = 60;
        }
        else if (scores == 0)
            barNum = 0;
        // Segments are only instantiated when the count changes, from the last shown count on.
        if (barNum == showProgressBarNum)
            return;
        // Only indexes from the previously shown count up to the new count get a new segment, so
        // segments already placed are not rebuilt.
        int shownNum = showProgressBarNum;
        showProgressBarNum = barNum;
        for (int index = shownNum; index < barNum; ++index)
        {
            // Segments step 0.0523 units right from x −2.46, so index 59 lands near x 0.63.
            // Indexes up to 59 are written, so both arrays need at least 60 slots.
            progressBarPosition[index] = new Vector3((float)(-2.46000003814697 + 0.0523333326172829 * index), 3.1f, 0.0f);
            progressBar[index] = (GameObject) Instantiate(Resources.Load<GameObject>("prefabs/GameProgressBar"), progressBarPosition[index], Quaternion.identity);
            // Parents each segment to the scene object named "board".
            progressBar[index].transform.parent = GameObject.Find("board").transform;
        }
    }

    /// <summary>
    /// Creates count badges for the double item and four skills. skillsId must hold at least four
    /// entries, and they are laid out in reverse: skillsId[3] goes at x 1.2 and skillsId[0] at x
    /// 4.8.
    /// </summary>
    private void initSkillNumInfo(int[] skillsId)
    {
        doubleObj = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillNumPre"), new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
        doubleScript = (SkillNumControl) doubleObj.GetComponent("SkillNumControl");
        // Timed levels read the double-time count from PlayerPrefs; other levels read the
        // double-step count. A missing key reads as 0.
        if (!levelInfo.getTypeInfo().isTime)
            doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleStep"));
        else
            doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleTime"));

        skill4 = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillNumPre"), new Vector3(1.2f, 0.0f, 0.0f), Quaternion.identity);
        skill4Script = (SkillNumControl) skill4.GetComponent("SkillNumControl");
        // Skill counts are stored under "playerSkill" followed by the skill id.
        skill4Script.initNum(PlayerPrefs.GetInt("playerSkill" + skillsId[3]));
        skill3 = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillNumPre"), new Vector3(2.4f, 0.0f, 0.0f), Quaternion.identity);
        skill3Script = (SkillNumControl) skill3.GetComponent("SkillNumControl");
        skill3Script.initNum(PlayerPrefs.GetInt("playerSkill" + skillsId[2]));
        skill2 = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillNumPre"), new Vector3(3.6f, 0.0f, 0.0f), Quaternion.identity);
        skill2Script = (SkillNumControl) skill2.GetComponent("SkillNumControl");
        skill2Script.initNum(PlayerPrefs.GetInt("playerSkill" + skillsId[1]));
        skill1 = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillNumPre"), new Vector3(4.8f, 0.0f, 0.0f), Quaternion.identity);
        skill1Script = (SkillNumControl) skill1.GetComponent("SkillNumControl");
        skill1Script.initNum(PlayerPrefs.GetInt("playerSkill" + skillsId[0]));
    }

    /// <summary>
    /// Places four price badges in the same reversed order as the skill counts, each 0.1 units
    /// right of its count badge. prices[3] goes at x 1.3 and prices[0] at x 4.9.
    /// </summary>
    private void initSkillPrice(int[] prices)
    {
        skill0price = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillPricePre"), new Vector3(1.3f, 0.0f, 0.0f), Quaternion.identity);
        ((SkillPriceControl) skill0price.GetComponent("SkillPriceControl")).initPriceNum(prices[3]);
        skill1price = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillPricePre"), new Vector3(2.5f, 0.0f, 0.0f), Quaternion.identity);
        ((SkillPriceControl) skill1price.GetComponent("SkillPriceControl")).initPriceNum(prices[2]);
        skill2price = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillPricePre"), new Vector3(3.7f, 0.0f, 0.0f), Quaternion.identity);
        ((SkillPriceControl) skill2price.GetComponent("SkillPriceControl")).initPriceNum(prices[1]);
        skill3price = (GameObject) Instantiate((UnityEngine.Object) Resources.Load<GameObject>("prefabs/SkillPricePre"), new Vector3(4.9f, 0.0f, 0.0f), Quaternion.identity);
        ((SkillPriceControl) skill3price.GetComponent("SkillPriceControl")).initPriceNum(prices[0]);
    }

    /// <summary>
    /// Coroutine that first waits waitTime seconds of frame time, then moves moveObj from startPos
    /// to endPos over time seconds. Progress i is eased with Tween.easeOutBack before the lerp.
    /// </summary>
    public virtual IEnumerator moveEaseOutBack(GameObject moveObj, Vector3 startPos, Vector3 endPos, float time, float waitTime)
    {
        float i = 0;
        if (waitTime > 0)
        {
            while (i < waitTime)
            {
                i += Time.deltaTime;
                yield return null;
            }
        }

        i = 0;
        // A time of 0 gives an infinite rate, so i passes 1 on the first frame.
        float rate = 1f / time;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            moveObj.transform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBack(0, 1, i));
            yield return null;
        }
        // Progress usually overshoots 1 on the last frame, so the position is snapped to the exact
        // end.
        moveObj.transform.position = endPos;
    }

    /// <summary>
    /// Same timing and easing as moveEaseOutBack, but applied to localScale, and it also snaps to
    /// endScale at the end.
    /// </summary>
    public virtual IEnumerator sizeChange(GameObject changeObj, Vector3 startScale, Vector3 endScale, float time, float waitTime)
    {
        float i = 0;
        if (waitTime > 0)
        {
            while (i < waitTime)
            {
                i += Time.deltaTime;
                yield return null;
            }
        }
        i = 0;
        float rate = 1f / time;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            changeObj.transform.localScale = Vector3.Lerp(startScale, endScale, Tween.easeOutBack(0, 1, i));
            yield return null;
        }
        changeObj.transform.localScale = endScale;
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Enumerable wrapper for the level setup. Each GetEnumerator call returns a fresh
    /// InitLevelEnumerator bound to the same owner.
    /// </summary>
    [Serializable]
    internal sealed class InitLevelGenerator : GenericGenerator<WaitForSeconds>
    {
        internal JewelGameLogicControl owner;

        public InitLevelGenerator(JewelGameLogicControl self_) => owner = self_;

        public override IEnumerator<WaitForSeconds> GetEnumerator() => new InitLevelEnumerator(owner);

        [Serializable]
        internal sealed class InitLevelEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// The control whose fields this enumerator fills in.
            /// </summary>
            internal JewelGameLogicControl owner;

            public InitLevelEnumerator(JewelGameLogicControl self_) => owner = self_;

            /// <summary>
            /// State 1 means finished, and state 2 means the setup step has already run. Any other
            /// state, including a fresh enumerator, runs the setup step.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                if (_state != 2)
                {
                    // Every later step reads levelInfo, so it is loaded first, from the player's
                    // target level id.
                    owner.levelInfo = GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                    XyGamePay.setLevelInInfo(owner.levelInfo.getId());
                    ((SpriteRenderer) GameObject.Find("boardbg").GetComponent(typeof(SpriteRenderer))).color = MapBoardView.getMapBoardViewColor(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                    ((SpriteRenderer) GameObject.Find("board_top").GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) Resources.Load(MapBoardView.getMapTopBoardViewDir(MapBoardView.getMapBoardType(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId())), typeof(Sprite));
                    // The game logic is built from the level's monsters and mode data. Its score
                    // manager then gets the base rate and the success score.
                    owner.jewelGameLogic = JewelGameLogic.createNew(owner.levelInfo.getMonsters(), owner.levelInfo.getTypeInfo().levelMode.mode, owner.levelInfo.getTypeInfo().levelMode.deleteMonsters, owner.levelInfo.getTypeInfo().levelMode.spacialMonsters, GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                    owner.jewelGameLogic.getScoreManager().setAdditionPerPer(owner.levelInfo.getBasePro());
                    owner.jewelGameLogic.getScoreManager().setLevelSuccessScores(owner.levelInfo.getScore());
                    owner.guideManager = GuideManager.createNew(owner.levelInfo.getMonsters(), owner.levelInfo.getId());
                    owner.notifyManager = new NotifyManager(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId(), !owner.levelInfo.getTypeInfo().isTime);
                    // One slot is allocated per board item reported by the new game logic.
                    owner.monsterItems = new MonsterItem[owner.jewelGameLogic.getJewelGameBoard().getItemNumbers()];
                    // Normal levels draw the target score and set up the skills. A level id of −1
                    // hides the double and skill objects and destroys them instead.
                    if (owner.levelInfo.getId() != -1)
                    {
                        owner.loadScoreImg(owner.levelScore, owner.levelInfo.score, owner.stepNumSprite);
                        owner.initSkillInfo();
                    }
                    else
                    {
                        // Deactivating first hides the objects at once, because Unity's Destroy
                        // only takes effect at the end of the frame.
                        owner.gameDouble.SetActive(false);
                        owner.gameSkillP1.SetActive(false);
                        owner.gameSkillP2.SetActive(false);
                        owner.gameSkillP3.SetActive(false);
                        owner.gameSkillP4.SetActive(false);
                        Destroy(owner.gameDouble);
                        Destroy(owner.gameSkillP1);
                        Destroy(owner.gameSkillP2);
                        Destroy(owner.gameSkillP3);
                        Destroy(owner.gameSkillP4);
                    }
                    // Slides the board from y 10 to −0.3, and the control panel background from y
                    // −7 to −4.3, each over 0.8 seconds.
                    owner.StartCoroutine_Auto(owner.moveOnEaseOutBounceStyle1(owner.transform, new Vector3(0.0f, 10f, 0.0f), new Vector3(0.0f, -0.3f, 0.0f), 0.8f, 0.0f));
                    owner.StartCoroutine_Auto(owner.moveOnEaseOutBounceStyle1(GameObject.Find("game_control_bg").transform, new Vector3(0.0f, -7f, 0.0f), new Vector3(0.0f, -4.3f, 0.0f), 0.8f, 0.0f));
                    // Marks state 2 and yields a 1.5-second wait, so the next call resumes after
                    // the 0.8-second slide-ins have finished and skips the setup.
                    return Yield(2, new WaitForSeconds(1.5f));
                }
                // Second step: plays a voice clip and starts the board coroutine.
                SoundWordManager.getInstance().Play("word_ygnlt");
                owner.StartCoroutine_Auto(owner.initBoard());
                // Mode 2 shows up to two special-monster goals, each as an icon, a two-digit count
                // and a multiply sign.
                if (owner.levelInfo.getTypeInfo().levelMode.mode == 2)
                {
                    owner.require1Renderer.sprite = (Sprite) Resources.Load(ImageManager.getMonsterDir(owner.jewelGameLogic.getSpacialMonstersResult()[0].id), typeof(Sprite));
                    // Counts of 10 or more are split into tens and units, so 23 shows as 2 and 3.
                    // Smaller counts get a leading zero, so 7 shows as 0 and 7.
                    if (owner.jewelGameLogic.getSpacialMonstersResult()[0].level >= 10)
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[0].level / 10];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[0].level % 10];
                    }
                    else
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[0];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[0].level];
                    }
                    owner.require1Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                    // The second goal is drawn only when the result holds more than one entry.
                    if (owner.jewelGameLogic.getSpacialMonstersResult().Length > 1)
                    {
                        owner.require2Renderer.sprite = (Sprite) Resources.Load(ImageManager.getMonsterDir(owner.jewelGameLogic.getSpacialMonstersResult()[1].id), typeof(Sprite));
                        if (owner.jewelGameLogic.getSpacialMonstersResult()[1].level >= 10)
                        {
                            owner.require2Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[1].level / 10];
                            owner.require2Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[1].level % 10];
                        }
                        else
                        {
                            owner.require2Num.sprite = owner.timerNumSprite[0];
                            owner.require2Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getSpacialMonstersResult()[1].level];
                        }
                        owner.require2Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                    }
                }
                else if (owner.levelInfo.getTypeInfo().levelMode.mode == 1)
                {
                    owner.require1Renderer.sprite = (Sprite) Resources.Load(ImageManager.getMonsterDir(owner.jewelGameLogic.getDeleteMonstersResult()[0].monsterId), typeof(Sprite));
                    if (owner.jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel >= 10)
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel / 10];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel % 10];
                    }
                    else
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[0];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel];
                    }
                    owner.require1Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                    if (owner.jewelGameLogic.getDeleteMonstersResult().Length > 1)
                    {
                        owner.require2Renderer.sprite = (Sprite) Resources.Load(ImageManager.getMonsterDir(owner.jewelGameLogic.getDeleteMonstersResult()[1].monsterId), typeof(Sprite));
                        if (owner.jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel >= 10)
                        {
                            owner.require2Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel / 10];
                            owner.require2Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel % 10];
                        }
                        else
                        {
                            owner.require2Num.sprite = owner.timerNumSprite[0];
                            owner.require2Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel];
                        }
                        owner.require2Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                    }
                }
                else if (owner.levelInfo.getTypeInfo().levelMode.mode == 3)
                {
                    owner.require1Renderer.sprite = (Sprite) Resources.Load("protected_icon", typeof(Sprite));
                    if (owner.jewelGameLogic.getProtectedNum() >= 10)
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getProtectedNum() / 10];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getProtectedNum() % 10];
                    }
                    else
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[0];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getProtectedNum()];
                    }
                    owner.require1Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                }
                else if (owner.levelInfo.getTypeInfo().levelMode.mode == 4)
                {
                    owner.require1Renderer.sprite = (Sprite) Resources.Load("ice_icon", typeof(Sprite));
                    if (owner.jewelGameLogic.getIceItemNum() >= 10)
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[owner.jewelGameLogic.getIceItemNum() / 10];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getIceItemNum() % 10];
                    }
                    else
                    {
                        owner.require1Num.sprite = owner.timerNumSprite[0];
                        owner.require1Num1.sprite = owner.timerNumSprite[owner.jewelGameLogic.getIceItemNum()];
                    }
                    owner.require1Mulp.sprite = (Sprite) Resources.Load("game_multiply", typeof(Sprite));
                }
                // Records state 1, so any further MoveNext call returns false.
                YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed partial class StartGameGenerator : GenericGenerator<WaitForSeconds>
    {
        internal JewelGameLogicControl owner;

        public StartGameGenerator(JewelGameLogicControl self_) => owner = self_;

        public override IEnumerator<WaitForSeconds> GetEnumerator() => new StartGameEnumerator(owner);

        [Serializable]
        internal sealed partial class StartGameEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// The control this enumerator acts on.
            /// </summary>
            internal JewelGameLogicControl owner;

            public StartGameEnumerator(JewelGameLogicControl self_) => owner = self_;
        }
    }
}
