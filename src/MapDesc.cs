/*
 * Holds the fixed text lines shown before a level starts and picks the set for a level number.
 * Each story set is a three-string array: a heading followed by two verse lines. Each pair of
 * consecutive levels shares one story place, split into a _1 array and a _2 array. getLevelDesc is
 * the only logic: a switch maps a level number to one of these arrays and falls back to
 * levelreadydescDefault.
 */
using System;
using UnityEngine;












[Serializable]
public class MapDesc 

{
	/// <summary>
	/// Fallback text for any level without its own entry. It has five lines rather than three, so
	/// code that shows the result must not assume a fixed length.
	/// </summary>
	[NonSerialized]
	public static readonly String[] levelreadydescDefault = 
	{
		"西游降魔",		
		"注意:连续消除可以换来更高的得分",
		"适当的使用道具获得更多的积分",
		"solvira.com", 
		"norroza"			
	};

	/// <summary>
	/// First half of the opening story place, returned for level 1. Each later numbered array keeps
	/// the same heading-then-two-lines layout.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc1_1 =
	{
		"花果山上:",
		"灵根育孕源流出,",
		"心性修持大道生."
	};

	/// <summary>
	/// Second half, returned for level 2. Each _2 array serves the level right after its _1
	/// partner.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc1_2 =
	{
		"花果山下:",
		"悟彻菩提真妙理,",
		"断魔归本合元神."
	};

