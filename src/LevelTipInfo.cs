/*
 * Holds the reward figures shown when a level is first cleared: which level it is, the gold
 * gifted, the gold earned for clearing it, and how much ingot currency is still needed. A static
 * factory fills a fresh instance from fixed values for a few level ids, and callers read the
 * figures back through the paired getters and setters.
 */
using UnityEngine;
/**
	此对象为用户首次通关要展示给用户获得的金币/元宝，如果还差多少元宝通关某一关等信息
	*/
[System.Serializable]
public class  LevelTipInfo  {
	//第几关
	private int  levelId;
	//赠送金币
	private int  presentGold;
	//通关拿到的金币
	private int  getGold;
	//还需元宝
	private int  needMoney;
	
	/// <summary>
	/// Levels 1 and 2 give 1000 gifted gold, 1000 earned gold and 0 needed. Level 3 gives 10000,
	/// 5000 and 10. Any other id returns a new object whose figures all stay at the int default of
	/// 0.
	/// </summary>
	public static LevelTipInfo  getLevelTipInfo (int levelId){
		LevelTipInfo  levelTipInfo = new LevelTipInfo ();
		if (levelId == 1) {
			levelTipInfo.setPresentGold (1000);
			levelTipInfo.setGetGold (1000);
			levelTipInfo.setNeedMoney (0);
		} else if (levelId == 2) {
			levelTipInfo.setPresentGold (1000);
			levelTipInfo.setGetGold (1000);
			levelTipInfo.setNeedMoney (0);
		} else if (levelId == 3) {
			levelTipInfo.setPresentGold (10000);
			levelTipInfo.setGetGold (5000);
			levelTipInfo.setNeedMoney (10);
		}
		return levelTipInfo;
	}
	
	public virtual int  getLevelId (){
		return this.levelId;
	}
	
	public virtual void  setLevelId (int  value){
		this.levelId = value;
	}
	
	public virtual int  getPresentGold (){
		return this.presentGold;
	}
	
	public virtual void  setPresentGold (int  value){
		this.presentGold = value;
	}
	
	public virtual int  getGetGold (){
		return this.getGold;
	}
	
	public virtual void  setGetGold (int  value){
		this.getGold = value;
	}
	
	public virtual int  getNeedMoney (){
		return this.needMoney;
	}
	
	public virtual void  setNeedMoney (int  value){
		this.needMoney = value;
	}
}
