using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class JewelGameLogicControl : MonoBehaviour {
	int notifyPosition1;
	int notifyPosition2;
	public MonsterItem[] monsterItems;
	JewelGameBoard  jewelGameBoard;
	public GameObject monsterItemPrefab;
	int notifyTime;
	float waitTime;
	bool isSwap;
	JewelGameLogic jewelGameLogic;
	
	public GuideManager guideManager;
	public LevelManager levelManager;
	private int levelTargetNum;
	public GameObject overPrefab;
	private int len;
	private int notifyStep;
	private int score;
	public GameObject skill0;
	public GameObject skill1;
	public GameObject skill2;
	public GameObject skill3;
	public GameObject skill4;
	public GameObject skill0price;
	public GameObject skill1price;
	public GameObject skill2price;
	public GameObject skill3price;
	public GameObject doubleObj;
	public TweenNumberUtil coinUpdateTween;
	public TweenNumberUtil coinDeleteTween;
	public GameObject newCoinItem;
	LevelInfo levelInfo;
	public GuideFinger guideFinger;
	public GuideLightBox guideLightBox;
	public GameObject guideGameLogicMask;
	bool updateUiByCheckIsWorking;
	bool isDoubleGold;
	int rewardGold;
	
	bool onPayProcess;
	float payTime;
	int payPoint;
	public GameObject guide2Obj;
	public GameObject guide3Obj;
	public GameObject guide7Obj;
	public GameObject guide1Obj;
	int lastSpecialCreateStep;
	
	int guideType;
	int all_target_page1_num;
	public Transform all_target_page1_obj;
	public Transform all_target_page2_obj;
	public Transform all_target_page3_obj;
	
	public GameObject damage;
	public AudioClip myAudioClip;
	
	int guide7_last_skill_num;
	public GameObject showGameInfoObj;
	bool powerShow;
	bool guide7_show;
	
	public void Start () {
		guideManager = ((GuideManager)(gameObject.GetComponent("GuideManager")));
		jewelGameLogic = new JewelGameLogic();
		levelManager = new LevelManager();
		levelInfo = GameData.getLevelInfo(StaticData.selectLevelId);
		skill0.transform.localPosition = new Vector3(skill0.transform.localPosition.x, skill0.transform.localPosition.y + 400, skill0.transform.localPosition.z);
		skill1.transform.localPosition = new Vector3(skill1.transform.localPosition.x, skill1.transform.localPosition.y + 400, skill1.transform.localPosition.z);
		skill2.transform.localPosition = new Vector3(skill2.transform.localPosition.x, skill2.transform.localPosition.y + 400, skill2.transform.localPosition.z);
		skill3.transform.localPosition = new Vector3(skill3.transform.localPosition.x, skill3.transform.localPosition.y + 400, skill3.transform.localPosition.z);
		doubleObj.transform.localPosition = new Vector3(doubleObj.transform.localPosition.x, doubleObj.transform.localPosition.y + 400, doubleObj.transform.localPosition.z);
		skill4.transform.localPosition = new Vector3(skill4.transform.localPosition.x, skill4.transform.localPosition.y + 400, skill4.transform.localPosition.z);
	}
	
	/// <summary>
	/// Builds the board views. While a guide is running, the board is first replaced by the guide's
	/// own jewels so the scripted layout is shown.
	/// </summary>
	IEnumerator createMonsterItem() {
		if(guideManager.isWorking())
			jewelGameLogic.setJewels(guideManager.getJewels());
		for(int i=0;i<jewelGameLogic.getJewelGameBoard().getItemNumbers();i++) {
			int row = JewelGameLogic.getRow(i);
			// Each item's drop is delayed by (7 - row) / 11 s. Row 7 starts at once and row 0
			// waits 7 × 0.0909 ≈ 0.64 s, so the board fills from row 7 upward.
			monsterItems[i] = addNewMonsterItem(i, jewelGameLogic.getJewels()[i], (7-row) * 0.09090909f);
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine(showGameInfoTip());
	}
	
	/// <summary>
	/// Scales the tip in over 0.8 s. A second scale-out starts at 2.5 s and ends at 3.3 s. The 2.9
	/// s wait means the game start is called while the tip is still shrinking.
	/// </summary>
	IEnumerator showGameInfoTip() {
		this.showGameInfoObj = new GameObject();
		this.showGameInfoObj = (GameObject)GameObject.Instantiate(((GameObject)(Resources.Load("prefabs/game_tip"))), new Vector3(0, 0, 0), Quaternion.identity);
		StartCoroutine(sizeChange(showGameInfoObj,new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), 0.8f, 0));
		StartCoroutine(sizeChange(showGameInfoObj, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0), 0.8f, 2.5f));
		yield return new WaitForSeconds(2.9f);
		StartCoroutine(startGameNow());
	}
	
	IEnumerator startGameNow() {
		yield return 1;
	}
	
	/// <summary>
	/// Ends the level. step is the number of moves left; when it is 0, the bonus part is skipped
	/// and the result screen comes next.
	/// </summary>
	IEnumerator endGameService(int step) {
		this.gameState = GameState.EndTime;
		if(step != 0) {
			// Waits until an earlier cascade has stopped updating item views, so the bonus effects
			// don't overlap it.
			while(updateUiByCheckIsWorking) {
				yield return 2;
			}
			GameObject.Instantiate(((GameObject)(Resources.Load("prefabs/SuccessEnd"))), new Vector3(0, 0, 0), Quaternion.identity);
			yield return new WaitForSeconds(1f);
			// Each listed position gets one bullet, and each bullet spends one remaining move. The
			// 0.1 s wait staggers them, then 0.3 s lets the last one land before the views
			// refresh.
			int[] monsterPositions = jewelGameLogic.updateSuperMessageByLeaveStep(step);
			if(monsterPositions != null) {
				for(int i = 0;i < monsterPositions.Length;i++) {
					GameObject bullet = (GameObject)GameObject.Instantiate(((GameObject)(Resources.Load("prefabs/BulletPrefab"))), new Vector3(-2.7f, 3.05f, 0), Quaternion.identity);
					BulletControl bc = (BulletControl)bullet.GetComponent("BulletControl");
					StartCoroutine(bc.move(new Vector3(-2.7f, 3.05f, 0), this.getMonsterItemPosition(monsterPositions[i]), 0.3f, 0));
					levelManager.setStep(levelManager.getStep() - 1);
					yield return new WaitForSeconds(0.1f);
				}
				yield return new WaitForSeconds(0.3f);
				for(int i = 0;i < monsterPositions.Length;i++) {
					this.monsterItems[monsterPositions[i]].updateAllUiInfo();
				}
			}
			// Any moves not spent by bullets are cleared, so the result is computed with no moves
			// left.
			levelManager.setStep(0);
			// Resolves every chain left on the board after the bonus changes. It loops until none
			// remain, with no swapped positions to favour.
			while(jewelGameLogic.getChains(-1, -1, 10) != null) {
				jewelGameLogic.getScoreManager().updateCombs(UnityEngine.Time.timeSinceLevelLoad);
				AllCheckResultInfo allCheckResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(-1, -1, 10));
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
				jewelGameLogic.getScoreManager().updateLastWorkingTime(UnityEngine.Time.timeSinceLevelLoad);
				notifyTime = 0;
			}
		}
		// A target level id of -1 shows the reward screen with rewardGold instead of the normal
		// result flow.
		if(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == -1) {
			RewardResultControl.score = rewardGold;
			GameObject.Instantiate(((GameObject)(Resources.Load("prefabs/RewardResultPre"))), new Vector3(0, 0, 0), Quaternion.identity);
		} else {
			GameData.getResultMsg().setResultInfo(jewelGameLogic.getScoreManager().getScores(), levelManager.isWin(this.levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum()) == 1 ? true : false);
			Vector3 pos = new Vector3(0, 0, 0);
			GameObject.Instantiate(overPrefab, pos, Quaternion.identity);
			// Both outcomes play the same sound and wait 2 s before the board slides away.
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
			// The board and its background slide down off screen. The scene is loaded after the
			// longer 0.8 s slide ends.
			StartCoroutine(moveOnEaseOutBounceStyle1(this.transform, new Vector3(0, -0.3f, 0), new Vector3(0, -10, 0), 0.8f, 0));
			StartCoroutine(moveOnEaseOutBounceStyle1(GameObject.Find("game_control_bg").transform, new Vector3(0, -4.3f, 0), new Vector3(0, -7.3f, 0), 0.3f, 0));
			yield return new WaitForSeconds(0.8f);
			Application.LoadLevel("ResultLoadScene");
		}
	}
	
	/// <summary>
	/// Handles one player swap. isSwap blocks a second swap while one is running, so every exit
	/// after it is set must clear it again.
	/// </summary>
	IEnumerator monsterItemChain(int position1, int position2) {
		// Out-of-range positions are refused before isSwap is touched, so no flag needs clearing.
		if(position1 < 0 || position1 >= monsterItems.Length) {
			SoundManager.getInstance().Play("swap_bad");
			yield break;;
		}
		if(position2 < 0 || position2 >= monsterItems.Length) {
			SoundManager.getInstance().Play("swap_bad");
			yield break;;	
		}
		if(isSwap) yield break;;
		this.isSwap = true;
		// Protected items and items of type TYPE_NONE or below can't be swapped.
		if(monsterItems[position1].getMonster().getProtectedLevel() > 0 || monsterItems[position2].getMonster().getProtectedLevel() > 0) {
			SoundManager.getInstance().Play("swap_bad");
			this.isSwap = false;
			yield break;;
		}
		if(monsterItems[position1].getMonster().getType() <= Monster.TYPE_NONE || monsterItems[position2].getMonster().getType() <= Monster.TYPE_NONE) {
			SoundManager.getInstance().Play("swap_bad");
			this.isSwap = false;
			yield break;;
		}
		// Any swap removes a running special-item hint finger and light box.
		if(showSpcailMonsterStart || showSpcailMonsterBomStart) {
			this.showSpcailMonsterStart = false;
			this.showSpcailMonsterBomStart = false;
			GameObject.Destroy(guideFinger);
			GameObject.Destroy(guideLightBox);
		}
		// While the guide runs, only the move it allows is played. The resulting cascade comes
		// from the guide's prepared check result rather than from the board logic, and the score
		// is set straight to 300.
		if(guideManager.isWorking()) {
			if(guideManager.isAllowMove(position1, position2)) {
				SoundManager.getInstance().Play("swap_request");
				moveMonsterItemBySwap(position1, position2);
				yield return new WaitForSeconds(0.15f);
				levelManager.minusStep();
				notifyTime = 0;
				changeMonsterItem(position1, position2);
				jewelGameLogic.setJewels(guideManager.getJewels());
				UnityEngine.MonoBehaviour.print(("monster8=" + jewelGameLogic.getJewels()[8].getType()));
				UnityEngine.MonoBehaviour.print(("monster9=" + jewelGameLogic.getJewels()[9].getType()));
				UnityEngine.MonoBehaviour.print(("monster10=" + jewelGameLogic.getJewels()[10].getType()));
				UnityEngine.MonoBehaviour.print(("monster17=" + jewelGameLogic.getJewels()[17].getType()));
				AllCheckResultInfo allCheckResultInfo = guideManager.getcheckResultInfo();
				StartCoroutine(updateUiByCheckResultInfo(allCheckResultInfo));
				yield return new WaitForSeconds(0.5f + allCheckResultInfo.maxStep * 0.09090909f);
				jewelGameLogic.getScoreManager().setScore(300);
			}
			this.isSwap = false;
			// Shown once, on level 1 when 5 moves remain. The PlayerPrefs key keeps it from
			// showing again.
			if(levelInfo.getId() == 1 && levelManager.getStep() == 5 && PlayerPrefs.GetInt("AlreadyShowguide2") == 0) {
				PlayerPrefs.SetInt("AlreadyShowguide2", 1);
				skill1GuideStart = true;
				guideType = 1;
				StartCoroutine(showUseSkillGuide("吃俺老孙一棒！金箍棒可以\n消灭地图中十字架位置下的妖怪~"));
			}
		}
		else {
			SoundManager.getInstance().Play("swap_request");
			moveMonsterItemBySwap(position1, position2);
			yield return new WaitForSeconds(0.15f);
			// The swap animation plays first. If the swap isn't valid or makes no change, the
			// items are moved back and no move is spent.
			if(jewelGameLogic.canSwap(position1, position2)) {
				if(jewelGameLogic.changeMonster(position1, position2)) {
					levelManager.minusStep();
					notifyTime = 0;
					changeMonsterItem(position1, position2);
					// Cascade loop. Only the first pass is tied to the swapped positions; after it
					// both are set to -1 so later chains are searched board-wide. Each pass waits
					// 0.5 + maxStep / 11 s, e.g. maxStep 4 → about 0.86 s, so the views finish
					// before the next check.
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
			// Win and out-of-moves checks apply only to levels that aren't timed.
			if(levelInfo.getTypeInfo().isTime == false) {
				levelManager.update();
				int result = levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum());
				if(result == 1) {
					StartCoroutine(this.endWorking(levelManager.getStep()));
				}
				else if(levelManager.isLevelEnded()) {
					// When moves run out, extra moves are offered through a payment. A stored
					// extend chance is used up first and picks a different pay point; otherwise
					// the pay point depends on whether the level id is above 10.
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
	/// Plays bomb effects and hides the exploded items, swaps item views to their new monsters, and
	/// shows the combo effect. waitTime ends up set from the last result's step, (step + 1) / 11 s.
	/// </summary>
	IEnumerator updateUiByCheckResultInfo(AllCheckResultInfo allCheckResultInfo) {
		Vector3 position1 = new Vector3(0, 0, 0);
		Vector3 position2 = new Vector3(0, 0, 0);
		Vector3 position3 = new Vector3(0, 0, 0);
		int j = 0;
		Vector3 createPosition = new Vector3(0, 0, 0);
		GameObject bomAniObj = null;
		LineBombAnimation lba = null;
		bool changeShow = false;
		float tmpWaitTime = 0;
		int tmpNum = 0;
		for(int i = 0;i < allCheckResultInfo.getCheckResultInfos().Count;i++) {
			CheckResultInfo checkResultInfo = (CheckResultInfo)allCheckResultInfo.getCheckResultInfos()[i];
			waitTime = (checkResultInfo.getStep() + 1) * 0.09090909f;
			this.updateUiByCheckIsWorking = true;
			position1 = this.getMonsterItemContainerPosition(checkResultInfo.getPosition1());
			position2 = this.getMonsterItemContainerPosition(checkResultInfo.getPosition2());
			position3 = this.getMonsterItemContainerPosition(checkResultInfo.getPosition3());
			// The temporary object only carries the position; it is then replaced by the
			// instantiated prefab placed there.
			bomAniObj = new GameObject();
			changeShow = false;
			if(checkResultInfo.getMonster().getType() == Monster.TYPE_LINE_BOM) {
				// getBomSwitch picks the direction: the line runs from position2 to position1,
				// otherwise from position1 to position2.
				if(checkResultInfo.getBomSwitch()) {
					tmpNum++;
					SoundManager.getInstance().Play("bom");
					bomAniObj.transform.position = new Vector3(position2.x - 0.05f, position2.y + 2, position2.z);
					bomAniObj = (GameObject)GameObject.Instantiate(((GameObject) (Resources.Load("prefabs/bom1_message1"))), bomAniObj.transform.position, Quaternion.identity);
					Vector3 startPoint = bomAniObj.transform.position;
					bomAniObj.transform.LookAt(new Vector3(position1.x, position1.y + 2, position1.z));
					float degree = Vector3.Angle(startPoint, new Vector3(position1.x, position1.y + 2, position1.z));
					Vector3 eulerAngles = new Vector3(0, 0, degree);
					bomAniObj.transform.rotation = Quaternion.Euler(eulerAngles);
					lba = ((LineBombAnimation)(bomAniObj.GetComponent("LineBombAnimation")));
					lba.speed = 0.1f;
					lba.lineObj.transform.rotation = Quaternion.Euler(new Vector3(((Vector3)bomAniObj.transform.eulerAngles).x, ((Vector3)bomAniObj.transform.eulerAngles).y - 90, ((Vector3)bomAniObj.transform.eulerAngles).z));
					lba.frameCheck = 0;
					StartCoroutine(lba.moveLine(bomAniObj.transform.position, new Vector3(position1.x, position1.y+2, position1.z), lba.speed));
					// Switched line bombs hide their target later and later. The delays are 0.2,
					// 0.3 and then 0.5 s for the first three, because tmpNum grows by one each
					// time and tmpWaitTime adds 0.1 × tmpNum.
					StartCoroutine(changeMonsterShowProcess(getMonsterItemPosition(checkResultInfo.getPosition1()), 0.2f + tmpWaitTime));
					changeShow = true;
					tmpWaitTime = 0.1f * tmpNum + tmpWaitTime;
					jewelGameLogic.getScoreManager().addScore(checkResultInfo.getMonster(), jewelGameLogic.getPower());
				} else {
					SoundManager.getInstance().Play("bom");
					bomAniObj.transform.position = new Vector3(position1.x - 0.05f, position1.y + 2, position1.z);
					bomAniObj = (GameObject)GameObject.Instantiate(((GameObject) (Resources.Load("prefabs/bom1_message1"))), bomAniObj.transform.position, Quaternion.identity);
					Vector3 startPoint = bomAniObj.transform.position;
					bomAniObj.transform.LookAt(new Vector3(position2.x, position2.y + 2, position2.z));
					float degree = Vector3.Angle(startPoint, new Vector3(position2.x, position2.y + 2, position2.z));
					Vector3 eulerAngles = new Vector3(0, 0, degree);
					bomAniObj.transform.rotation = Quaternion.Euler(eulerAngles);
					lba = ((LineBombAnimation)(bomAniObj.GetComponent("LineBombAnimation")));
					lba.lineObj.transform.rotation = Quaternion.Euler(new Vector3(((Vector3)bomAniObj.transform.eulerAngles).x, ((Vector3)bomAniObj.transform.eulerAngles).y - 90, ((Vector3)bomAniObj.transform.eulerAngles).z));
					lba.frameCheck = 0;
					StartCoroutine(lba.moveLine(bomAniObj.transform.position, new Vector3(position2.x, position2.y + 2, position2.z), lba.speed));
					StartCoroutine(changeMonsterShowProcess(getMonsterItemPosition(checkResultInfo.getPosition2()), 0.2f + tmpWaitTime));
					changeShow = true;
					tmpWaitTime = 0.1f * tmpNum + tmpWaitTime;
					jewelGameLogic.getScoreManager().addScore(checkResultInfo.getMonster(), jewelGameLogic.getPower());
				}
			} else if(checkResultInfo.getMonster().getType() == Monster.TYPE_CROSS_BOM) {
				SoundManager.getInstance().Play("bom");
				bomAniObj.transform.position = new Vector3(position1.x, position1.y + 2, position1.z);
				bomAniObj = (GameObject)GameObject.Instantiate(((GameObject) (Resources.Load("prefabs/bom1_message3"))), bomAniObj.transform.position, Quaternion.identity);
				StartCoroutine(changeMonsterShowProcess(getMonsterItemPosition(checkResultInfo.getPosition1()), 0.2f));
				changeShow = true;
				jewelGameLogic.getScoreManager().addScore(checkResultInfo.getMonster(), jewelGameLogic.getPower());
			} else if(checkResultInfo.getMonster().getType() == Monster.TYPE_SQUARE_BOM) {
				SoundManager.getInstance().Play("bom");
				bomAniObj.transform.position = new Vector3(position1.x-0.05f, position1.y + 2, position1.z);
				bomAniObj = (GameObject)GameObject.Instantiate(((GameObject) (Resources.Load("prefabs/bom1_message1"))), bomAniObj.transform.position, Quaternion.identity);
				StartCoroutine(changeMonsterShowProcess(getMonsterItemPosition(checkResultInfo.getPosition1()), 0.2f));
				changeShow = true;
				jewelGameLogic.getScoreManager().addScore(checkResultInfo.getMonster(), jewelGameLogic.getPower());
			} else if (checkResultInfo.getMonster().getType() == Monster.TYPE_UP_BOM) {
				tmpWaitTime = 0.2f + tmpWaitTime;
				tmpNum++;
				SoundManager.getInstance().Play("bom");
				bomAniObj.transform.position = new Vector3(0 - 0.05f, position1.y + 2.4f, position1.z);
				bomAniObj = (GameObject) GameObject.Instantiate (((GameObject)(Resources.Load ("prefabs/bom1_message1"))), bomAniObj.transform.position, Quaternion.identity);
				StartCoroutine(changeMonsterShowProcess(getMonsterItemPosition(checkResultInfo.getPosition1()), 0.2f));
				changeShow = true;
				jewelGameLogic.getScoreManager().addScore(checkResultInfo.getMonster(), jewelGameLogic.getPower());
			}
			
		}
		yield return new WaitForSeconds(0.2f);
		for(j = 0;j < allCheckResultInfo.getCheckResultInfos().Count;j++) {
			CheckResultInfo checkResultInfo = (CheckResultInfo)allCheckResultInfo.getCheckResultInfos()[j];
			// Up-bomb results are left out here and applied only after the combo effect, at the
			// end.
			if(checkResultInfo.getMonster().getType() != Monster.TYPE_UP_BOM) {
				monsterItems[checkResultInfo.getPosition1()].changeMonster(checkResultInfo.getMonster());
				monsterItems[checkResultInfo.getPosition1()].changeToNormalStyle();
				monsterItems[checkResultInfo.getPosition2()].changeMonster(checkResultInfo.getMonster());
				monsterItems[checkResultInfo.getPosition2()].changeToNormalStyle();
				monsterItems[checkResultInfo.getPosition3()].changeMonster(checkResultInfo.getMonster());
				monsterItems[checkResultInfo.getPosition3()].changeToNormalStyle();
			}
		}
		SoundManager.getInstance().Play("clear");
		this.effectMove(allCheckResultInfo);
		yield return new WaitForSeconds(waitTime);
		// A combo effect is shown from the second combo on. It is placed at y = 4 - combs, so
		// combo 2 sits at y 2 and combo 3 at y 1. The y scale is multiplied by height / width to
		// keep the shape on any aspect ratio.
		if(jewelGameLogic.getScoreManager().getCombs() >= 2) {
			GameObject combEffect0 = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/combEffect"), new Vector3(-3.8f, 4-jewelGameLogic.getScoreManager().getCombs(), 0), Quaternion.identity);
			combEffect0.transform.localScale = new Vector3(50f, 50f/Screen.width*Screen.height, 50);
			StartCoroutine(sizeChange(combEffect0, new Vector3(1,1,0), new Vector3(1.5f, 1.5f/Screen.width*Screen.height, 0), 0.3f, 0));
			StartCoroutine(sizeChange(combEffect0, new Vector3(3f, 3f/Screen.width*Screen.height, 0), new Vector3(1.8f, 1.8f/Screen.width*Screen.height, 0), 0.1f, 0.5f));
			// The sound name follows the combo count, e.g. "comb-3".
			SoundManager.getInstance().Play("comb-" + jewelGameLogic.getScoreManager().getCombs());
		}
		yield return new WaitForSeconds(0.2f);
		for(j = 0;j < allCheckResultInfo.getCheckResultInfos().Count;j++) {
			CheckResultInfo checkResultInfo = (CheckResultInfo)allCheckResultInfo.getCheckResultInfos()[j];
			if(checkResultInfo.getMonster().getType() == Monster.TYPE_UP_BOM) {
				monsterItems[checkResultInfo.getPosition1()].changeMonster(checkResultInfo.getMonster());
				monsterItems[checkResultInfo.getPosition1()].changeToNormalStyle();
			}
		}
	}
	
	IEnumerator changeJewelStyleProcess() {
		yield return new WaitForSeconds(waitTime);
		jewelGameLogic.changeJewelByMonster();
		jewelGameLogic.setNeedChangeStyle(false);
	}
	
	public void minusStep() {
		this.levelManager.minusStep();
	}
	
	/// <summary>
	/// Hides the first item whose world x and y exactly equal the given position. The position has
	/// to come from getMonsterItemPosition for the match to hit.
	/// </summary>
	IEnumerator changeMonsterShowProcess(Vector3 position, float time) {
		yield return new WaitForSeconds(time);
		for(int i=0;i<monsterItems.Length;i++){
			if(monsterItems[i].transform.position.x == position.x && monsterItems[i].transform.position.y == position.y) {
				monsterItems[i].hide();	
				break;
			}
		}
	}
	
	/// <summary>
	/// Plays up to three hint moves in a row, each with a finger, using the notify positions the
	/// board logic gives. No move is spent. Each later hint waits for the previous cascade's view
	/// updates so that it reads a settled board.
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
		// After the hints, swapping is allowed again. Untimed levels are checked for a win.
		notifyTime = 0;
		this.isSwap = false;
		if(levelInfo.getTypeInfo().isTime == false) {
			int result = levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum());
			if(result == 1) StartCoroutine(this.endWorking(levelManager.getStep()));
		}
	}
	
}
