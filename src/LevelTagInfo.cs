/*
 * Serializable tag settings for a level: tagId, bossId, bossLevel, bossPro and rewardPro, each
 * with a getter and setter over a public field.
 */
using UnityEngine;

[System.Serializable]

public class LevelTagInfo {
	public int tagId;
	public int bossId;
	public int bossLevel;
	public float bossPro;
	/// <summary>
	/// rewardPro defaults to 1.0 while bossPro defaults to 0, so a tag that is never set has those
	/// values.
	/// </summary>
	public float rewardPro=1.0f;
	public virtual int getTagId (  )  {
		return this.tagId;
	}
	
	public virtual void  setTagId ( int value  )  {
		this.tagId = value;
	}
	
	public virtual int getBossId (  )  {
		return this.bossId;
	}
	
	public virtual void  setBossId ( int value  )  {
		this.bossId = value;
	}
	
	public virtual int getBossLevel (  )  {
		return this.bossLevel;
	}
	
	public virtual void  setBossLevel ( int value  )  {
		this.bossLevel = value;
	}
	
	public virtual float getBossPro (  )  {
		return this.bossPro;
	}
	
	public virtual void  setBossPro ( float value  )  {
		this.bossPro = value;
	}
	
	public virtual float getRewardPro (  )  {
		return this.rewardPro;
	}
	
	public virtual void  setRewardPro ( float value  )  {
		this.rewardPro = value;
	}
}