	/// <summary>
	/// Levels 3 and 4 use levelreadydesc2_1 and levelreadydesc2_2, the second story place.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc2_1 =
	{
		"东海龙宫上:",
		"四海千山皆拱伏,",
		"九幽十类尽除名."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc2_2 =
	{
		"东海龙宫下:",
		"悟空头戴紫金冠,",
		"身披黄金锁子甲."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc3_1 =
	{
		"幽冥府上:",
		"悟空硬闯阎王府,",
		"非要阎王讨说法."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc3_2 =
	{
		"幽冥府下:",
		"悟空怒打幽冥府,",
		"万物轮回始大乱."
	};

	/// <summary>
	/// Serves level 7, the example traced in getLevelDesc, and its partner levelreadydesc4_2 serves
	/// level 8.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc4_1 =
	{
		"天宫上:",
		"官封弼马心何足,",
		"名注齐天意未宁."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc4_2 =
	{
		"天宫下:",
		"乱蟠桃大圣偷丹,",
		"反天宫诸神捉怪."
	};

	/// <summary>
	/// levelreadydesc5_1 and levelreadydesc5_2 serve levels 9 and 10, where (9 + 1) / 2 = 5.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc5_1 =
	{
		"五行山上:",
		"八卦炉中逃大圣,",
		"五行山下定心猿."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc5_2 =
	{
		"五行山下:",
		"唐三藏赴任逢灾,",
		"江流僧复仇报本."
	};

	/// <summary>
	/// Returned for level 11, with levelreadydesc6_2 for level 12.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc6_1 =
	{
		"黑风山上:",
		"观音院僧谋宝贝,",
		"黑风山怪窃袈裟."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc6_2 =
	{
		"黑风山下:",
		"行者大闹黑风山,",
		"观音收伏熊罴怪."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc7_1 =
	{
		"高老庄上:",
		"猪刚鬣欲娶民家女,",
		"高老庄齐心收八戒."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc7_2 =
	{
		"高老庄下:",
		"云栈洞悟空收八戒,",
		"浮屠山玄奘受心经."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc8_1 =
	{
		"流沙河上:",
		"八戒大战流沙河,",
		"悟空积极搬救兵."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc8_2 =
	{
		"流沙河下:",
		"观音神通了如心,",
		"木叉奉法收悟净."
	};

	/// <summary>
	/// Returned for level 17, with levelreadydesc9_2 for level 18.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc9_1 =
	{
		"白虎岭尸骨洞上:",
		"悟空三打白骨精,",
		"肉眼凡胎难辨魔."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc9_2 =
	{
		"白虎岭尸骨洞下:",
		"唐僧怒赶孙悟空,",
		"八戒求回大师兄."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc10_1 =
	{
		"宝象国上:",
		"宝象国公主被抓,",
		"八戒沙僧出援手."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc10_2 =
	{
		"宝象国下:",
		"唐三藏变成白虎精,",
		"孙行者巧救唐三藏."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc11_1 =
	{
		"五庄观上:",
		"万寿山大仙留故友,",
		"五庄观行者窃人参."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc11_2 =
	{
		"五庄观下:",
		"孙悟空三岛求方,",
		"观世音甘泉活树."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc12_1 =
	{
		"平顶山莲花洞上:",
		"平顶山功曹传信,",
		"莲花洞木母逢灾."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc12_2 =
	{
		"平顶山莲花洞下:",
		"外道迷真性,",
		"元神助本心."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc13_1 =
	{
		"乌鸡国上:",
		"皇子问母知邪正,",
		"金木参玄见假真."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc13_2 =
	{
		"乌鸡国下:",
		"一粒金丹天上得,",
		"三年故主世间生."
	};

	/// <summary>
	/// Returned for level 27, with levelreadydesc14_2 for level 28, since (27 + 1) / 2 = 14.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc14_1 =
	{
		"火云洞上:",
		"心猿遭火败,",
		"木母被魔擒."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc14_2 =
	{
		"火云洞下:",
		"大圣殷勤拜南海,",
		"观音慈善缚红孩."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc15_1 =
	{
		"车迟国上:",
		"三清观大圣留名,",
		"车迟国猴王显法."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc15_2 =
	{
		"车迟国下:",
		"外道弄强欺正法,",
		"心猿显圣灭诸邪."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc16_1 =
	{
		"通天河上:",
		"圣僧夜阻通天水,",
		"金木垂慈救小童."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc16_2 =
	{
		"通天河下:",
		"魔弄寒风飘大雪,",
		"僧思拜佛履层冰."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc17_1 =
	{
		"碧波潭上:",
		"三藏有灾沉水宅,",
		"观音救难现鱼篮."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc17_2 =
	{
		"碧波潭下:",
		"情乱性从因爱欲,",
		"神昏心动遇魔头."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc18_1 =
	{
		"金兜山上:",
		"悟空大闹金兜洞,",
		"自上天庭搬救兵."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc18_2 =
	{
		"金兜山下:",
		"如来暗示主人公,",
		"老君下凡助降妖."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc19_1 =
	{
		"假行者上:",
		"真行者落伽山诉苦,",
		"假猴王水帘洞誊文."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc19_2 =
	{
		"假行者下:",
		"二心搅乱大乾坤,",
		"一体难修真寂灭."
	};

	/// <summary>
	/// Returned for level 39, with levelreadydesc20_2 for level 40.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc20_1 =
	{
		"火焰山上:",
		"唐三藏路阻火焰山,",
		"牛魔王罢战赴华筵."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc20_2 =
	{
		"火焰山下:",
		"猪八戒助力败魔王,",
		"孙行者三调芭蕉扇."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc21_1 =
	{
		"小雷音寺上:",
		"妖邪假设小雷音,",
		"四众皆遭大厄难."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc21_2 =
	{
		"小雷音寺下:",
		"诸神遭毒手,",
		"弥勒缚妖魔."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc22_1 =
	{
		"朱紫国上:",
		"朱紫国唐僧论前世,",
		"孙行者施为三折肱."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc22_2 =
	{
		"朱紫国下:",
		"妖魔宝放烟沙火,",
		"悟空计盗紫金铃."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc23_1 =
	{
		"盘丝洞上:",
		"盘丝洞七情迷本,",
		"濯垢泉八戒忘形."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc23_2 =
	{
		"盘丝洞下:",
		"情因旧恨生灾毒,",
		"心主遭魔幸破光."
	};

	/// <summary>
	/// Returned for level 47, with levelreadydesc24_2 for level 48.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc24_1 =
	{
		"黄花观上:",
		"蜘蛛精不敌孙悟空,",
		"逃至黄花观找师兄."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc24_2 =
	{
		"黄花观下:",
		"师徒喝下观主茶,",
		"悟空欲寻毗蓝婆."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc25_1 =
	{
		"狮驼岭上:",
		"三妖占领狮驼岭,",
		"设计抓住唐三藏."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc25_2 =
	{
		"狮驼岭下:",
		"师狮授受同归一,",
		"盗道缠禅静九灵."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc26_1 =
	{
		"无底洞上:",
		"姹女育阳求配偶,",
		"心猿护主识妖邪."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc26_2 =
	{
		"无底洞下:",
		"寻洞擒妖逢老寿,",
		"当朝正主救婴儿."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc27_1 =
	{
		"玉华城上:",
		"禅到玉华施法会,",
		"心猿木母授门人."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc27_2 =
	{
		"玉华城下:",
		"王子学艺兵器被盗,",
		"金木土计闹豹头山."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc28_1 =
	{
		"青龙山上:",
		"三僧大战青龙山,",
		"四星挟捉犀牛怪."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc28_2 =
	{
		"青龙山下:",
		"悟空上天请四木,",
		"一起降伏犀牛精."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc29_1 =
	{
		"天竺京城上:",
		"给孤园问古谈因,",
		"天竺国朝王遇偶."
	};

	[NonSerialized]
	public static readonly String [] levelreadydesc29_2 =
	{
		"天竺京城下:",
		"假合真形擒玉兔,",
		"真阴归正会灵元."
	};

	/// <summary>
	/// Returned for level 59, the last odd level with its own text.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc30_1 =
	{
		"天竺上:",
		"猿熟马驯方脱壳,",
		"功成行满见真如."
	};

	/// <summary>
	/// Last mapped entry, returned for level 60. Level 61 and up get the default set.
	/// </summary>
	[NonSerialized]
	public static readonly String [] levelreadydesc30_2 =
	{
		"天竺下:",
		"九九数完魔灭尽,",
		"三三行满道归根."
	};

	
	/// <summary>
	/// Returns the array itself, not a copy, so every caller gets the same shared instance.
	/// readonly only stops the field from being reassigned, so changing an element would change the
	/// text for every later call.
	/// </summary>
	public static String[] getLevelDesc(int level){
		String []levelDesc;
		// Level n maps to levelreadydesc{(n + 1) / 2}_1 when n is odd and to _2 when n is even.
		// For example, level 7 gives (7 + 1) / 2 = 4 and is odd, so it gets levelreadydesc4_1,
		// while level 8 gets levelreadydesc4_2.
		switch(level){
		case 1:
			// Each case body only assigns and breaks, so no arm falls through into the next.
			levelDesc = levelreadydesc1_1; break;
		case 2:
			levelDesc = levelreadydesc1_2; break;
		case 3:
			levelDesc = levelreadydesc2_1; break;
		case 4:
			levelDesc = levelreadydesc2_2; break;						
		case 5:
			levelDesc = levelreadydesc3_1; break;
		case 6:
			levelDesc = levelreadydesc3_2; break;
		case 7:
			levelDesc = levelreadydesc4_1; break;
		case 8:
			levelDesc = levelreadydesc4_2; break;						
		case 9:
			levelDesc = levelreadydesc5_1; break;
		case 10:
			levelDesc = levelreadydesc5_2; break;
		case 11:
			levelDesc = levelreadydesc6_1; break;
		case 12:
			levelDesc = levelreadydesc6_2; break;						
		case 13:
			levelDesc = levelreadydesc7_1; break;
		case 14:
			levelDesc = levelreadydesc7_2; break;
		case 15:
			levelDesc = levelreadydesc8_1; break;
		case 16:
			levelDesc = levelreadydesc8_2; break;						
		case 17:
			levelDesc = levelreadydesc9_1; break;
		case 18:
			levelDesc = levelreadydesc9_2; break;
		case 19:
			levelDesc = levelreadydesc10_1; break;
		case 20:
			levelDesc = levelreadydesc10_2; break;						
		case 21:
			levelDesc = levelreadydesc11_1; break;
		case 22:
			levelDesc = levelreadydesc11_2; break;
		case 23:
			levelDesc = levelreadydesc12_1; break;
		case 24:
			levelDesc = levelreadydesc12_2; break;						
		case 25:
			levelDesc = levelreadydesc13_1; break;
		case 26:
			levelDesc = levelreadydesc13_2; break;
		case 27:
			levelDesc = levelreadydesc14_1; break;
		case 28:
			levelDesc = levelreadydesc14_2; break;						
		case 29:
			levelDesc = levelreadydesc15_1; break;
		case 30:
			levelDesc = levelreadydesc15_2; break;
		case 31:
			levelDesc = levelreadydesc16_1; break;
		case 32:
			levelDesc = levelreadydesc16_2; break;						
		case 33:
			levelDesc = levelreadydesc17_1; break;
		case 34:
			levelDesc = levelreadydesc17_2; break;
		// Levels 35 and 36 use the eighteenth place, and the same odd/even pattern continues case
		// by case up to 60.
		case 35:
			levelDesc = levelreadydesc18_1; break;
		case 36:
			levelDesc = levelreadydesc18_2; break;
		case 37:
			levelDesc = levelreadydesc19_1; break;
		case 38:
			levelDesc = levelreadydesc19_2; break;
		case 39:
			levelDesc = levelreadydesc20_1; break;
		case 40:
			levelDesc = levelreadydesc20_2; break;
		case 41:
			levelDesc = levelreadydesc21_1; break;
		case 42:
			levelDesc = levelreadydesc21_2; break;						
		case 43:
			levelDesc = levelreadydesc22_1; break;
		case 44:
			levelDesc = levelreadydesc22_2; break;		
		case 45:
			levelDesc = levelreadydesc23_1; break;
		case 46:
			levelDesc = levelreadydesc23_2; break;		
		case 47:
			levelDesc = levelreadydesc24_1; break;
		case 48:
			levelDesc = levelreadydesc24_2; break;
		case 49:
			levelDesc = levelreadydesc25_1; break;
		case 50:
			levelDesc = levelreadydesc25_2; break;		
		case 51:
			levelDesc = levelreadydesc26_1; break;
		case 52:
			levelDesc = levelreadydesc26_2; break;
		case 53:
			levelDesc = levelreadydesc27_1; break;
		case 54:
			levelDesc = levelreadydesc27_2; break;		
		case 55:
			levelDesc = levelreadydesc28_1; break;
		case 56:
			levelDesc = levelreadydesc28_2; break;
		case 57:
			levelDesc = levelreadydesc29_1; break;
		case 58:
			levelDesc = levelreadydesc29_2; break;		
		case 59:
			levelDesc = levelreadydesc30_1; break;
		case 60:
			levelDesc = levelreadydesc30_2; break;		
		// Level 0, negative numbers and anything above 60 land here, so the method never returns
		// null.
		default:
			levelDesc = levelreadydescDefault;
			break;
		} 
		// Exactly one switch arm assigns levelDesc before this return, so the local is always set.
		return levelDesc;		
	}											

}
