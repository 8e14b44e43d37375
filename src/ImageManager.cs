/*
 * Turns integer ids for monsters, bombs, ice bombs, countdown steps, level titles, skills, roles
 * and levels into sprite resource names. Every method is static and holds no shared state. Each
 * method compares the id against fixed values in order and returns the first match. Ids with no
 * match fall through to a default name, so no method returns null or throws for an unknown id.
 * Only getMonsterDir and getIceBombDir prepend a folder path; the other methods return bare names.
 */
using System;
using UnityEngine;

[Serializable]
public class ImageManager 
{
	/// <summary>
	/// The class has no fields, and every lookup is static, so creating an instance is never needed
	/// to call them.
	/// </summary>
	public ImageManager()
	{
	}
	
	/// <summary>
	/// Builds a path by appending a file name to a fixed folder. Ids 1 to 49 and 101 to 118 map to
	/// monster_&lt;id&gt;, and ids 50 to 54 map to reward_1 to reward_5. Any other id returns
	/// monster_1. For example, 0 and 77 both return monster_1, unless one of them equals a Monster
	/// constant tested first.
	/// </summary>
	public static string getMonsterDir(int id)
	{
		// Every return in this method, including the fallback, uses this folder prefix.
		String dir = "imgs/monster_1/";
		// Monster.TYPE_NONE and Monster.TYPE_ICE are tested before the numeric ids. If either
		// constant equals one of the numbers below, its branch wins and that numbered monster can
		// no longer be reached.
		if (id == Monster.TYPE_NONE)
		{
			return dir + "monster_none_default";
		}
		if (id == Monster.TYPE_ICE)
		{
			return dir + "monster_ice";
		}
		if (id == 1)
		{
			return dir + "monster_1";
		}
		if (id == 2)
		{
			return dir + "monster_2";
		}
		if (id == 3)
		{
			return dir + "monster_3";
		}
		if (id == 4)
		{
			return dir + "monster_4";
		}
		if (id == 5)
		{
			return dir + "monster_5";
		}
		if (id == 6)
		{
			return dir + "monster_6";
		}
		if (id == 7)
		{
			return dir + "monster_7";
		}
		if (id == 8)
		{
			return dir + "monster_8";
		}
		if (id == 9)
		{
			return dir + "monster_9";
		}
		if (id == 10)
		{
			return dir + "monster_10";
		}
		if (id == 11)
		{
			return dir + "monster_11";
		}
		if (id == 12)
		{
			return dir + "monster_12";
		}
		if (id == 13)
		{
			return dir + "monster_13";
		}
		if (id == 14)
		{
			return dir + "monster_14";
		}
		if (id == 15)
		{
			return dir + "monster_15";
		}
		if (id == 16)
		{
			return dir + "monster_16";
		}
		if (id == 17)
		{
			return dir + "monster_17";
		}
		if (id == 18)
		{
			return dir + "monster_18";
		}
		if (id == 19)
		{
			return dir + "monster_19";
		}
		if (id == 20)
		{
			return dir + "monster_20";
		}
		if (id == 21)
		{
			return dir + "monster_21";
		}
		if (id == 22)
		{
			return dir + "monster_22";
		}
		if (id == 23)
		{
			return dir + "monster_23";
		}
		if (id == 24)
		{
			return dir + "monster_24";
		}
		if (id == 25)
		{
			return dir + "monster_25";
		}
		if (id == 26)
		{
			return dir + "monster_26";
		}
		if (id == 27)
		{
			return dir + "monster_27";
		}
		if (id == 28)
		{
			return dir + "monster_28";
		}
		if (id == 29)
		{
			return dir + "monster_29";
		}
		if (id == 30)
		{
			return dir + "monster_30";
		}
		if (id == 31)
		{
			return dir + "monster_31";
		}
		if (id == 32)
		{
			return dir + "monster_32";
		}
		if (id == 33)
		{
			return dir + "monster_33";
		}
		if (id == 34)
		{
			return dir + "monster_34";
		}
		if (id == 35)
		{
			return dir + "monster_35";
		}
		if (id == 36)
		{
			return dir + "monster_36";
		}
		if (id == 37)
		{
			return dir + "monster_37";
		}
		if (id == 38)
		{
			return dir + "monster_38";
		}
		if (id == 39)
		{
			return dir + "monster_39";
		}
		if (id == 40)
		{
			return dir + "monster_40";
		}
		if (id == 41)
		{
			return dir + "monster_41";
		}
		if (id == 42)
		{
			return dir + "monster_42";
		}
		if (id == 43)
		{
			return dir + "monster_43";
		}
		if (id == 44)
		{
			return dir + "monster_44";
		}
		if (id == 45)
		{
			return dir + "monster_45";
		}
		if (id == 46)
		{
			return dir + "monster_46";
		}
		if (id == 47)
		{
			return dir + "monster_47";
		}
		if (id == 48)
		{
			return dir + "monster_48";
		}
		if (id == 49)
		{
			return dir + "monster_49";
		}
		// Reward ids are offset by 49. For example, id 52 returns reward_3.
		if (id == 50)
		{
			return dir + "reward_1";
		}
		if (id == 51)
		{
			return dir + "reward_2";
		}
		if (id == 52)
		{
			return dir + "reward_3";
		}
		if (id == 53)
		{
			return dir + "reward_4";
		}
		if (id == 54)
		{
			return dir + "reward_5";
		}
		// Ids 55 to 100 have no branch and reach the monster_1 fallback.
		if (id == 101)
		{
			return dir + "monster_101";
		}
		if (id == 102)
		{
			return dir + "monster_102";
		}
		if (id == 103)
		{
			return dir + "monster_103";
		}
		if (id == 104)
		{
			return dir + "monster_104";
		}
		if (id == 105)
		{
			return dir + "monster_105";
		}
		if (id == 106)
		{
			return dir + "monster_106";
		}
		if (id == 107)
		{
			return dir + "monster_107";
		}
		if (id == 108)
		{
			return dir + "monster_108";
		}
		if (id == 109)
		{
			return dir + "monster_109";
		}
		if (id == 110)
		{
			return dir + "monster_110";
		}
		if (id == 111)
		{
			return dir + "monster_111";
		}
		if (id == 112)
		{
			return dir + "monster_112";
		}
		if (id == 113)
		{
			return dir + "monster_113";
		}
		if (id == 114)
		{
			return dir + "monster_114";
		}
		if (id == 115)
		{
			return dir + "monster_115";
		}
		if (id == 116)
		{
			return dir + "monster_116";
		}
		if (id == 117)
		{
			return dir + "monster_117";
		}
		if (id == 118)
		{
			return dir + "monster_118";
		}
		// The default for any unmatched id, which makes it the same as id 1.
		return dir + "monster_1";
	}

