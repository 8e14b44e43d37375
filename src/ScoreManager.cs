/*
 * Tracks the running score, a combo count and the level target. updateCombs takes a time stamp for
 * each clearing round, and addScores then adds a base score that grows with the combo count and is
 * scaled by additionPer.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreManager

{
	[NonSerialized]
	public const float COMB_DELTA_TIME = 1.6f;	//游戏连续消除的时间间隔
	[NonSerialized]
	public const int MAX_COMB = 5;	//最大连击次数


	private int scoreCombs;		//记录得分连击次数
	
	
	private float lastWorkingTime;	//上一次工作时间

	private int scores;		//分数
	
	private int levelSuccessScores;
	
	private float additionPer;	//分数加成比
	

	public ScoreManager ()
	{
		additionPer = 1f;
	}

	/// <summary>
	/// levelSuccessScores is not reset here, so the target survives a restart of the score.
	/// </summary>
	public virtual void  initScoreInfo()
	{
		scoreCombs = 0;	
		lastWorkingTime = 0;	
		scores = 0;
		additionPer = 1f;	
	}

	public virtual String getGameScoreInfo()
	{
		return getScores() + "/" + getLevelSuccessScores();
	}

	public virtual void setLevelSuccessScores(int newScores)
	{
		levelSuccessScores = newScores;	
	}
	public virtual int getLevelSuccessScores()
	{
		return levelSuccessScores;	
	}
	public virtual void setAdditionPerPer(float newAdditionPer)
	{
		additionPer = newAdditionPer;
	}
	
	public virtual int getScores()
	{
		return scores;
	}
	
	/// <summary>
	/// Adds to the total rather than replacing it.
	/// </summary>
	public virtual void setScore(int score)
	{
		scores += score;
	}

	public virtual void  addScores()
	{
		scores += getCurrentRoundBaseScore();
	}

	public virtual void  updateLastWorkingTime(float workingTime)
	{
		lastWorkingTime = workingTime;
	}
	
	public virtual int getCombs()
	{
		return scoreCombs;
	}

	public virtual void  updateCombs(float workingTime)
	{
		// A gap of more than 1.6 s resets the combo to 0; otherwise it grows by one, up to 5.
		// Because lastWorkingTime starts at 0, a first call at time 1.0 already gives a combo of
		// 1.
		if ((workingTime - lastWorkingTime) > COMB_DELTA_TIME)
			scoreCombs = 0;
		else
		{
			scoreCombs++; 
			if (scoreCombs > MAX_COMB)
				scoreCombs = MAX_COMB;
		}
		lastWorkingTime = workingTime;
	}

	/// <summary>
	/// A combo of 3 with additionPer 1.5 gives (100 + 3 × 50) × 1.5 = 375, and the cast drops any
	/// fraction.
	/// </summary>
	public virtual int getCurrentRoundBaseScore()
	{
		//基础积分（100）+（连击、奖励、道具加分系数）*50
		return (int)(getScore(scoreCombs) * (additionPer));
	}

	public static int getScore(int combs)
	{
		//基础积分（100）+（连击、奖励、道具加分系数）*50
		return 100 + combs * 50;
	}

}
