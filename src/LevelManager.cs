/*
 * Tracks a level's move or time limit and grades its outcome. In step mode, update only marks the
 * level ended once steps reach zero. In time mode, updateTimeModel adds each frame's time against
 * the limit given to setTime. setStep, setTime and minusStep raise a change flag that
 * getTimeOrStepChanged reports once and then clears. isWin turns the level mode and collected
 * counts into a result code.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelManager
{
	private bool stepModel;

	private int step;

	private bool levelEnded;

	private float time;

	private float timeCount;

	private int secondsLeft;

	private bool timeOrStepChanged;

	public LevelManager()
	{
		// Starting at 1 keeps step mode from ending the level on its first update, which it would
		// with the default of 0.
		step = 1;
	}

	public virtual bool update()
	{
		if (stepModel)
		{
			if (step <= 0)
			{
				levelEnded = true;
			}
			
			// Step mode never reports an end through the return value; callers see it only via
			// isLevelEnded.
			return false;
		}
		else
		{
			return updateTimeModel();
		}

	}

	public virtual bool getTimeOrStepChanged()
	{
		if (timeOrStepChanged)
		{
			timeOrStepChanged = false;
			return true;
		}
		else
		{
			timeOrStepChanged = false;
			return false;
		}

	}

	public virtual void setstepModel(bool isStep)
	{
		stepModel = isStep;
	}

	public virtual bool isStepModel()
	{
		return stepModel;
	}

	public virtual void setStep(int newStep)
	{
		// Only a decrease raises the flag: going from 5 to 3 flags it, going from 5 to 10 does
		// not.
		if (step != newStep && step > newStep)
		{
			timeOrStepChanged = true;
		}

		step = newStep;
	}

	public virtual void setTime(int newTime)
	{
		if (time != newTime && time > newTime)
		{
			timeOrStepChanged = true;
		}

		time = newTime;
		// Clearing the elapsed time restarts the countdown from the new limit.
		timeCount = 0;
	}

	public virtual bool updateTimeModel()
	{
		timeCount += Time.deltaTime;
		// Remaining seconds is the limit minus whole elapsed seconds, truncated: with time 60 and
		// timeCount 12.7, secondsLeft is 48.
		secondsLeft = (int)(time - (int)timeCount);
		if (secondsLeft <= 0)
		{
			timeCount = 0;
			levelEnded = true;
			return true;
		}
		else
		{
			return false;
		}

	}

	public virtual int getTimeOrStepValue()
	{
		return stepModel ? step : secondsLeft;
	}

	public virtual string getTimeOrStepInfo()
	{
		int value = stepModel ? step : secondsLeft;
		return string.Empty + value;
	}

	public virtual void minusStep()
	{
		--step;
		timeOrStepChanged = true;
	}

	public virtual int getStep()
	{
		return step;
	}

	public virtual int getTime()
	{
		return (int)time;
	}

	public virtual bool isLevelEnded()
	{
		return levelEnded;
	}

	public virtual void setLevelEnded(bool value)
	{
		levelEnded = value;
	}

	/// <summary>
	/// Returns 0 when the mode's goal is unmet, 2 when the goal is met but the score is below
	/// target, and 1 otherwise.
	/// </summary>
	public virtual int isWin(LevelInfo levelInfo, int resultScore, DeleteMonsterInfo[] deleteMonstersResult, SpacialMonsterInfo[] spacialMonstersResult, int protectedNum, int iceNum)
	{
		if (levelInfo.getTypeInfo().levelMode.mode == LevelModelTypeInfo.SCORE)
		{
			if (resultScore < levelInfo.getScore())
			{
				return 0;
			}
			else
			{
				return 1;
			}

		}
		else if (levelInfo.getTypeInfo().levelMode.mode == LevelModelTypeInfo.DELETEMONSTER)
		{
			for (int i = 0; i < deleteMonstersResult.Length; i++)
			{
				if (deleteMonstersResult[i].monsterLevel > 0)
				{
					return 0;
				}
			}

			if (resultScore < levelInfo.getScore())
			{
				return 2;
			}

			return 1;
		}
		else if (levelInfo.getTypeInfo().levelMode.mode == LevelModelTypeInfo.DROP_ITEM)
		{
			for (int i = 0; i < spacialMonstersResult.Length; i++)
			{
				if (spacialMonstersResult[i].level > 0)
				{
					return 0;
				}
			}

			if (resultScore < levelInfo.getScore())
			{
				return 2;
			}

			return 1;
		}
		else if (levelInfo.getTypeInfo().levelMode.mode == LevelModelTypeInfo.PROTECT_MONSTER_SAVE)
		{
			if (protectedNum > 0)
			{
				return 0;
			}

			if (resultScore < levelInfo.getScore())
			{
				return 2;
			}

			return 1;
		}
		else if (levelInfo.getTypeInfo().levelMode.mode == LevelModelTypeInfo.CLEAN_ICE)
		{
			if (iceNum > 0)
			{
				return 0;
			}

			if (resultScore < levelInfo.getScore())
			{
				return 2;
			}

			return 1;
		}

		// A mode matching none of the checks counts as result 1.
		return 1;
	}
}
