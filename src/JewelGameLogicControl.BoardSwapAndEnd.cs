/*
 * Drives the player-facing side of a match-three board: it builds one monster item per board cell,
 * turns a swap into animated chain resolution, plays scripted hint moves, and finishes a level.
 * monsterItemChain refuses a new swap while the shared isSwap flag is set. It then asks
 * jewelGameLogic whether the move counts and loops over getChains and check, handing each result
 * to updateUiByCheckResultInfo and waiting for its animation. A win starts endWorking, and running
 * out of moves starts the pay flow. endGameService spends leftover moves, resolves the remaining
 * chains, stores the result and loads the result scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class JewelGameLogicControl : MonoBehaviour {
	int notifyPosition1;
	int notifyPosition2;
	JewelGameBoard  jewelGameBoard;
	public GameObject monsterItemPrefab;
	float waitTime;
	
	private int levelTargetNum;
	private int len;
	private int notifyStep;
	private int score;
	public GameObject skill0;
	public TweenNumberUtil coinUpdateTween;
	public TweenNumberUtil coinDeleteTween;
	public GameObject newCoinItem;
	public GameObject guideGameLogicMask;
	bool isDoubleGold;
	
	float payTime;
	public GameObject guide2Obj;
	public GameObject guide3Obj;
	public GameObject guide7Obj;
	public GameObject guide1Obj;
	int lastSpecialCreateStep;
	
	int all_target_page1_num;
	public Transform all_target_page1_obj;
	public Transform all_target_page2_obj;
	public Transform all_target_page3_obj;
	
	public GameObject damage;
	public AudioClip myAudioClip;
	
	int guide7_last_skill_num;
	bool powerShow;
	bool guide7_show;
	
	IEnumerator createMonsterItem() {
		// While the guide is running, the board is replaced by the guide's jewels before any item
		// is built, so the items show that fixed layout.
		if(guideManager.isWorking())
			jewelGameLogic.setJewels(guideManager.getJewels());
		for(int i=0;i<jewelGameLogic.getJewelGameBoard().getItemNumbers();i++) {
			int row = JewelGameLogic.getRow(i);
			// The third argument grows as the row number falls: row 7 gets 0, and row 3 gets 4 ×
			// 0.0909… ≈ 0.36.
			monsterItems[i] = addNewMonsterItem(i, jewelGameLogic.getJewels()[i], (7-row) * 0.09090909f);
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine(showGameInfoTip());
	}
	
	/// <summary>
	/// Called when the level is over (endWorking): the moves left (stored as "stepId") become the
	/// bonus, then the result is saved and the result scene follows.
	/// </summary>
	void gameFinishUpdatePlayerInfo(PlayerInfo playerInfo, bool noStepLeft, int score) {
		StartCoroutine(endGameService(noStepLeft ? 0 : PlayerPrefs.GetInt("stepId")));
	}

	/// <summary>
	/// step is the number of moves left, and 0 skips the whole bonus phase. State is set to EndTime
	/// first, before any waiting.
	/// </summary>
	IEnumerator endGameService(int step) {
		this.gameState = GameState.EndTime;
		if(step != 0) {
			// Yielding a plain value waits one frame, so this spins until the running UI update
			// has finished.
			while(updateUiByCheckIsWorking) {
				yield return 2;
			}
			GameObject.Instantiate((GameObject)Resources.Load("prefabs/SuccessEnd"), new Vector3(0, 0, 0), Quaternion.identity);
			yield return new WaitForSeconds(1f);
			// Each returned position gets one bullet, and each bullet takes one move off the
			// counter, 0.1 s apart. A null result skips the bullets but still zeroes the counter
			// below.
			int[] monsterPositions = jewelGameLogic.updateSuperMessageByLeaveStep(step);
			if(monsterPositions != null) {
				for(int i = 0;i < monsterPositions.Length;i++) {
					GameObject bullet = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("prefabs/BulletPrefab"), new Vector3(-2.7f, 3.05f, 0), Quaternion.identity);
					BulletControl bc = (BulletControl)bullet.GetComponent("BulletControl");
					StartCoroutine(bc.move(new Vector3(-2.7f, 3.05f, 0), this.getMonsterItemPosition(monsterPositions[i]), 0.3f, 0));
					levelManager.setStep(levelManager.getStep() - 1);
					yield return new WaitForSeconds(0.1f);
				}
				// Item UIs are refreshed only after the last bullet has had time to travel its 0.3
				// s path.
				yield return new WaitForSeconds(0.3f);
				for(int i = 0;i < monsterPositions.Length;i++) {
					this.monsterItems[monsterPositions[i]].updateAllUiInfo();
				}
			}
			levelManager.setStep(0);
			// getChains is queried again on every pass, so chains created by the previous check
			// are resolved too. The loop ends only when it returns null.
			while(jewelGameLogic.getChains(-1, -1, 10) != null) {
				jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
				AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(-1, -1, 10));
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				// The wait grows with the longest drop in the result, for example maxStep 3 gives
				// about 0.77 s.
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
				jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
				notifyTime = 0;
			}
		}
		// A target level id of -1 takes the reward screen with rewardGold instead of storing a
		// result and changing scene.
		if(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == -1) {
			RewardResultControl.score = rewardGold;
			GameObject.Instantiate((GameObject)Resources.Load("prefabs/RewardResultPre"), new Vector3(0, 0, 0), Quaternion.identity);
		} else {
			// The stored flag is true only when isWin reports WIN for the final scores and
			// counters.
			GameData.getResultMsg().setResultInfo(jewelGameLogic.getScoreManager().getScores(), levelManager.isWin(this.levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum()) == (int)GameOverResult.WIN);
			Vector3 pos = new Vector3(0, 0, 0);
			GameObject.Instantiate(overPrefab, pos, Quaternion.identity);
			if(GameData.getResultMsg().getResultInfo().getResult() == 0) {
				SoundManager.getInstance().Play("success_pass_level");
				yield return new WaitForSeconds(2f);
			} else {
				SoundManager.getInstance().Play("success_pass_level");
				yield return new WaitForSeconds(2f);
			}
			skill0price.SetActive(false);
			skill1price.SetActive(false);
			skill2price.SetActive(false);
			skill3price.SetActive(false);
			doubleObj.SetActive(false);
			skill4.SetActive(false);
			skill3.SetActive(false);
			skill2.SetActive(false);
			skill1.SetActive(false);
			// The board and its background slide off screen, and the scene changes once the longer
			// 0.8 s slide has finished.
			StartCoroutine(moveOnEaseOutBounceStyle1(this.transform, new Vector3(0, -0.3f, 0), new Vector3(0, -10, 0), 0.8f, 0));
			StartCoroutine(moveOnEaseOutBounceStyle1(GameObject.Find("game_control_bg").transform, new Vector3(0, -4.3f, 0), new Vector3(0, -7.3f, 0), 0.3f, 0));
			yield return new WaitForSeconds(0.8f);
			Application.LoadLevel("ResultLoadScene");
		}
	}
	
	IEnumerator monsterItemChain(int position1, int position2) {
		// Out-of-range and non-neighbouring positions are refused before isSwap is touched, so no
		// flag needs clearing.
		if(position1 < 0 || position1 >= monsterItems.Length) {
			SoundManager.getInstance().Play("swap_bad");
			yield break;
		}
		if(position2 < 0 || position2 >= monsterItems.Length || !JewelGameLogic.isAdjacent(position1, position2)) {
			SoundManager.getInstance().Play("swap_bad");
			yield break;	
		}
		// isSwap is set only after the range checks and is cleared on every later exit path. A
		// second call arriving mid-swap just returns.
		if(isSwap) yield break;
		this.isSwap = true;
		// Protected items and items with a type at or below TYPE_NONE cannot be swapped.
		if(monsterItems[position1].getMonster().getProtectedLevel() > 0 || monsterItems[position2].getMonster().getProtectedLevel() > 0) {
			SoundManager.getInstance().Play("swap_bad");
			this.isSwap = false;
			yield break;
		}
		if(monsterItems[position1].getMonster().getType() <= Monster.TYPE_NONE || monsterItems[position2].getMonster().getType() <= Monster.TYPE_NONE) {
			SoundManager.getInstance().Play("swap_bad");
			this.isSwap = false;
			yield break;
		}
		if(showSpcailMonsterStart || showSpcailMonsterBomStart) {
			this.showSpcailMonsterStart = false;
			this.showSpcailMonsterBomStart = false;
			GameObject.Destroy(guideFinger);
			GameObject.Destroy(guideLightBox);
		}
		// In guide mode, a move the guide does not allow is ignored, apart from clearing isSwap.
		// An allowed move uses the guide's board and its prepared check result instead of
		// jewelGameLogic.check.
		if(guideManager.isWorking()) {
			if(guideManager.isAllowMove(position1, position2)) {
				SoundManager.getInstance().Play("swap_request");
				moveMonsterItemBySwap(position1, position2);
				yield return new WaitForSeconds(0.15f);
				levelManager.minusStep();
				notifyTime = 0;
				changeMonsterItem(position1, position2);
				jewelGameLogic.setJewels(guideManager.getJewels());
				print("monster8=" + jewelGameLogic.getJewels()[8].getType());
				print("monster9=" + jewelGameLogic.getJewels()[9].getType());
				print("monster10=" + jewelGameLogic.getJewels()[10].getType());
				print("monster17=" + jewelGameLogic.getJewels()[17].getType());
				AllCheckResultInfo allCheckResultInfo = guideManager.getcheckResultInfo();
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
				jewelGameLogic.getScoreManager().setScore(300);
			}
			this.isSwap = false;
			// Shown once per install, because the flag is kept in PlayerPrefs. It fires on level 1
			// when exactly 5 moves remain.
			if(levelInfo.getId() == 1 && levelManager.getStep() == 5 && PlayerPrefs.GetInt("AlreadyShowguide2") == 0) {
				PlayerPrefs.SetInt("AlreadyShowguide2", 1);
				skill1GuideStart = true;
				guideType = 1;
				StartCoroutine(showUseSkillGuide("吃俺老孙一棒！金箍棒可以\n消灭地图中十字架位置下的妖怪~"));
			}
		}
		else {
			SoundManager.getInstance().Play("swap_request");
			// The swap animates before validation, so an invalid move visibly swaps and then swaps
			// back after 0.15 s.
			moveMonsterItemBySwap(position1, position2);
			yield return new WaitForSeconds(0.15f);
			if(jewelGameLogic.canSwap(position1, position2)) {
				// A move is spent only when changeMonster succeeds. If it fails, the items return
				// to their places and no move is used.
				if(jewelGameLogic.changeMonster(position1, position2)) {
					levelManager.minusStep();
					notifyTime = 0;
					changeMonsterItem(position1, position2);
					while(jewelGameLogic.getChains(position1, position2, -1) != null) {
						jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
						AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
						// Only the first check is given the swapped pair. Later cascade passes
						// pass -1 for both positions.
						position1 = -1;
						position2 = -1;
						StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
						yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
					}
					jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
					notifyTime = 0;
				} else {
					moveMonsterItemBySwapBack(position1, position2);
					yield return new WaitForSeconds(0.15f);
				}
			} else {
				SoundManager.getInstance().Play("swap_request");
				moveMonsterItemBySwapBack(position1, position2);
				yield return new WaitForSeconds(0.15f);
			}
			this.isSwap = false;
			// Win and loss are checked here only on levels that are not timed.
			if(!levelInfo.getTypeInfo().isTime) {
				levelManager.update();
				int result = levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum());
				if(result == (int)GameOverResult.WIN) {
					StartCoroutine(this.endWorking(levelManager.getStep()));
				}
				else if(levelManager.isLevelEnded()) {
					// A stored extend chance is used up before any paid option is offered. Either
					// way, onPayProcess and payPoint 5 are set before the pay request.
					if(PlayerPrefs.GetInt("extendChance") >= 1) {
						PlayerPrefs.SetInt("extendChance", (PlayerPrefs.GetInt("extendChance") - 1));
						this.onPayProcess = true;
						this.payPoint = 5;
						GameData.getPayInstance().pay(16);
					} else {
						this.onPayProcess = true;
						this.payPoint = 5;
						if(levelInfo.getId() > 10) {
							GameData.getPayInstance().pay(21);
						} else {
							GameData.getPayInstance().pay(9);
						}
					}
					
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Public pass-through so other objects can spend a move without holding levelManager.
	/// </summary>
	public void minusStep() {
		this.levelManager.minusStep();
	}
	
	
	/// <summary>
	/// Plays three automatic moves in a row, each taken from jewelGameLogic's current hint pair and
	/// shown with a finger. These moves never reduce the move counter.
	/// </summary>
	IEnumerator checkMonster() {
		int position1 = jewelGameLogic.getNotifyPosition1();
		int position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		yield return new WaitForSeconds(0.15f);
		if(jewelGameLogic.changeMonster(position1, position2)) {
			notifyTime = 0;
			changeMonsterItem(position1, position2);
			while(jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
				AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
			notifyTime = 0;
		}
		// The hint pair is read again only after the UI has settled, because the previous move
		// changed the board.
		while(updateUiByCheckIsWorking) {
			yield return 2;
		}
		position1 = jewelGameLogic.getNotifyPosition1();
		position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		yield return new WaitForSeconds(0.15f);
		if(jewelGameLogic.changeMonster(position1, position2)) {
			notifyTime = 0;
			changeMonsterItem(position1, position2);
			while(jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
				AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
			notifyTime = 0;
		}
		while(updateUiByCheckIsWorking) {
			yield return 2;
		}	
		position1 = jewelGameLogic.getNotifyPosition1();
		position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		yield return new WaitForSeconds(0.15f);
		if(jewelGameLogic.changeMonster(position1, position2)) {
			notifyTime = 0;
			changeMonsterItem(position1, position2);
			while(jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
				AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
			notifyTime = 0;
		}
		notifyTime = 0;
		// After the third move, isSwap is cleared and a win is checked on levels that are not
		// timed. Unlike monsterItemChain, there is no loss or pay branch here.
		this.isSwap = false;
		if(!levelInfo.getTypeInfo().isTime) {
			int result = levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum());
			if(result == (int)GameOverResult.WIN) StartCoroutine(this.endWorking(levelManager.getStep()));
		}
	}
	
}
