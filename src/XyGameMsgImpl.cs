/*
 * Supplies fixed, hard-coded game data for levels 1 to 60 and a special level -1: each level's
 * goal, move or time limit, board pieces, buyable skills with prices, reward amounts, gift
 * settings and pay-point numbers. getLevelInfo is the main path. It picks one if-else branch by id
 * to fill a LevelInfo, attaches the mode data, reads two PlayerPrefs values, builds four skill
 * slots, and rewrites the description for drop and elimination goals using getMonsterName. It then
 * asks getRewardInfo whether the target score is kept. The static helpers work beside it:
 * getCurrentStar divides a score by the target level's score, and a PlayerPrefs key per level
 * records whether a bonus reward was taken.
 */
using System;

using UnityEngine;

/// <summary>
/// 游戏拥有的静态数据
/// 比如地图的数据、怪物的数据 
/// 这些数据是只读的
///
/// createTime: 2013-3-26
/// </summary>
[Serializable]
public class XyGameMsgImpl : GameMsg
{

	

    /// <summary>
    /// The six pay-point constants use the values 10 to 15. getTransitionPayPoint returns them as
    /// raw numbers.
    /// </summary>
    [NonSerialized]
	public const  int SENT_GOLD_FREE  = 13;

	

    /// <summary>
    /// getTransitionPayPoint returns this value for level 5. That method writes the number as a
    /// literal, so changing this constant does not change what it returns.
    /// </summary>
    [NonSerialized]
	public const  int SENT_GOLD_TEN  = 12;

	

    /// <summary>
    /// getTransitionPayPoint returns this value for levels 1 and 2. It writes the number as a
    /// literal, so this constant and that method must be edited together to stay in step.
    /// </summary>
    [NonSerialized]
	public const  int OPEN_LEVEL_FREE  = 14;

	

	/// <summary>
    /// 购买下一关
    /// </summary>
    [NonSerialized]
	public const  int BUY_NEXT_LEVEL  = 10;

	

    /// <summary>
    /// getTransitionPayPoint returns this value for level 7. Keep it distinct from the other five
    /// pay-point values so a caller comparing the returned number against these constants gets one
    /// match.
    /// </summary>
    [NonSerialized]
	public const  int SENT_SKILL_FREE  = 15;

	

    /// <summary>
    /// getTransitionPayPoint returns this value for level 8, the last level that method maps. Every
    /// unmapped level returns 0, which matches none of the six constants.
    /// </summary>
    [NonSerialized]
	public const  int BUY_SKILL  = 11;

	/// <summary>
	/// 关卡总数
	/// </summary>
    [NonSerialized]
    public static int levelTotle = 60;

