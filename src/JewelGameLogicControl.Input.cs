/*
 * Turns touches and mouse clicks into game actions on a 7x7 jewel board. scanTouch turns a swipe
 * into a swap request between neighbouring cells through monsterItemChain. dealInput raycasts
 * clicks, and ScanForInput routes them to the skill, sound, setting, back, double and pay buttons.
 * World coordinates map to cells through getTouchColPosition and getTouchRowPosition, and back
 * through getMonsterItemPosition; both use a 0.8-unit pitch centred on x 0 and y OFFSETY. The
 * shared touchState field gates both paths: swipes start only while it is UnTouching, and
 * btnAnimate holds it at Touching while a button pulses. swapSkill makes three passes at a hinted
 * swap, replays the resulting chains, then checks for a win on step levels.
 */
using System.Collections;
using UnityEngine;

public partial class JewelGameLogicControl
{
	/// <summary>
	/// 扫描触摸
	/// </summary>
	public virtual void scanTouch()
	{
		// Only the first touch is examined, and its world position is taken from
		// Input.mousePosition rather than from the touch itself.
		if (Input.touchCount > 0) {
			Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			int position;
			// A new touch arms a swipe only when none is in progress; the start point is kept in
			// beginTouchPositionX/Y for the later delta.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (touchState == TouchState.UnTouching) {
					beginTouchPositionX = touchPosition.x;
					beginTouchPositionY = touchPosition.y;
					position = getTouchPosition(beginTouchPositionX, beginTouchPositionY);
					// While any skill guide is showing, board touches are ignored, so the guide's
					// button has to be pressed first.
					if (skill1GuideStart || skill3GuideStart || skill8GuideStart
						|| skill4GuideStart || skill5GuideStart || skill7GuideStart) {
						return;
					}
					// Cells whose monster has a protected level above 1 cannot be dragged.
					// getTouchPosition yields a column and row of 0..6 even for points off the
					// board, which is why this lookup can run before the bounds test below.
					if (monsterItems[position].getMonster().getProtectedLevel() > 1) {
						return;
					}
					
					// The board spans ±2.8 horizontally and ±2.8 around OFFSETY vertically;
					// touches on or beyond that edge never enter Touching.
					if (!(beginTouchPositionX <= -2.8f 
							|| beginTouchPositionX >= 2.8f 
							|| beginTouchPositionY <= -2.8f + OFFSETY 
							|| beginTouchPositionY >= 2.8f + OFFSETY)) {
						touchState = TouchState.Touching;
					}
				}else {
					return;
				}
			} else if (touchState == TouchState.Touching) {
				// The delta is in world units and is recomputed every frame while the state is
				// Touching.
				float changeX = touchPosition.x - beginTouchPositionX;
				float changeY = touchPosition.y - beginTouchPositionY;
				int beginPosition = getTouchPosition(beginTouchPositionX, beginTouchPositionY);
				
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					// A dead zone of 0.1 units keeps small jitters from triggering a swap; the
					// touch stays Touching until it moves further.
					if (Mathf.Abs(changeX) < 0.1f && Mathf.Abs(changeY) < 0.1f)  {
						return;
					}
			
					// The dominant axis picks the neighbour. ±1 steps along a row and ±7 across
					// rows, since row 0 is at the top and a row holds 7 cells, so dragging up
					// (positive y) is -7. Example: start 24 with dx 0.3 and dy -0.5 gives 24+7 =
					// 31.
					if (Mathf.Abs(changeX) >= Mathf.Abs(changeY)) {
						if (changeX > 0) {
							StartCoroutine(monsterItemChain(beginPosition, beginPosition + 1));
						}else {
							StartCoroutine(monsterItemChain(beginPosition, beginPosition - 1));
						}
					} else {
						if (changeY > 0) {
							StartCoroutine(monsterItemChain(beginPosition, beginPosition - 7));
						}else {
							StartCoroutine(monsterItemChain(beginPosition, beginPosition + 7));
						}
					}
					// One swipe yields at most one swap; later Moved frames are ignored until a
					// new Began.
					touchState = TouchState.UnTouching;
					
				} else if (Input.GetTouch(0).phase == TouchPhase.Ended 
						|| Input.GetTouch(0).phase == TouchPhase.Canceled) {
					// Releasing inside the dead zone counts as a tap and only disarms. A release
					// past it still swaps with the same direction rules, even if no Moved frame
					// crossed the threshold.
					if (Mathf.Abs(changeX) < 0.1f && Mathf.Abs(changeY) < 0.1f)  {
						touchState = TouchState.UnTouching;
					} else {
						if (Mathf.Abs(changeX) >= Mathf.Abs(changeY)) {
							if (changeX > 0) {
								StartCoroutine(monsterItemChain(beginPosition, beginPosition + 1));
							}else {
								StartCoroutine(monsterItemChain(beginPosition, beginPosition - 1));
							}
						} else {
							if (changeY > 0) {
								StartCoroutine(monsterItemChain(beginPosition, beginPosition - 7));
							}else {
								StartCoroutine(monsterItemChain(beginPosition, beginPosition + 7));
							}
						}
						touchState = TouchState.UnTouching;
					}
				}
			}
		}	
	}
    /// <summary>
    /// 获取根据屏幕坐标获取整个游戏盘的索引位置
    /// </summary>
    /// <param name="touchX">屏幕坐标x</param>
    /// <param name="touchY">屏幕坐标y</param>
    /// <returns>索引位置</returns>
	public virtual int getTouchPosition(float touchX, float touchY)
	{
		// Composes the board index from the two band lookups; points off the board clamp to the
		// nearest edge column or row.
		int colPosition = getTouchColPosition(touchX);
		int rowPosition = getTouchRowPosition(touchY);
		int position = jewelGameLogic.getPosition(colPosition, rowPosition);
		return position;
	}
	/// <summary>
	/// 获取游戏盘列索引位置
	/// </summary>
	/// <param name="touchX">屏幕坐标x</param>
	/// <returns>列索引位置（0~6）</returns>
	public virtual int getTouchColPosition(float touchX)
	{
		int colPosition;
		// There are seven bands 0.8 wide, with boundaries at ±0.4, ±1.2 and ±2; anything beyond ±2
		// falls into column 0 or 6. Example: x 0.5 is not below 0.4 but is below 1.2, so it gives
		// column 4, whose centre is 0.8.
		if (touchX < -2) {
			colPosition = 0;
		}else if (touchX < -1.2f) {
			colPosition = 1;
		} else if (touchX < -0.4f) {
			colPosition = 2;
		} else if (touchX < 0.4f) {
			colPosition = 3;
		} else if (touchX < 1.2f) {
			colPosition = 4;
		} else if (touchX < 2) {
			colPosition = 5;
		} else {
			colPosition = 6;
		}
		return colPosition;
	}
	/// <summary>
	/// 获取游戏盘行索引位置
	/// </summary>
	/// <returns>行索引位置(0~6)</returns>
	/// <param name="touchY">屏幕坐标y</param>
	public virtual int getTouchRowPosition(float touchY)
	{
		int rowPosition;
		// Rows count downward from the top, so a lower y gives a higher row. The bands match the
		// columns but are shifted by OFFSETY. Example: y = OFFSETY + 2.1 returns row 0.
		if (touchY < (-2 + OFFSETY)) {
			rowPosition = 6;
		} else if (touchY < (-1.2f + OFFSETY)) {
			rowPosition = 5;
		} else if (touchY < (-0.4f + OFFSETY)) {
			rowPosition = 4;
		} else if (touchY < (0.4f + OFFSETY)) {
			rowPosition = 3;
		} else if (touchY < (1.2f + OFFSETY)) {
			rowPosition = 2;
		} else if (touchY < (2 + OFFSETY)) {
			rowPosition = 1;
		} else {
			rowPosition = 0;
		}
		return rowPosition;
	}
	
	/// <summary>
	/// 交换两个游戏中相邻的宝石
	/// </summary>
	public virtual IEnumerator swapSkill()
	{
		// Each pass reads the hinted pair from jewelGameLogic, animates it and waits 0.15 s, the
		// same duration as the move and finger animations.
		int position1 = jewelGameLogic.getNotifyPosition1();
		int position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		//调用移动方法
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		
		yield return new WaitForSeconds(0.15f);
	
		// The monsterItems entries are swapped to match the animation only when changeMonster
		// accepts the pair.
		if (jewelGameLogic.changeMonster(position1, position2)) {
			//重置移动状态
			notifyTime = 0;
			//调用交换物体
			changeMonsterItem(position1, position2);
			// Cascades repeat while getChains still finds a chain, and from the second round on
			// both positions are -1. Each round waits 0.5 s plus 1/11 s per maxStep before testing
			// again; for example, maxStep 11 waits 1.5 s.
			while (jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(Time.timeSinceLevelLoad);
				//调用UI更新
				AllCheckResultInfo checkResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(checkResultInfo));
				yield return new WaitForSeconds(0.5f + checkResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(Time.timeSinceLevelLoad);

			// notifyTime is cleared after each accepted pass, not only at the end, so a swap()
			// call can start another sequence while the later passes run.
			notifyTime = 0;
		}
		// Waits until no UI update is flagged as working before the next pass reads a new hint.
		while(updateUiByCheckIsWorking) {
			yield return 0;
		}
		//二次检测
		position1 = jewelGameLogic.getNotifyPosition1();
		position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		//调用移动方法
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		
		yield return new WaitForSeconds(0.15f);
		
		if (jewelGameLogic.changeMonster(position1, position2)) {
			//重置移动状态
			notifyTime = 0;
			//调用交换物体
			changeMonsterItem(position1, position2);
			while (jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(Time.timeSinceLevelLoad);
				//调用UI更新
				AllCheckResultInfo checkResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(checkResultInfo));
				yield return new WaitForSeconds(0.5f + checkResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(Time.timeSinceLevelLoad);
			
			notifyTime = 0;
		}
		while(updateUiByCheckIsWorking) {
			yield return 0;
		}
		
		//三次检测
		position1 = jewelGameLogic.getNotifyPosition1();
		position2 = jewelGameLogic.getNotifyPosition2();
		SoundManager.getInstance().Play("swap_request");
		//调用移动方法
		moveMonsterItemBySwap(position1, position2);
		addFinger(position1, position2);
		
		yield return new WaitForSeconds(0.15f);
		
		if (jewelGameLogic.changeMonster(position1, position2)) {
			//重置移动状态
			notifyTime = 0;
			//调用交换物体
			changeMonsterItem(position1, position2);
			while (jewelGameLogic.getChains(position1, position2, -1) != null) {
				jewelGameLogic.getScoreManager().updateCombs(Time.timeSinceLevelLoad);
				//调用UI更新
				AllCheckResultInfo checkResultInfo = jewelGameLogic.check(jewelGameLogic.getChains(position1, position2, -1));
				position1 = -1;
				position2 = -1;
				StartCoroutine(updateUiByCheckResultInfo(checkResultInfo));
				yield return new WaitForSeconds(0.5f + checkResultInfo.maxStep * 0.09090909f);
			}
			jewelGameLogic.getScoreManager().updateLastWorkingTime(Time.timeSinceLevelLoad);
			
			notifyTime = 0;
		}
		
		notifyTime = 0;
		// isSwap is cleared only here, after all three passes.
		isSwap = false;
		// Only step-limited levels are tested for a win here; a win starts endWorking with the
		// current step count.
		if (!levelInfo.getTypeInfo().isTime) {
			int winResult = levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(),
					jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(),
					jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum());
			if (winResult == (int)GameOverResult.WIN) {
				StartCoroutine(endWorking(levelManager.getStep()));
			} 
		}
	}
	public virtual IEnumerator swap(int position1, int position2)
	{
		//无移动进程，交换
		if (notifyTime == 0) {
			// A notifyTime of 0 means no swap sequence is running, and the level time is stored as
			// a non-zero marker. Any other call just yields once and changes nothing, because both
			// remaining branches do the same.
			notifyTime = Time.timeSinceLevelLoad;
			isSwap = true;
			StartCoroutine(swapSkill());
		} else if (notifyTime != 0 && 
				(jewelGameLogic.getNotifyPosition1() != position1 
					|| jewelGameLogic.getNotifyPosition2() != position2) 
				&& !isSwap){
			yield return 0;
		} else {
			yield return 0;
		}
	}

	/// <summary>
	/// 打开支付提示
	/// </summary>
	/// <param name="tipName">提示名称</param>
	private void openPayTip(string tipName)
	{
		// Spawns the pay tip prefab at the origin; both the GameObject name and TipControl.tipName
		// carry tipName.
		GameObject tip = (GameObject)Instantiate(Resources.Load("prefabs/TipPrefab", typeof(GameObject)), 
				new Vector3(0, 0, 0), Quaternion.identity);
		tip.name = tipName;
		TipControl tipControl = (TipControl)tip.GetComponent("TipControl");
		tipControl.tipName = tipName;
	}
	public virtual IEnumerator updateUiByCheckResultInfo(AllCheckResultInfo allCheckResultInfo)
	{
		// 消除、下落、补充的界面更新由 UpdateUiGenerator 执行
		return new UpdateUiGenerator(allCheckResultInfo, this).GetEnumerator();
	}
	/// <summary>
	/// 用移动方法交换游戏盘上两个宝石
	/// </summary>
	/// <param name="position1">位置索引1.</param>
	/// <param name="position2">位置索引2.</param>
	public virtual void moveMonsterItemBySwap(int position1, int position2)
	{
		// Must run before changeMonsterItem, because it indexes monsterItems by the current slots.
		// The item at position1 slides to position2's cell and the other slides back, both over
		// 0.15 s with no delay.
		StartCoroutine(monsterItems[position1].move(getMonsterItemPosition(position1), 
			getMonsterItemPosition(position2), 0.15f, 0));
		
		StartCoroutine(monsterItems[position2].move(getMonsterItemPosition(position2), 
			getMonsterItemPosition(position1), 0.15f, 0));
	}

	public virtual void moveMonsterItemBySwapBack(int position1, int position2)
	{
		// Moves each item from the other's cell back to its own slot, undoing
		// moveMonsterItemBySwap for a pair whose array entries were not exchanged.
		StartCoroutine(monsterItems[position1].move(getMonsterItemPosition(position2), 
			getMonsterItemPosition(position1), 0.15f, 0));
		StartCoroutine(monsterItems[position2].move(getMonsterItemPosition(position1), 
			getMonsterItemPosition(position2), 0.15f, 0));
	}

	/// <summary>
	/// 交换指定位置的宝石
	/// </summary>
	/// <param name="position1">位置索引1.</param>
	/// <param name="position2">位置索引2.</param>
	public virtual void changeMonsterItem(int position1, int position2)
	{
		// Only the array references are exchanged; the objects on screen are placed by the move
		// coroutines.
		MonsterItem temp = monsterItems[position1];
		monsterItems[position1] = monsterItems[position2];
		monsterItems[position2] = temp;
	}

	public virtual void addFinger(int position1, int position2)
	{
		// The finger sits 0.7 units below the cells and slides from the first cell to the second
		// over 0.15 s, in step with the swap.
		Vector3 tmp1 = getMonsterItemPosition(position1);
		Vector3 tmp2 = getMonsterItemPosition(position2);
		GameObject fingerObj = (GameObject)Instantiate(Resources.Load("prefabs/finger", typeof(GameObject)), 
				new Vector3(tmp1.x, tmp1.y - 0.7f, 0), Quaternion.identity);
		FingerAnimation fingerScript = (FingerAnimation)fingerObj.GetComponent("FingerAnimation");
		StartCoroutine(fingerScript.move(new Vector3(tmp1.x, tmp1.y - 0.7f, 0), 
				new Vector3(tmp2.x, tmp2.y - 0.7f, 0), 0.15f));
	}

	public virtual void addNewBullet(int position)
	{
		// The bullet is created at y 6.58 above the cell. Its move runs over 1 s from the cell
		// position to a random point with x from -3.0 to -1.1 and y from 3.0 to 3.7, since integer
		// Random.Range excludes its upper bound.
		Vector3 newPosition = getMonsterItemPosition(position);
		GameObject bullet = (GameObject)Instantiate(Resources.Load("prefabs/BulletPrefab", typeof(GameObject)), 
				new Vector3(newPosition.x, 6.58f, 0), Quaternion.identity);
		BulletControl script = (BulletControl)bullet.GetComponent("BulletControl");
		StartCoroutine(script.move(newPosition, new Vector3(-2 + Random.Range(-10, 10) * 0.1f, 3.3f 
				+ Random.Range(-3, 5) * 0.1f, 0), 1, 0));
	}
	public virtual MonsterItem addNewMonsterItem(int position, Monster monster, float delay)
	{
		Vector3 newPosition = getMonsterItemPosition(position);
		// Spawns at y 2.95 over the target column and bounces down over 0.6 s after delay. The
		// instance is held in the shared item field, which each call overwrites, and is parented
		// under the object found by the name "board".
		item = (GameObject)Instantiate(Resources.Load("prefabs/MonsterItemPrefab", typeof(GameObject)), 
				new Vector3(newPosition.x, 2.95f, 0), Quaternion.identity);
		MonsterItem monsterScript = (MonsterItem)item.GetComponent("MonsterItem");
		monsterScript.initMonsterItem(monster);
		StartCoroutine(monsterScript.moveOnEaseOutBounce(new Vector3(newPosition.x, 2.95f, 0), newPosition, 0.6f, delay));
		item.transform.parent = GameObject.Find("board").transform;
		return monsterScript;
	}

	public virtual Vector3 getMonsterItemPosition(int position)
	{
		// This is the inverse of the touch lookup: cell centres lie 0.8 apart, from (-2.4,
		// 2.4+OFFSETY) at column 0, row 0 to (2.4, -2.4+OFFSETY) at column 6, row 6.
		int col = JewelGameLogic.getCol(position);
		int row = JewelGameLogic.getRow(position);
		return new Vector3(-2.4f + col * 0.8f, 2.4f + OFFSETY - row * 0.8f, 0);
	}

	public virtual Vector3 getMonsterPosition(int position)
	{
		// Gives the same centre as getMonsterItemPosition, lowered by 0.3.
		int col = JewelGameLogic.getCol(position);
		int row = JewelGameLogic.getRow(position);
		return new Vector3(-2.4f + col * 0.8f, 2.4f + OFFSETY - row * 0.8f - 0.3f, 0);
	}

	private void dealInput()
	{
		// On Android the back key leaves the level. A current win is recorded first, and quit info
		// is set from the target level. The raycast mask is then narrowed to the CLOUD layer, so
		// later clicks reach only that layer while the cloud closes toward MapScene.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(),
						jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(),
						jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum())
						== (int)GameOverResult.WIN) {
					GameData.getResultMsg().setResultInfo(jewelGameLogic.getScoreManager().getScores(), true);
				}
				XyGamePay.setQuitInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
				mask = (LayerMask)(1 << LayerMask.NameToLayer("CLOUD"));
				cloudScript.closeCloud("MapScene");
			}
		}
		// During guide time no clicks are processed, although the back key above still works.
		if (gameGuideTime) return;
		Vector3 vector3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		vector3.z = 0;
		// A zero-direction raycast of length 0.1 acts as a point query at the click, filtered by
		// mask.
		RaycastHit2D hit = Physics2D.Raycast(vector3, new Vector2(0f, 0f), 0.1f, (int)mask);
		// Buttons respond only while UnTouching, so a press is ignored during a swipe or during
		// another button's pulse; the bool that ScanForInput returns is not used here.
		if (touchState == TouchState.UnTouching) {
			ScanForInput(hit);
		}
	}

	private bool ScanForInput (RaycastHit2D hit)
	{
		// Only a left-button press that lands on a collider is handled.
		if (Input.GetMouseButtonDown(0) && hit.collider != null) {
			print("input");
			// Each active skill guide swallows clicks on anything but its own button. Pressing
			// that button ends the guide and falls through to the normal dispatch below.
			if (skill1GuideStart) {
				if (hit.transform.name != "skill_ongame_1") {
					return false;
				} else {
					skill1GuideStart = false;
					cancelGuideTip();
				}
			}
			if (skill3GuideStart) {
				if (hit.transform.name != "skill_ongame_3") {
					return false;
				}else {
					skill3GuideStart = false;
					cancelGuideTip();
				}
			}
			if (skill8GuideStart) {
				if (hit.transform.name != "skill_ongame_8") {
					return false;
				} else {
					skill8GuideStart = false;
					cancelGuideTip();
				}
			}
			// Guided skills 4, 5 and 7 grant one charge when the player has none, and deduct the
			// price from gold only if it is affordable. They read open-skill slots 3, 1 and 2
			// respectively.
			if (skill4GuideStart) {
				if (hit.transform.name != "skill_ongame_4") {
					return false;
				} else {
					skill4GuideStart = false;
					if (XyPlayerMsgImpl.getPlayerSkillNum(4) == 0) {
						if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= levelInfo.getOpenSkills()[3].getSkillPrice()) {
							GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - levelInfo.getOpenSkills()[3].getSkillPrice());
						}
						XyPlayerMsgImpl.setPlayerSkillNum(4, 1);
					}
					cancelGuideTip();
				}
			}
			if (skill5GuideStart) {
				if (hit.transform.name != "skill_ongame_5") {
					return false;
				} else {
					skill5GuideStart = false;
					if (XyPlayerMsgImpl.getPlayerSkillNum(5) == 0) {
						if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= levelInfo.getOpenSkills()[1].getSkillPrice()) {
							GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - levelInfo.getOpenSkills()[1].getSkillPrice());
						}
						XyPlayerMsgImpl.setPlayerSkillNum(5, 1);
					}
					cancelGuideTip();
					// Finishing guide 5 enables guide 7, and finishing guide 7 enables guide 4.
					canGuideSkill7 = true;
				}
			}
			if (skill7GuideStart) {
				if (hit.transform.name != "skill_ongame_7") {
					return false;
				} else {
					skill7GuideStart = false;
					if (XyPlayerMsgImpl.getPlayerSkillNum(7) == 0) {
						if (GameData.getPlayerMsg().getPlayerInfo().getGold() >= levelInfo.getOpenSkills()[2].getSkillPrice()) {
							GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - levelInfo.getOpenSkills()[2].getSkillPrice());
						}
						XyPlayerMsgImpl.setPlayerSkillNum(7, 1);
					}
					cancelGuideTip();
					canGuideSkill4 = true;
				}
			}
			// The click sound follows the SoundVoice preference written by soundVoicePresses.
			if (PlayerPrefs.GetInt("SoundVoice") == 1) {
				SoundManager.getInstance().Play("pop");
			}
			
			// Dispatch goes by GameObject name, and the first match starts its handler and returns
			// true.
			if (hit.transform.name == "game_back") {
				StartCoroutine(backPressed(hit.transform));
				return true;
			}
			if (hit.transform.name == "skill_ongame_1") {
				Debug.Log("skill 1");
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_1", 1));
				return true;
			}
			if (hit.transform.name == "skill_ongame_2") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_2", 2));
				return true;
			}
			if (hit.transform.name == "skill_ongame_3") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_3", 3));
				return true;
			}
			if (hit.transform.name == "skill_ongame_4") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_4", 4));
				return true;
			}
			if (hit.transform.name == "skill_ongame_5") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_5", 5));
				return true;
			}
			if (hit.transform.name == "skill_ongame_6") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_6", 6));
				return true;
			}
			if (hit.transform.name == "skill_ongame_7") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_7", 7));
				return true;
			}
			if (hit.transform.name == "skill_ongame_8") {
				StartCoroutine(skillPressed(hit.transform, "skill_ongame_8", 8));
				return true;
			}
			if (hit.transform.name == "bgVoice") {
				StartCoroutine(bgVoicePresses(hit.transform));
				return true;
			}
			if (hit.transform.name == "soundVoice") {
				StartCoroutine(soundVoicePresses(hit.transform));
				return true;
			}
			if (hit.transform.name == "game_setting") {
				StartCoroutine(settingPressed(hit.transform));
				return true;
			}
			if (hit.transform.name == "game_double") {
				StartCoroutine(doubleBtnPressed(hit.transform));
				return true;
			}
			if (hit.transform.name == "gold_pay") {
				// The gold button starts payment directly; payPoint records which purchase is
				// pending while onPayProcess is set.
				onPayProcess = true;
				payPoint = 1;
				GameData.getPayInstance().pay(5);
				return true;
			}
		}
		return false;
	}

	private IEnumerator doubleBtnPressed(Transform button)
	{
		StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
		// The 0.3 s wait outlasts the 0.2 s pulse, so the action runs after the button has
		// settled.
		yield return new WaitForSeconds(0.3f);
		// Step levels spend a stored PlayerDoubleStep charge to double the current step count, so
		// 12 becomes 24. Time levels do the same with PlayerDoubleTime and the time value.
		// int.Parse expects getTimeOrStepInfo to hold an integer string.
		if (!levelInfo.getTypeInfo().isTime) {
			if (PlayerPrefs.GetInt("PlayerDoubleStep") > 0) {
				PlayerPrefs.SetInt("PlayerDoubleStep", PlayerPrefs.GetInt("PlayerDoubleStep") - 1);
				doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleStep"));
				levelManager.setStep(int.Parse(levelManager.getTimeOrStepInfo()) * 2);
			} else {
				// With no charge left a purchase starts, and the product number depends on whether
				// the level id is above 10.
				onPayProcess = true;
				payPoint = 3;
				if (levelInfo.getId() > 10) {
					GameData.getPayInstance().pay(22);
				} else {
					GameData.getPayInstance().pay(6);
				}
			}
		} else {
			if (PlayerPrefs.GetInt("PlayerDoubleTime") > 0) {
				PlayerPrefs.SetInt("PlayerDoubleTime", PlayerPrefs.GetInt("PlayerDoubleTime") - 1);
				doubleScript.initNum(PlayerPrefs.GetInt("PlayerDoubleTime"));
				levelManager.setTime(int.Parse(levelManager.getTimeOrStepInfo()) * 2);
			} else {
				onPayProcess = true;
				payPoint = 4;
				// The current time value is kept in bufferTime while the time purchase is pending.
				bufferTime = int.Parse(levelManager.getTimeOrStepInfo());
				if (levelInfo.getId() > 10) {
					GameData.getPayInstance().pay(23);
				} else {
					GameData.getPayInstance().pay(7);
				}
			}
		}
	}

	private IEnumerator settingPressed(Transform button)
	{
		StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		// A true setChoiceOpen means the three options are hidden; each press flips both the
		// objects and the flag.
		if (setChoiceOpen) {
			bgVoice.SetActive(true);
			soundVoice.SetActive(true);
			gameBack.SetActive(true);
			setChoiceOpen = false;
		} else {
			bgVoice.SetActive(false);
			soundVoice.SetActive(false);
			gameBack.SetActive(false);
			setChoiceOpen = true;
		}
	}

	private IEnumerator soundVoicePresses(Transform button)
	{
		StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		// The current sprite name serves as the on/off state, and switching off also calls Clean
		// on SoundManager.
		if (((SpriteRenderer)soundVoice.GetComponent(typeof(SpriteRenderer))).sprite.name == "voice_on_sound") {
			((SpriteRenderer)soundVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_off_sound", typeof(Sprite));
			PlayerPrefs.SetInt("SoundVoice", 0);
			SoundManager.getInstance().setAllowPlay(false);
			SoundManager.getInstance().Clean();
		} else {
			((SpriteRenderer)soundVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_on_sound", typeof(Sprite));
			PlayerPrefs.SetInt("SoundVoice", 1);
			SoundManager.getInstance().setAllowPlay(true);
		}
	}

	private IEnumerator bgVoicePresses(Transform button)
	{
		StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		// This is the same toggle for background music; turning it back on restarts the track that
		// matches the level type.
		if (((SpriteRenderer)bgVoice.GetComponent(typeof(SpriteRenderer))).sprite.name == "voice_on_bg") {
			((SpriteRenderer)bgVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_off_bg", typeof(Sprite));
			PlayerPrefs.SetInt("BgVoice", 0);
			AudioManager.getInstance().setAllowPlay(false);
			AudioManager.getInstance().Stop();
		} else {
			((SpriteRenderer)bgVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_on_bg", typeof(Sprite));
			PlayerPrefs.SetInt("BgVoice", 1);
			AudioManager.getInstance().setAllowPlay(true);
			AudioManager.getInstance().Play(levelInfo.getTypeInfo().isTime ? "level_time_music" : "level_step_music");
		}
	}

	private IEnumerator skillPressed(Transform button, string gameObjectStr, int skillId)
	{
		// 技能按钮：已有技能直接使用，否则扣金币或付费购买（SkillButtonGenerator）
		return new SkillButtonGenerator(button, skillId, this).GetEnumerator();
	}

	private IEnumerator useSkill(int skillId)
	{
		// 技能效果由 UseSkillGenerator 执行
		return new UseSkillGenerator(skillId, this).GetEnumerator();
	}

	private IEnumerator backPressed(Transform button)
	{	
		// Runs the same exit as the Android back key, but only after the button pulse.
		StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		if (levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(),
				jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(),
				jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum())
				== (int)GameOverResult.WIN) {
			GameData.getResultMsg().setResultInfo(jewelGameLogic.getScoreManager().getScores(), true);
		}
		XyGamePay.setQuitInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
		mask = 1 << LayerMask.NameToLayer("CLOUD");
		cloudScript.closeCloud("MapScene");
	}

	private IEnumerator btnAnimate(Transform button, float scaleFactor, float animateTime)
	{
		// Holding Touching for the pulse blocks button clicks and new swipes alike, and the end
		// forces the state back to UnTouching.
		touchState = TouchState.Touching;
		Vector3 originalScale = button.localScale;
		// t runs from 0 to 1 over animateTime, and the scale grows by scaleFactor·sin(180t°),
		// peaking near 1.1× at mid-time for a factor of 0.1. d is updated after the scale is set,
		// so each frame uses the previous frame's angle.
		float rate = 1.0f / animateTime;
		float t = 0;
		float d = 0;
		
		while (t < 1f) {
			t += Time.deltaTime * rate;
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(Mathf.Deg2Rad * d));
			d = 180 * t;
			yield return new WaitForEndOfFrame();
		}	
		// Restores the exact starting scale, since t usually overshoots 1 on the last frame.
		button.localScale = originalScale;
		touchState = TouchState.UnTouching;
	}
	
	public virtual IEnumerator moveOnEaseOutBounceStyle1(Transform moveTransform, 
			Vector3 startPos, Vector3 endPos, float time, float waitTime)
	{
		float i = 0;
		// Counts frame time until waitTime seconds have passed before moving.
		if (waitTime > 0) {
			while(i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		i = 0;
		float rate = 1.0f / time;
		// i is normalised progress, and the easing output is the Lerp factor. The final assignment
		// snaps to endPos because i usually overshoots 1.
		while(i < 1.0f) {
			i += Time.deltaTime * rate;
		
			moveTransform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBounceStyle1(0, 1, i));
			yield return null;
		}
		moveTransform.position = endPos;
	}

}