	/// <summary>
	/// Returns a bare name, with no folder. Ids 0 to 5 map to bomb_2 to bomb_7, so the name number
	/// is id plus 2, and 3 returns bomb_5. Any other id, including 6 and negative ids, returns
	/// bomb_1, so bomb_1 is only reachable as the default.
	/// </summary>
	public static String getBombDir(int id)
	{
		switch (id)
		{
		case 0:
			return "bomb_2";
		case 1:
			return "bomb_3";
		case 2:
			return "bomb_4";
		case 3:
			return "bomb_5";
		case 4:
			return "bomb_6";
		case 5:
			return "bomb_7";
		default:
			return "bomb_1";
		}
	}

	/// <summary>
	/// Returns a full path. Unlike getBombDir, the offset here is one: id 0 returns icebomb_1 and
	/// id 5 returns icebomb_6.
	/// </summary>
	public static String getIceBombDir(int id)
	{
		switch (id)
		{
		// Case 0 shares its label with default. As a result, id 0 and any id outside 1 to 5 (for
		// example 9 or -1) both return icebomb_1.
		case 0:
		default:
			return "imgs/bombeffect/icebomb/icebomb_1";
		case 1:
			return "imgs/bombeffect/icebomb/icebomb_2";
		case 2:
			return "imgs/bombeffect/icebomb/icebomb_3";
		case 3:
			return "imgs/bombeffect/icebomb/icebomb_4";
		case 4:
			return "imgs/bombeffect/icebomb/icebomb_5";
		case 5:
			return "imgs/bombeffect/icebomb/icebomb_6";
		}
	}

