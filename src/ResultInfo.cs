/*
 * Carries the outcome of one level: level id, result code, stars, score, best score, reward gold
 * and a record flag. Every field is public and also has a matching virtual get and set pair, so a
 * value written either way is seen by both. The setters do no range checks.
 */
using UnityEngine;

/*游戏结果信息对象*/
[System.Serializable]
public class ResultInfo : System.Object
{
	public int currentLevel;

	/*游戏结果1,表示赢,2表示输*/
	public int result;
	
	/*玩家得 到的相应结果对应的星星数目*/
	public int star;
	
	/*玩家关卡得分  */
	public int totalScore;
	
	/*玩家获得的最高分数*/
	public int highestScore;

	/*闯关成功后一次性奖励金币数*/
	public int rewardGold;
	
	/*是否打破记录*/
	public bool breakRecode;

	public virtual int getCurrentLevel ()
	{
		return currentLevel;
	}
	public virtual void setCurrentLevel (int currentLevel)
	{
		this.currentLevel = currentLevel;
	}
	/// <summary>
	/// Stays false unless a caller sets it, because a bool field defaults to false.
	/// </summary>
	public virtual bool getBreakRecode ()
	{
		return breakRecode;
	}
	public virtual void setBreakRecode (bool breakRecode)
	{
		this.breakRecode = breakRecode;
	}

	public virtual int getResult ()
	{
		return result;
	}
	public virtual void setResult (int result)
	{
		this.result = result;
	}

	public virtual int getStar ()
	{
		return star;
	}
	public virtual void setStar (int star)
	{
		this.star = star;
	}

	public virtual int getTotalScore ()
	{
		return totalScore;
	}
	public virtual void setTotalScore (int totalScore)
	{
		this.totalScore = totalScore;
	}

	public virtual int getHighestScore ()
	{
		return highestScore;
	}
	public virtual void setHighestScore (int highestScore)
	{
		this.highestScore = highestScore;
	}

	public virtual int getRewardGold ()
	{
		return this.rewardGold;
	}
	public virtual void setRewardGold (int rewardGold)
	{
		this.rewardGold = rewardGold;
	}

	



}