    /// <summary>
    /// 通过当前分数得到当前关卡要几星
    /// </summary>
    /// <param name="currentScore"></param>
    /// <returns></returns>
    public static int getCurrentStar(int currentScore)
    {
        // Looks up the player's current target level through GameData, takes that level's required
        // score, and divides with integer division, truncating toward zero. The result is not
        // capped at three. For example, with level 1's target of 1800, a score of 1000 gives 0,
        // 4000 gives 2 and 9000 gives 5. Each call fetches a freshly built LevelInfo, so the whole
        // level setup is rebuilt just to read one number.
        return
        currentScore / GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()).getScore();
    }


    /// <summary>
    /// 通过关卡id获得过渡界面
    /// </summary>
    /// <param name="levelId">该关卡的id</param>
    /// <returns></returns>
    public static bool isRewordGoldLevel(int levelId)
    {
        // These ids mark bonus-gold levels: 5, 10, 15, 19, 25, 28, 31, 35, 37, 42, 46, 50 and 55.
        // Every other id, including 0 and negative ids, returns false.
        bool flag = false;
        // Each id is tested in its own if rather than an else chain, so every test runs on every
        // call. A match only ever sets the flag to true, so the order of the tests does not change
        // the result, and adding an id means adding one more block.
        if (levelId == 5)
        {
            flag = true;
        }
        if (levelId == 10)
        {
            flag = true;
        }
        if (levelId == 15)
        {
            flag = true;
        }
        if (levelId == 19)
        {
            flag = true;
        }
        if (levelId == 25)
        {
            flag = true;
        }
        if (levelId == 28)
        {
            flag = true;
        }
        if (levelId == 31)
        {
            flag = true;
        }
        if (levelId == 35)
        {
            flag = true;
        }
        if (levelId == 37)
        {
            flag = true;
        }
        if (levelId == 42)
        {
            flag = true;
        }
        if (levelId == 46)
        {
            flag = true;
        }
        if (levelId == 50)
        {
            flag = true;
        }
        if (levelId == 55)
        {
            flag = true;
        }
        // The flag starts false, so it is true only when one of the listed ids matched, whatever
        // else the caller passes.
        return flag;
    }

    /// <summary>
    /// 设置过关信息
    /// </summary>
    /// <param name="levelId">关卡ID</param>
    public static void setAlreadyRewardLevel(int levelId)
    {
        // The key is the fixed prefix with the decimal level id appended, so level 5 uses
        // "AlreadyRewardLevel5" and level -1 uses "AlreadyRewardLevel-1". Writing 1 a second time
        // leaves the stored value unchanged, so repeated calls are harmless. getAlreadyRewardLevel
        // must build the key the same way to read it back.
        PlayerPrefs.SetInt("AlreadyRewardLevel" + levelId, 1);
    }

    /// <summary>
    /// 获取已经过关信息
    /// </summary>
    /// <param name="levelId">关卡ID</param>
    public static int getAlreadyRewardLevel(int levelId)
    {
        // Builds the same key as setAlreadyRewardLevel. PlayerPrefs.GetInt returns 0 when the key
        // has never been written, so callers see 0 for a level whose reward was never recorded and
        // 1 after setAlreadyRewardLevel ran for that id.
        return PlayerPrefs.GetInt("AlreadyRewardLevel" + levelId);
    }

    /// <summary>
    /// 获得计费点
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public static int getTransitionPayPoint(int levelId)
    {
        // 0 is the result for every id the chain below does not list: level 6, levels above 8, and
        // zero or negative ids. No pay-point constant is 0, so 0 can be read as "no pay point for
        // this level".
        int result = 0;
        // The mapping is level 1 and 2 to 14, 3 to 10, 4 to 13, 5 to 12, 7 to 15 and 8 to 11. Each
        // value equals one of the class constants. The chain is else-if, so the first match ends
        // the search, though the ids are all distinct anyway.
        if (levelId == 1)
        {
            result = 14;
        }
        else if (levelId == 2)
        {
            result = 14;
        }
        else if (levelId == 3)
        {
            result = 10;
        }
        else if (levelId == 4)
        {
            result = 13;
        }
        else if (levelId == 5)
        {
            result = 12;
        }
        else if (levelId == 7)
        {
            result = 15;
        }
        else if (levelId == 8)
        {
            result = 11;
        }

        // The result is a bare int. A caller must compare it against the constants, because
        // nothing here ties it to their names.
        return result;
    }

    /// <summary>[InheritDoc]</summary>
    public virtual LevelRewardInfo getRewardInfo(int levelId)
    {
        // The amounts do not depend on levelId. Every level, including -1 and unknown ids, gets
        // the same reward setup. A subclass can override this virtual method to vary the numbers
        // per level.
        LevelRewardInfo levelRewardInfo = new LevelRewardInfo();
        // The normal, fail and base rewards are all 10. Their use is left to the caller of
        // LevelRewardInfo.
        levelRewardInfo.setNormalReward(10);
        levelRewardInfo.setFailReward(10);
        levelRewardInfo.setBaseReward(10);


        // The first-clear bonuses for one, two and three stars are 20, 30 and 50, so each extra
        // star on a first clear adds a larger step: 10 more, then 20 more.
        levelRewardInfo.setFirstOneStar(20);
        levelRewardInfo.setFirstTwoStar(30);
        levelRewardInfo.setFirstThreeStar(50);

        // Score mode is switched on here. getLevelInfo reads this flag after building a level and
        // keeps the level's target score only while it is true. An override that returns false
        // makes every level report a score of 0.
        levelRewardInfo.setScoreModle(true);
        // A star base score of 1000 is stored alongside the flag. getCurrentStar does not read it
        // and divides by the level's own target score instead.
        levelRewardInfo.setStarBaseScore(1000);
        return levelRewardInfo;
    }



    /// <summary>[InheritDoc]</summary>
    public virtual PaySettingInfo getPaySettingInfo(int levelId)
    {
        // A new object is built per call, so callers may change the result without affecting later
        // calls.
        PaySettingInfo paySetting = new PaySettingInfo();
        // No extra steps are granted for any level: the remaining step count is fixed at 0.
        paySetting.setRemainStep(0);
        // Skill 1 is the default gift for every level. The checks below override it only for
        // levels 1, 7, 8 and 9.
        paySetting.setPresentSkillId(1);
        // Level 1 gifts skill 2 instead of the default. The ifs are independent, but the ids
        // differ, so at most one of them applies.
        if (levelId == 1)
        {
            paySetting.setPresentSkillId(2);
        }
        // Levels 7, 8 and 9 all gift skill 8, each through its own if block with the same body.
        if (levelId == 7)
        {
            paySetting.setPresentSkillId(8);
        }
        if (levelId == 8)
        {
            paySetting.setPresentSkillId(8);
        }
        if (levelId == 9)
        {
            paySetting.setPresentSkillId(8);
        }
        // Returns skill 1 for every id not listed above, including 0, negative ids and ids above
        // 60.
        return paySetting;
    }

    /// <summary>[InheritDoc]</summary>
    public virtual LevelInfo getLevelInfo(int levelId)
    {
        // The id is copied into the result before the branch chain, so even an id with no matching
        // branch comes back with that id and with the defaults set below.
        LevelInfo levelInfo = new LevelInfo();
        levelInfo.id = levelId;
        // The type info holds the limit. Timed levels set isTime with a time in seconds and step
        // 0; move-limited levels set a step count with time 0. Mode-specific data goes into
        // levelMode.
        LevelTypeInfo levelTypeInfo = new LevelTypeInfo();
        LevelModelInfo levelMode = new LevelModelInfo();
        // Three scratch slots of each kind are created up front, so a branch can fill slot 0 or 1
        // without a null check. The branches then copy only the used slots into new arrays on
        // levelMode. The length of those arrays, 1 or 2, is what the description rewrite further
        // down depends on.
        SpacialMonsterInfo[] spacialMonsterInfo = new SpacialMonsterInfo[3];
        DeleteMonsterInfo[] deleteMonsterInfo = new DeleteMonsterInfo[3];
        for (int n = 0; n < 3; n++)
        {
            spacialMonsterInfo[n] = new SpacialMonsterInfo();
            deleteMonsterInfo[n] = new DeleteMonsterInfo();
        }
        // Default skill ids and prices pair by index: skill 1 costs 900, skill 5 costs 800, skill
        // 3 costs 500 and skill 4 costs 300. Only an id that matches no branch keeps these; every
        // listed branch replaces both arrays. Both arrays need at least four entries for the skill
        // loop below.
        int[] skillIds = new int[] { 1, 5, 3, 4 };
        int[] skillPrices = new int[] { 900, 800, 500, 300 };
        // The branches form a single else-if chain keyed on the id, so exactly one level's data is
        // applied, or none for unlisted ids. Each branch sets a description, target score, piece
        // id list, limit, mode and its own skill ids with prices.
        if (levelInfo.id == 1)
        {
            // Score levels carry their goal in the description text. Here the limit is 6 moves and
            // the target is 1800 points, matching the numbers set just below.
            levelInfo.desc = "在6步达到1800分";
            levelInfo.score = 1800;
            levelInfo.monsters = new int[] { 1, 2, 3, 4, 5 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 6;
            levelMode.mode = LevelModelTypeInfo.SCORE;

            // Level 1 offers skills 5, 4, 1 and 8 at 2000, 1500, 900 and 3000, replacing the
            // defaults index by index.
            skillIds = new int[] { 5, 4, 1, 8 };
            skillPrices = new int[] { 2000, 1500, 900, 3000 };
        }
        else if (levelInfo.id == 2)
        {
            levelInfo.desc = "在10步达到3000分";
            levelInfo.score = 3000;
            levelInfo.monsters = new int[] { 12, 2, 13, 14, 15, 16 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 10;
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 1, 7, 3, 5 };
            skillPrices = new int[] { 1500, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 3)
        {
            levelInfo.desc = "在12步达到3600分";
            levelInfo.score = 3600;
            levelInfo.monsters = new int[] { 1, 23, 24, 2, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 12;
            // An elimination goal uses one deleteMonsters entry: piece 23 with a count of 5. After
            // the chain, the description is replaced with text naming piece 23.
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 23;
            deleteMonsterInfo[0].monsterLevel = 5;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 4)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 1000;
            levelInfo.monsters = new int[] { 12, 2, 13, 14, 15, 16 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 8;
            // An ice goal stores only a count: iceNum 5 here, with 8 moves. The mode switch later
            // leaves the description of ice levels as written in the branch.
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 5;
            skillIds = new int[] { 1, 7, 3, 5 };
            skillPrices = new int[] { 1500, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 5)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 3000;
            levelInfo.monsters = new int[] { 12, 2, 13, 14, 15, 16 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 16;
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 14;
            skillIds = new int[] { 1, 7, 3, 5 };
            skillPrices = new int[] { 1500, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 6)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 3000;
            levelInfo.monsters = new int[] { 1, 7, 8, 9, 10, 11 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 10;
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 8;
            deleteMonsterInfo[0].monsterLevel = 5;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 7, 4 };
            // Level 6 has much lower prices than its neighbours: 200, 200, 100 and 150 for skills
            // 3, 5, 7 and 4.
            skillPrices = new int[] { 200, 200, 100, 150 };
        }
        else if (levelInfo.id == 7)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 5000;
            levelInfo.monsters = new int[] { 1, 23, 24, 2, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 12;
            // A drop goal uses one spacialMonsters entry: item 101 at level 1 with positionY 3.
            // The description is rewritten afterwards from item 101's name.
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 101;
            spacialMonsterInfo[0].level = 1;
            spacialMonsterInfo[0].positionY = 3;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 3000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 8)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 5000;
            levelInfo.monsters = new int[] { 1, 23, 24, 2, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 20;
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 101;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 3;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 8, 3 };
            skillPrices = new int[] { 3000, 1500, 3000, 2000 };
        }
        else if (levelInfo.id == 9)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 12000;
            levelInfo.monsters = new int[] { 30, 32, 22, 33, 2, 34 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 20;
            // A protect goal stores only protectedNum, here 6. Like the ice levels, its
            // description stays as set in the branch.
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 6;
            skillIds = new int[] { 4, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 10)
        {
            levelInfo.desc = "40秒达到10000分";
            levelInfo.score = 10000;
            levelInfo.monsters = new int[] { 1, 23, 24, 2, 25, 26 };
            // The first timed level: isTime is true with 40 seconds, and step is 0 because no move
            // limit applies.
            levelTypeInfo.isTime = true;
            levelTypeInfo.time = 40;
            levelTypeInfo.step = 0;
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 11)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 15000;
            levelInfo.monsters = new int[] { 30, 32, 22, 33, 2, 34 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 34;
            deleteMonsterInfo[0].monsterLevel = 15;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 12)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 10000;
            // Only five piece ids here, against six in most levels. The list length varies by
            // level, so consumers must not assume a fixed count.
            levelInfo.monsters = new int[] { 30, 32, 22, 33, 2 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 15;
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 33;
            deleteMonsterInfo[0].monsterLevel = 15;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 13)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 10000;
            levelInfo.monsters = new int[] { 30,16,20 ,22,21, 29  };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 108;
            spacialMonsterInfo[0].level = 1;
            spacialMonsterInfo[0].positionY = 2;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 14)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 25000;
            levelInfo.monsters = new int[] { 1,27,16 ,5,28, 29  };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 101;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 4;
            // Two drop items are filled in slots 0 and 1. The resulting two-element array makes
            // the description name both items joined with the conjunction.
            spacialMonsterInfo[1].id = 102;
            spacialMonsterInfo[1].level = 2;
            spacialMonsterInfo[1].positionY = 6;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0], spacialMonsterInfo[1] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 15)
        {
            levelInfo.desc = "40秒达到10000分";
            levelInfo.score = 10000;
            // The same timed setup as level 10, with the fields assigned in a different order;
            // each is a separate field, so the order has no effect.
            levelTypeInfo.time = 40;
            levelTypeInfo.step = 0;
            levelInfo.monsters = new int[] { 1,8 ,9 ,10, 35,3  };
            levelTypeInfo.isTime = true;
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 16)
        {
            levelInfo.desc = "30步达到20000分";
            levelInfo.score = 20000;
            levelInfo.monsters = new int[] { 30,16,20 ,22,21, 29  };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 17)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 2000;
            levelInfo.monsters = new int[] { 12, 2, 13, 14, 15, 16 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 12;
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 14;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 18)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 30000;
            levelInfo.monsters = new int[] { 12, 2, 13, 14};
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 7;
            skillIds = new int[] { 4, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 19)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            // Two elimination targets are used: pieces 2 and 24, each with a count of 20. The
            // description rewrite takes the two-entry path.
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 2;
            deleteMonsterInfo[0].monsterLevel = 20;
            deleteMonsterInfo[1].monsterId = 24;
            deleteMonsterInfo[1].monsterLevel = 20;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 20)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 25000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 32;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 23;
            deleteMonsterInfo[0].monsterLevel = 35;
            deleteMonsterInfo[1].monsterId = 25;
            deleteMonsterInfo[1].monsterLevel = 35;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 21)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 15000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 24;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 22)
        {
            levelInfo.desc = "60秒达到20000分";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = true;
            levelTypeInfo.time = 60;
            levelTypeInfo.step = 0;
            levelInfo.monsters = new int[] { 1, 36, 37, 5, 28, 29 };
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 23)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 10000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 45;
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 105;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 4;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 24)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 30000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 40;
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 104;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 2;
            spacialMonsterInfo[1].id = 113;
            spacialMonsterInfo[1].level = 2;
            spacialMonsterInfo[1].positionY = 5;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0], spacialMonsterInfo[1] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 25)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 10000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 8;
            skillIds = new int[] { 1, 7, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 26)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 11;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 27)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 25000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 9;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 28)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 15000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 24;
            deleteMonsterInfo[0].monsterLevel = 20;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 29)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 15000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 1;
            deleteMonsterInfo[0].monsterLevel = 22;
            deleteMonsterInfo[1].monsterId = 23;
            deleteMonsterInfo[1].monsterLevel = 22;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 30)
        {
            levelInfo.desc = "45步达到40000分";
            levelInfo.score = 40000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 45;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 31)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 10000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 45;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 106;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 6;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 32)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 15000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 20;
            levelInfo.monsters = new int[] { 41, 42, 43, 44, 47 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 41;
            deleteMonsterInfo[0].monsterLevel = 20;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 33)
        {
            levelInfo.desc = "40秒达到15000分";
            levelInfo.score = 15000;
            levelTypeInfo.isTime = true;
            levelTypeInfo.time = 40;
            levelTypeInfo.step = 0;
            levelInfo.monsters = new int[] { 41, 42, 43, 44, 47, 48 };
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 34)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 10000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 12;
            levelInfo.monsters = new int[] { 1, 10, 23, 17, 18, 19 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 17;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 35)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 41, 42, 43, 44, 47, 48 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 13;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 36)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelInfo.monsters = new int[] { 41, 42, 43, 44, 47, 48 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 13;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 37)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 30000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 22;
            levelInfo.monsters = new int[] { 1, 8, 9, 10,16, 18 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 16;
            deleteMonsterInfo[0].monsterLevel = 30;
            deleteMonsterInfo[1].monsterId = 18;
            deleteMonsterInfo[1].monsterLevel = 30;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 38)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 10000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 20;
            levelInfo.monsters = new int[] { 2, 10, 16, 18, 32, 38 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 12;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 39)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 23, 40, 41, 47, 43 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 7;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 40)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 10000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 15;
            levelInfo.monsters = new int[] { 2, 10, 16, 18, 32, 38 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 24;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 41)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 45000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1,8 ,9 ,10, 16 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 7;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 42)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 15000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 20;
            levelInfo.monsters = new int[] { 23, 40, 41, 47, 43,44 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 11;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 43)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 25000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1, 20, 23, 17, 18, 19 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 9;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 44)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 30000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelInfo.monsters = new int[] { 25, 27, 29, 34, 36 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 14;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 45)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 25000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 40;
            levelInfo.monsters = new int[] { 25, 27, 29,32, 36,38 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 21;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 46)
        {
            // The description written here is a score-style text, but the mode is elimination. The
            // rewrite after the chain replaces it with text naming pieces 2 and 24, so the visible
            // text comes from the mode, not from this line.
            levelInfo.desc = "40步达到35000分";
            levelInfo.score = 35000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 40;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 2;
            deleteMonsterInfo[0].monsterLevel = 25;
            deleteMonsterInfo[1].monsterId = 24;
            deleteMonsterInfo[1].monsterLevel = 25;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 47)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 35000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 45;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 116;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 1;
            spacialMonsterInfo[1].id = 112;
            spacialMonsterInfo[1].level = 2;
            spacialMonsterInfo[1].positionY = 2;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0],spacialMonsterInfo[1]  };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 48)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 10000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 23;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 49)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 40;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 8;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 50)
        {
            levelInfo.desc = "90秒达到60000分";
            levelInfo.score = 60000;
            levelTypeInfo.isTime = true;
            levelTypeInfo.time = 90;
            levelTypeInfo.step = 0;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 51)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 40000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 50;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 7;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 52)
        {
            levelInfo.desc = "消除指定元素";
            levelInfo.score = 30000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 40;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.DELETEMONSTER;
            deleteMonsterInfo[0].monsterId = 2;
            deleteMonsterInfo[0].monsterLevel = 30;
            deleteMonsterInfo[1].monsterId = 24;
            deleteMonsterInfo[1].monsterLevel = 30;
            levelMode.deleteMonsters = new DeleteMonsterInfo[] { deleteMonsterInfo[0], deleteMonsterInfo[1] };
            skillIds = new int[] { 3, 5, 2, 8 };
            skillPrices = new int[] { 2000, 2000, 3000, 3000 };
        }
        else if (levelInfo.id == 53)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 40000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 65;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 7;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 54)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 30000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 13;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 55)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 20000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 10;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 56)
        {
            levelInfo.desc = "80秒达到65000分";
            levelInfo.score = 65000;
            levelTypeInfo.isTime = true;
            levelTypeInfo.time = 80;
            levelTypeInfo.step = 0;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 5, 2, 1, 8 };
            skillPrices = new int[] { 2000, 3000, 900, 3000 };
        }
        else if (levelInfo.id == 57)
        {
            levelInfo.desc = "清除所有冰块";
            levelInfo.score = 25000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 30;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.CLEAN_ICE;
            levelMode.iceNum = 16;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 3000 };
        }
        else if (levelInfo.id == 58)
        {
            levelInfo.desc = "使物品掉落到底部";
            levelInfo.score = 40000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 35;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.DROP_ITEM;
            spacialMonsterInfo[0].id = 118;
            spacialMonsterInfo[0].level = 2;
            spacialMonsterInfo[0].positionY = 6;
            levelMode.spacialMonsters = new SpacialMonsterInfo[] { spacialMonsterInfo[0] };
            skillIds = new int[] { 1, 4, 3, 8 };
            skillPrices = new int[] { 900, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 59)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 30000;
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25 };
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 15;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == 60)
        {
            levelInfo.desc = "消除所有保护元素";
            levelInfo.score = 15000;
            levelInfo.monsters = new int[] { 1, 2, 23, 24, 25, 26 };
            levelTypeInfo.isTime = false;
            levelTypeInfo.time = 0;
            levelTypeInfo.step = 25;
            levelMode.mode = LevelModelTypeInfo.PROTECT_MONSTER_SAVE;
            levelMode.protectedNum = 19;
            skillIds = new int[] { 5, 7, 3, 8 };
            skillPrices = new int[] { 2000, 1500, 2000, 5000 };
        }
        else if (levelInfo.id == -1)
        {
            // Special level -1 has no target score, uses pieces 50 to 54, and grants skill id 0 in
            // all four slots at 100 each.
            levelInfo.desc = "偶遇藏宝洞，赶快抢金子啦";
            levelInfo.score = 0;
            levelInfo.monsters = new int[] { 50, 51, 52, 53, 54 };
            levelTypeInfo.isTime = true;
            // The time limit depends on a stored flag. A stored 1 gives 88 seconds; any other
            // value, including the 0 that PlayerPrefs returns for a missing key, gives 10 seconds.
            if (PlayerPrefs.GetInt("BuyGoldLevel") == 1)
            {
                levelTypeInfo.time = 88;
            }
            else
            {
                levelTypeInfo.time = 10;
            }
            levelTypeInfo.step = 0;
            levelMode.mode = LevelModelTypeInfo.SCORE;
            skillIds = new int[] { 0, 0, 0, 0 };
            skillPrices = new int[] { 100, 100, 100, 100 };
        }


        // The type info is attached first. The next line reaches levelMode through
        // levelInfo.typeInfo, so swapping the two lines would write the mode into whatever
        // typeInfo held before.
        levelInfo.typeInfo = levelTypeInfo;
        levelInfo.typeInfo.levelMode = levelMode;

        
        
        // basePro ends up equal to the stored gamePro value, since it starts at 1 and is
        // multiplied once. For example, a stored 3 gives 3, and a missing key gives 0 because
        // GetInt defaults to 0.
        levelInfo.basePro = 1;
        int gamePro = PlayerPrefs.GetInt("gamePro");
        levelInfo.basePro = levelInfo.basePro * gamePro;
        // Builds exactly four skill slots, pairing skillIds[j] with skillPrices[j]. Every branch
        // above supplies four of each; a shorter array would throw IndexOutOfRangeException here.
        // For level 1 the slots are skill 5 at 2000, 4 at 1500, 1 at 900 and 8 at 3000.
        SkillInfo[] skillInfos = new SkillInfo[4];
        for (int j = 0; j < 4; j++)
        {
            skillInfos[j] = new SkillInfo();
            skillInfos[j].setSkillId(skillIds[j]);
            skillInfos[j].setSkillPrice(skillPrices[j]);
        }
        levelInfo.openSkills = skillInfos;
        // For drop and elimination modes, the description is replaced with a generated one built
        // from getMonsterName. One target gives the prefix plus its name; two give both names
        // joined by the conjunction. For level 14 that joins the names of items 101 and 102. Other
        // array lengths, and all other modes, keep the branch's text.
        if (levelMode.mode == LevelModelTypeInfo.DROP_ITEM)
        {
            // This reads spacialMonsters directly. Every drop branch above assigns it, so this
            // check relies on that assignment whenever the mode is DROP_ITEM.
            if (levelMode.spacialMonsters.Length == 1)
            {
                levelInfo.desc = "掉落一定数量的" + getMonsterName(levelMode.spacialMonsters[0].id);
            }
            else if (levelMode.spacialMonsters.Length == 2)
            {
                levelInfo.desc = "掉落一定数量的" + getMonsterName(levelMode.spacialMonsters[0].id) + "和" + getMonsterName(levelMode.spacialMonsters[1].id);
            }
        }
        else if (levelMode.mode == LevelModelTypeInfo.DELETEMONSTER)
        {
            // Likewise relies on every elimination branch assigning deleteMonsters before the mode
            // check reaches it.
            if (levelMode.deleteMonsters.Length == 1)
            {
                levelInfo.desc = "消灭一定数量的" + getMonsterName(levelMode.deleteMonsters[0].monsterId);
            }
            else if (levelMode.deleteMonsters.Length == 2)
            {
                levelInfo.desc = "消灭一定数量的" + getMonsterName(levelMode.deleteMonsters[0].monsterId) + "和" + getMonsterName(levelMode.deleteMonsters[1].monsterId);
            }
        }
        // The reward info comes from the virtual getRewardInfo, so an override can change this
        // outcome. With this class's version, score mode is always true and the score set in the
        // branch is kept.
        LevelRewardInfo rewardInfo = getRewardInfo(levelId);
        if (!rewardInfo.isScoreModle())
        {
            // Zeroing the score happens last, after the description rewrite, so a generated
            // description is unaffected by it.
            levelInfo.score = 0;
        }
        // The caller receives a new LevelInfo that shares nothing with earlier calls, because
        // every object and array inside it was created during this call.
        return levelInfo;
    }


    /// <summary>
    /// Maps a piece or item id to its display name for getLevelInfo's generated descriptions. The
    /// names cover ids 1 to 49 for board pieces and 101 to 118 for drop items; ids 43 and 111 map
    /// to the same name.
    /// </summary>
    private string getMonsterName(int monsterId)
    {
        // Any id without a branch keeps this generic fallback name, for example 0, 50 to 54 (the
        // pieces of level -1) and 100. The caller therefore always gets a non-empty string.
        string mName = "怪物";

        // The chain is else-if on distinct ids, so at most one branch assigns a name. A new id
        // needs its own branch, or it falls back to the generic name.
        if (monsterId == 1)
        {
            mName = "六耳猕猴";
        }
        else if (monsterId == 2)
        {
            mName = "三眼鬼魂";
        }
        else if (monsterId == 3)
        {
            mName = "童男";
        }
        else if (monsterId == 4)
        {
            mName = "赛太岁";
        }
        else if (monsterId == 5)
        {
            mName = "山里妖怪";
        }
        else if (monsterId == 6)
        {
            mName = "牛魔王";
        }
        else if (monsterId == 7)
        {
            mName = "海底妖怪";
        }
        else if (monsterId == 8)
        {
            mName = "蛟魔王";
        }
        else if (monsterId == 9)
        {
            mName = "老龙精";
        }
        else if (monsterId == 10)
        {
            mName = "九头驸马";
        }
        else if (monsterId == 11)
        {
            mName = "童女";
        }
        else if (monsterId == 12)
        {
            mName = "鬼魂";
        }
        else if (monsterId == 13)
        {
            mName = "黑无常";
        }
        else if (monsterId == 14)
        {
            mName = "白无常";
        }
        else if (monsterId == 15)
        {
            mName = "阎王";
        }
        else if (monsterId == 16)
        {
            mName = "牛头";
        }
        else if (monsterId == 17)
        {
            mName = "天庭神兵";
        }
        else if (monsterId == 18)
        {
            mName = "太上老君";
        }  
        else if (monsterId == 19)
        {
            mName = "托塔李天王";
        }
        else if (monsterId == 20)
        {
            mName = "佛祖";
        }
        else if (monsterId == 21)
        {
            mName = "白毛老鼠";
        }
        else if (monsterId == 22)
        {
            mName = "大鹏";
        }
        else if (monsterId == 23)
        {
            mName = "符文";
        }
        else if (monsterId == 24)
        {
            mName = "老汉";
        }
        else if (monsterId == 25)
        {
            mName = "村姑";
        }
        else if (monsterId == 26)
        {
            mName = "黄狮精";
        }
        else if (monsterId == 27)
        {
            mName = "熊怪";
        }
        else if (monsterId == 28)
        {
            mName = "黄眉大王";
        }
        else if (monsterId == 29)
        {
            mName = "犀牛精";
        }
        else if (monsterId == 30)
        {
            mName = "猪八戒";
        }
        else if (monsterId == 31)
        {
            mName = "老妇人";
        }
        else if (monsterId == 32)
        {
            mName = "鹿妖";
        }
        else if (monsterId == 33)
        {
            mName = "黄风怪";
        }
        else if (monsterId == 34)
        {
            mName = "铁扇公主";
        }
        else if (monsterId == 35)
        {
            mName = "沙和尚";
        }
        else if (monsterId == 36)
        {
            mName = "虎力大仙";
        }
        else if (monsterId == 37)
        {
            mName = "羊力大仙";
        }
        else if (monsterId == 38)
        {
            mName = "黄袍怪";
        }
        else if (monsterId == 39)
        {
            mName = "狮子精";
        }
        else if (monsterId == 40)
        {
            mName = "蜘蛛精";
        }
        else if (monsterId == 41)
        {
            mName = "马面";
        }
        else if (monsterId == 42)
        {
            mName = "狮驼王";
        }
        else if (monsterId == 43)
        {
            mName = "红孩儿";
        }
        else if (monsterId == 44)
        {
            mName = "鹿力大仙";
        }
        else if (monsterId == 45)
        {
            mName = "罗汉";
        }
        else if (monsterId == 46)
        {
            mName = "白象";
        }
        else if (monsterId == 47)
        {
            mName = "狐妖";
        }
        else if (monsterId == 48)
        {
            mName = "鹏魔王";
        }
        else if (monsterId == 49)
        {
            mName = "玉兔精";
        }
        else if (monsterId == 101)
        {
            // Ids from 101 upward are the drop items placed through spacialMonsters. Levels 7, 8
            // and 14 use 101, and the other drop levels use 102, 104, 105, 106, 108, 112, 113, 116
            // and 118.
            mName = "金箍棒";
        }
        else if (monsterId == 102)
        {
            mName = "蟠桃";
        }
        else if (monsterId == 103)
        {
            mName = "芭蕉扇";
        }
        else if (monsterId == 104)
        {
            mName = "皇冠";
        }
        else if (monsterId == 105)
        {
            mName = "三昧真火";
        }
        else if (monsterId == 106)
        {
            mName = "金币";
        }
        else if (monsterId == 107)
        {
            mName = "金刚镯";
        }
        else if (monsterId == 108)
        {
            mName = "钉耙";
        }
        else if (monsterId == 109)
        {
            mName = "人生果";
        }
        else if (monsterId == 110)
        {
            mName = "西瓜";
        }
        else if (monsterId == 111)
        {
            mName = "红孩儿";
        }
        else if (monsterId == 112)
        {
            mName = "猫眼石";
        }
        else if (monsterId == 113)
        {
            mName = "夜明珠";
        }
        else if (monsterId == 114)
        {
            mName = "玉瓶";
        }
        else if (monsterId == 115)
        {
            mName = "元宵";
        }
        else if (monsterId == 116)
        {
            mName = "蜘蛛";
        }
        else if (monsterId == 117)
        {
            mName = "紫金葫芦";
        }
        else if (monsterId == 118)
        {
            mName = "紫金铃";
        }

        // Returns either the matched name or the fallback; no id causes an exception.
        return mName;
    }

}