	/// <summary>
	/// Levels 1 to 3 return game_countdown_&lt;level&gt;. Any other value, such as 0 or 4, returns
	/// game_countdown_1.
	/// </summary>
	public static String getStepAnimationBgFileDir(int level)
	{
		if (level == 1)
		{
			return "game_countdown_1";
		}
		if (level == 2)
		{
			return "game_countdown_2";
		}
		if (level == 3)
		{
			return "game_countdown_3";
		}
		return "game_countdown_1";
	}

	/// <summary>
	/// Levels 1 to 5 return level_title_&lt;level&gt;. All other values fall back to level_title_1.
	/// </summary>
	public static String getGameLevelTitleFileDir(int level)
	{
		if (level == 1)
		{
			return "level_title_1";
		}
		if (level == 2)
		{
			return "level_title_2";
		}
		if (level == 3)
		{
			return "level_title_3";
		}
		if (level == 4)
		{
			return "level_title_4";
		}
		if (level == 5)
		{
			return "level_title_5";
		}
		return "level_title_1";
	}

	/// <summary>
	/// Skill ids 1 to 5 return skill_&lt;id&gt;. An unknown id, such as 0 or 6, yields skill_1, so
	/// the caller gets the first skill's button image rather than an error.
	/// </summary>
	public static String getSkillGameButtonFileDir(int skillId)
	{
		if (skillId == 1)
		{
			return "skill_1";
		}
		if (skillId == 2)
		{
			return "skill_2";
		}
		if (skillId == 3)
		{
			return "skill_3";
		}
		if (skillId == 4)
		{
			return "skill_4";
		}
		if (skillId == 5)
		{
			return "skill_5";
		}
		return "skill_1";
	}

	/// <summary>
	/// Skill ids 1 to 5 return level_skillid_&lt;id&gt;. Anything else returns level_skillid_1,
	/// which matches the fallback behaviour of getSkillGameButtonFileDir.
	/// </summary>
	public static String getLevelReadySkillFileDir(int skillId)
	{
		if (skillId == 1)
		{
			return "level_skillid_1";
		}
		if (skillId == 2)
		{
			return "level_skillid_2";
		}
		if (skillId == 3)
		{
			return "level_skillid_3";
		}
		if (skillId == 4)
		{
			return "level_skillid_4";
		}
		if (skillId == 5)
		{
			return "level_skillid_5";
		}
		return "level_skillid_1";
	}

	/// <summary>
	/// Role ids 1 to 4 return role_&lt;id&gt;. Any other id returns role_1.
	/// </summary>
	public static String getRoleImg(int roleId)
	{
		if (roleId == 1)
		{
			return "role_1";
		}
		if (roleId == 2)
		{
			return "role_2";
		}
		if (roleId == 3)
		{
			return "role_3";
		}
		if (roleId == 4)
		{
			return "role_4";
		}
		return "role_1";
	}

