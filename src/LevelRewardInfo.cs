/*
 * Data holder for a level's reward settings. It has reward amounts for normal, first, fail and
 * base cases, first-time amounts per star count, starBaseScore and the scoreModle flag. Its fields
 * are private and not marked for serialization, so Unity's serializer skips them. Values get in
 * only through the setters.
 */
using UnityEngine;

[System.Serializable]

public class LevelRewardInfo {
	/// <summary>
	/// Each field starts at 0, or false for scoreModle, until its setter is called.
	/// </summary>
	private int levelId;
	private int normalReward;
	private int firstReward;
	private int failReward;
	private int baseReward;
	private bool scoreModle;
	private int starBaseScore;
	private int firstThreeStar;
	private int firstTwoStar;
	private int firstOneStar;
	
	public virtual int getFirstThreeStar (  )  {
		return this.firstThreeStar;
	}
	
	public virtual void  setFirstThreeStar ( int value  )  {
		this.firstThreeStar = value;
	}
	
	public virtual int getFirstTwoStar (  )  {
		return this.firstTwoStar;
	}
	
	public virtual void  setFirstTwoStar ( int value  )  {
		this.firstTwoStar = value;
	}
	
	public virtual int getFirstOneStar (  )  {
		return this.firstOneStar;
	}
	
	public virtual void  setFirstOneStar ( int value  )  {
		this.firstOneStar = value;
	}
	
	public virtual bool  isScoreModle (  )  {
		return this.scoreModle;
	}
	
	public virtual void  setScoreModle ( bool value  )  {
		this.scoreModle = value;
	}
	
	public virtual int getStarBaseScore (  )  {
		return this.starBaseScore;
	}
	
	public virtual void  setStarBaseScore ( int value  )  {
		this.starBaseScore = value;
	}
	
	public virtual int getLevelId (  )  {
		return this.levelId;
	}
	
	public virtual void  setLevelId ( int value  )  {
		this.levelId = value;
	}
	
	public virtual int getNormalReward (  )  {
		return this.normalReward;
	}
	
	public virtual void  setNormalReward ( int value  )  {
		this.normalReward = value;
	}
	
	public virtual int getFirstReward (  )  {
		return this.firstReward;
	}
	
	public virtual void  setFirstReward ( int value  )  {
		this.firstReward = value;
	}
	
	public virtual int getFailReward (  )  {
		return this.failReward;
	}
	
	public virtual void  setFailReward ( int value  )  {
		this.failReward = value;
	}
	
	public virtual int getBaseReward (  )  {
		return this.baseReward;
	}
	
	public virtual void  setBaseReward ( int value  )  {
		this.baseReward = value;
	}
}
