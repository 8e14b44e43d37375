/*
 * Keeps player state in PlayerPrefs rather than in fields: getPlayerInfo returns a fresh
 * PlayerInfo on each call, and initPlayer seeds defaults. On the first run, when there is no
 * firstLogin key, it writes starting values, skill counts and pay point flags and sets firstLogin
 * to 1; every later call sets it to 2, which XyGamePay sends as the new or old player flag.
 */
using UnityEngine;

public class XyPlayerMsgImpl : PlayerMsg {
	
	
	public virtual PlayerInfo  getPlayerInfo (){
		return new PlayerInfo();
	}
	
	public virtual void  initPlayer (){
		if (!PlayerPrefs.HasKey("firstLogin"))
		{
			PlayerPrefs.SetInt("firstLogin",1);
			PlayerPrefs.SetInt("playerGold",0);
			PlayerPrefs.SetInt("playerCurrentLevelId",1);			
			// Starts with three empty skill choice slots, all zero.
			MyPrefs.SetIntArray("ChoiceSkills",new int[3]);
			PlayerPrefs.SetInt("gamePro",1);
			PlayerPrefs.SetInt("continuousWinTims",0);			
			PlayerPrefs.SetInt("extendChance",2);
			PlayerPrefs.SetInt("extendTimeChance",2);
			PlayerPrefs.SetInt("ExtendTime",0);
			PlayerPrefs.SetInt("ExtendStep",0);				
			PlayerPrefs.SetInt("payCount",0);			
			PlayerPrefs.SetInt("totalRewardGold",0);
			PlayerPrefs.SetInt("totalGameTimes",0);		
			PlayerPrefs.SetInt("BgVoice",1);
			PlayerPrefs.SetInt("SoundVoice",1);			
			PlayerPrefs.SetInt("PlayerDoubleStep",0);
			PlayerPrefs.SetInt("PlayerDoubleTime",0);
			
			initPlayerSkillsPack();
			initPayPointInfo();
						
		}else{
			PlayerPrefs.SetInt("firstLogin",2);			
		}
	}
	
	private void  initGuideInfo (){
		PlayerPrefs.SetInt("AlreadyShowguide1",0);
		PlayerPrefs.SetInt("AlreadyShowguide2",0);
		PlayerPrefs.SetInt("AlreadyShowguide3",0);
		PlayerPrefs.SetInt("AlreadyShowguide4",0);
		PlayerPrefs.SetInt("AlreadyShowguide5",0);
		PlayerPrefs.SetInt("AlreadyShowguide6",0);
		PlayerPrefs.SetInt("AlreadyShowguide7",0);
		PlayerPrefs.SetInt("AlreadyShowguide8",0);
		PlayerPrefs.SetInt("AlreadyShowguide9",0);
		PlayerPrefs.SetInt("AlreadyShowguide10",0);
		PlayerPrefs.SetInt("AlreadyShowguide11",0);
	}

	
	
	/// <summary>
	/// Skill 1 starts with one charge and the rest with none; XyGamePay adds charges to skill 8
	/// after purchases.
	/// </summary>
	private void  initPlayerSkillsPack (){
		PlayerPrefs.SetInt("playerSkill1",1);
		PlayerPrefs.SetInt("playerSkill2",0);
		PlayerPrefs.SetInt("playerSkill3",0);
		PlayerPrefs.SetInt("playerSkill4",0);
		PlayerPrefs.SetInt("playerSkill5",0);	
		PlayerPrefs.SetInt("playerSkill6",0);	
		PlayerPrefs.SetInt("playerSkill7",0);	
		PlayerPrefs.SetInt("playerSkill8",0);	
	}
	
	/// <summary>
	/// Flags are stored as the strings "1" or "0" for pay points 1 to 16, and setPayPointOpenInfo
	/// can overwrite them later.
	/// </summary>
	private void  initPayPointInfo (){
		PlayerPrefs.SetString("payPoint1","1");
		PlayerPrefs.SetString("payPoint2","1");
		PlayerPrefs.SetString("payPoint3","1");
		PlayerPrefs.SetString("payPoint4","1");
		PlayerPrefs.SetString("payPoint5","1");
		PlayerPrefs.SetString("payPoint6","1");
		PlayerPrefs.SetString("payPoint7","1");
		PlayerPrefs.SetString("payPoint8","1");
		PlayerPrefs.SetString("payPoint9","1");
		PlayerPrefs.SetString("payPoint10","0");
		PlayerPrefs.SetString("payPoint11","0");
		PlayerPrefs.SetString("payPoint12","0");
		PlayerPrefs.SetString("payPoint13","0");
		PlayerPrefs.SetString("payPoint14","1");
		PlayerPrefs.SetString("payPoint15","0");
		PlayerPrefs.SetString("payPoint16","1");
	}
	
	public static void  setPlayerSkillNum (int skillId,int num){
		PlayerPrefs.SetInt("playerSkill"+skillId,num);			
	}
	
	/// <summary>
	/// Returns 0 for a skill id that has no stored key.
	/// </summary>
	public static int getPlayerSkillNum(int skillId){
		return PlayerPrefs.GetInt("playerSkill"+skillId);
	}
}