	/// <summary>
	/// Picks one of four background names, level_plant, level_ocean, level_stone or level_heave,
	/// through an else-if chain and returns it once at the end. Level 1 uses plant, 2 to 3 ocean, 4
	/// to 5 stone and 6 to 7 heave. Most later levels use plant. The exceptions are ocean at 31 to
	/// 32 and stone at 17 to 18, 27 to 28, 39 to 40, 45 to 46, 49, 52 to 53 and 56 to 57.
	/// </summary>
	public static String getLevelBgImg(int levelId)
	{
		// Declared without a value. The final else branch ensures it is definitely assigned on
		// every path before the return.
		String levelBg;
		if (levelId == 1)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 2)
		{
			levelBg = "level_ocean";
		}
		else if (levelId == 3)
		{
			levelBg = "level_ocean";
		}
		else if (levelId == 4)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 5)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 6)
		{
			// Levels 6 and 7 are the only ones that return level_heave.
			levelBg = "level_heave";
		}
		else if (levelId == 7)
		{
			levelBg = "level_heave";
		}
		else if (levelId == 8)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 9)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 10)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 11)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 12)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 13)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 14)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 15)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 16)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 17)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 18)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 19)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 20)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 21)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 22)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 23)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 24)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 25)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 26)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 27)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 28)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 29)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 30)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 31)
		{
			levelBg = "level_ocean";
		}
		else if (levelId == 32)
		{
			levelBg = "level_ocean";
		}
		else if (levelId == 33)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 34)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 35)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 36)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 37)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 38)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 39)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 40)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 41)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 42)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 43)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 44)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 45)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 46)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 47)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 48)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 49)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 50)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 51)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 52)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 53)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 54)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 55)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 56)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 57)
		{
			levelBg = "level_stone";
		}
		else if (levelId == 58)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 59)
		{
			levelBg = "level_plant";
		}
		else if (levelId == 60)
		{
			levelBg = "level_plant";
		}
		else
		{
			// Ids outside 1 to 60, such as 0, -1 or 61, get level_plant, the same name most listed
			// levels use.
			levelBg = "level_plant";
		}
		return levelBg;
	}

	/// <summary>
	/// Pairs consecutive levels onto one name: level n returns level_name_((n + 1) / 2) using
	/// integer division. For example, level 7 gives 8 / 2 = 4, so level_name_4, and level 60 gives
	/// level_name_30. Level -1 has its own reward name, and any other value falls back to
	/// level_name_1.
	/// </summary>
	public static String getLevelNameImg(int levelId)
	{
		String levelNameImg;
		if (levelId == 1)
		{
			levelNameImg = "level_name_1";
		}
		else if (levelId == 2)
		{
			levelNameImg = "level_name_1";
		}
		else if (levelId == 3)
		{
			levelNameImg = "level_name_2";
		}
		else if (levelId == 4)
		{
			levelNameImg = "level_name_2";
		}
		else if (levelId == 5)
		{
			levelNameImg = "level_name_3";
		}
		else if (levelId == 6)
		{
			levelNameImg = "level_name_3";
		}
		else if (levelId == 7)
		{
			levelNameImg = "level_name_4";
		}
		else if (levelId == 8)
		{
			levelNameImg = "level_name_4";
		}
		else if (levelId == 9)
		{
			levelNameImg = "level_name_5";
		}
		else if (levelId == 10)
		{
			levelNameImg = "level_name_5";
		}
		else if (levelId == 11)
		{
			levelNameImg = "level_name_6";
		}
		else if (levelId == 12)
		{
			levelNameImg = "level_name_6";
		}
		else if (levelId == 13)
		{
			levelNameImg = "level_name_7";
		}
		else if (levelId == 14)
		{
			levelNameImg = "level_name_7";
		}
		else if (levelId == 15)
		{
			levelNameImg = "level_name_8";
		}
		else if (levelId == 16)
		{
			levelNameImg = "level_name_8";
		}
		else if (levelId == 17)
		{
			levelNameImg = "level_name_9";
		}
		else if (levelId == 18)
		{
			levelNameImg = "level_name_9";
		}
		else if (levelId == 19)
		{
			levelNameImg = "level_name_10";
		}
		else if (levelId == 20)
		{
			levelNameImg = "level_name_10";
		}
		else if (levelId == 21)
		{
			levelNameImg = "level_name_11";
		}
		else if (levelId == 22)
		{
			levelNameImg = "level_name_11";
		}
		else if (levelId == 23)
		{
			levelNameImg = "level_name_12";
		}
		else if (levelId == 24)
		{
			levelNameImg = "level_name_12";
		}
		else if (levelId == 25)
		{
			levelNameImg = "level_name_13";
		}
		else if (levelId == 26)
		{
			levelNameImg = "level_name_13";
		}
		else if (levelId == 27)
		{
			levelNameImg = "level_name_14";
		}
		else if (levelId == 28)
		{
			levelNameImg = "level_name_14";
		}
		else if (levelId == 29)
		{
			levelNameImg = "level_name_15";
		}
		else if (levelId == 30)
		{
			levelNameImg = "level_name_15";
		}
		else if (levelId == 31)
		{
			levelNameImg = "level_name_16";
		}
		else if (levelId == 32)
		{
			levelNameImg = "level_name_16";
		}
		else if (levelId == 33)
		{
			levelNameImg = "level_name_17";
		}
		else if (levelId == 34)
		{
			levelNameImg = "level_name_17";
		}
		else if (levelId == 35)
		{
			levelNameImg = "level_name_18";
		}
		else if (levelId == 36)
		{
			levelNameImg = "level_name_18";
		}
		else if (levelId == 37)
		{
			levelNameImg = "level_name_19";
		}
		else if (levelId == 38)
		{
			levelNameImg = "level_name_19";
		}
		else if (levelId == 39)
		{
			levelNameImg = "level_name_20";
		}
		else if (levelId == 40)
		{
			levelNameImg = "level_name_20";
		}
		else if (levelId == 41)
		{
			levelNameImg = "level_name_21";
		}
		else if (levelId == 42)
		{
			levelNameImg = "level_name_21";
		}
		else if (levelId == 43)
		{
			levelNameImg = "level_name_22";
		}
		else if (levelId == 44)
		{
			levelNameImg = "level_name_22";
		}
		else if (levelId == 45)
		{
			levelNameImg = "level_name_23";
		}
		else if (levelId == 46)
		{
			levelNameImg = "level_name_23";
		}
		else if (levelId == 47)
		{
			levelNameImg = "level_name_24";
		}
		else if (levelId == 48)
		{
			levelNameImg = "level_name_24";
		}
		else if (levelId == 49)
		{
			levelNameImg = "level_name_25";
		}
		else if (levelId == 50)
		{
			levelNameImg = "level_name_25";
		}
		else if (levelId == 51)
		{
			levelNameImg = "level_name_26";
		}
		else if (levelId == 52)
		{
			levelNameImg = "level_name_26";
		}
		else if (levelId == 53)
		{
			levelNameImg = "level_name_27";
		}
		else if (levelId == 54)
		{
			levelNameImg = "level_name_27";
		}
		else if (levelId == 55)
		{
			levelNameImg = "level_name_28";
		}
		else if (levelId == 56)
		{
			levelNameImg = "level_name_28";
		}
		else if (levelId == 57)
		{
			levelNameImg = "level_name_29";
		}
		else if (levelId == 58)
		{
			levelNameImg = "level_name_29";
		}
		else if (levelId == 59)
		{
			levelNameImg = "level_name_30";
		}
		else if (levelId == 60)
		{
			levelNameImg = "level_name_30";
		}
		else if (levelId == -1)
		{
			// -1 is the only non-positive id with its own branch; 0 and other negatives reach the
			// fallback.
			levelNameImg = "level_name_reward";
		}
		else
		{
			// Unmatched ids, including 0 and anything above 60, share level 1's name image.
			levelNameImg = "level_name_1";
		}
		// The single return at the end depends on every branch above assigning levelNameImg.
		return levelNameImg;
	}
}
