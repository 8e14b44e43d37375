/*
 * Gives access to saved player progress and gold under fixed preference keys. The class keeps no
 * fields, so every instance reads and writes the same stored values. Reads go through MyPrefs,
 * while the scalar setters write straight to Unity's PlayerPrefs, so each key name must match on
 * both sides.
 */
using UnityEngine;


[System.Serializable]
public  class PlayerInfo : System.Object
{
	
	/*最新开放的关卡*/
	public virtual int getNewOpenLevelId ()
	{
		return MyPrefs.GetInt ("newOpenLevelId");
	}
	public virtual void  setNewOpenLevelId (int newOpenLevelId)
	{
		PlayerPrefs.SetInt("newOpenLevelId",newOpenLevelId);
		
	}
	
	/*玩家金币*/
	public virtual  int getGold ()
	{
		return MyPrefs.GetInt ("playerGold");
	}
	
	public virtual  void  setGold (int gold)
	{
		
		PlayerPrefs.SetInt("playerGold",gold);
		
		
	}
	
	/*玩家同伴*/
	public virtual int[] getPartners ()
	{
		// Partners are the only value both read and written through MyPrefs, as an int array.
		return MyPrefs.GetIntArray ("playerPartners");
	}
	
	public virtual  void  setPartners (int[] playerPartners)
	{				
		MyPrefs.SetIntArray ("playerPartners", playerPartners);
	}
	

	
	/*当前玩家完成的最新的关卡*/
	public virtual  int getCurrentLevelId ()
	{
		return MyPrefs.GetInt ("playerCurrentLevelId");
	}
	
	public virtual  void  setCurrentLevelId (int playerCurrentLevelId)
	{
	
		PlayerPrefs.SetInt("playerCurrentLevelId",playerCurrentLevelId);
		
	}
	
	/*目标关卡ID*/
	public virtual  int getTargetLevelId ()
	{
		return MyPrefs.GetInt ("playerTargetLevelId");
	}
	
	public virtual  void  setTargetLevelId (int playerTargetLevelId)
	{
		PlayerPrefs.SetInt("playerTargetLevelId",playerTargetLevelId);
		
	}
}
