using UnityEngine;

/// <summary>
/// 关卡提示对象管理器: tells the level which notice to show. When the steps (or seconds) left fall
/// to 5, getNotifyId gives 1 on a step level and 2 on a time level (prefabs/notifyAnimation1/2);
/// when the goal is met but the score is short (LevelManager.isWin gives 2), getNeedMoreScoreNotifyId
/// gives 3 once (prefabs/notifyNeedMoreScores). Otherwise both give 0.
/// </summary>
[System.Serializable]
public class NotifyManager {
	public const int NOTIFY_STEP = 1;
	public const int NOTIFY_TIME = 2;
	public const int NOTIFY_NEED_MORE_SCORE = 3;
	public const int NOTIFY_VALUE = 5;

	private int levelId;
	private bool isStepMode;
	private bool needMoreScoreShown;

	public NotifyManager(int levelId, bool isStepMode) {
		this.levelId = levelId;
		this.isStepMode = isStepMode;
	}

	public virtual int getNotifyId(int timeOrStepValue) {
		if (timeOrStepValue != NOTIFY_VALUE)
			return 0;
		return isStepMode ? NOTIFY_STEP : NOTIFY_TIME;
	}

	public virtual int getNeedMoreScoreNotifyId(int isWinResult) {
		if (isWinResult != 2 || needMoreScoreShown)
			return 0;
		needMoreScoreShown = true;
		return NOTIFY_NEED_MORE_SCORE;
	}
}
