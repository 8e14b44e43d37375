/*
 * Runs a 7x7 match-three board in Unity. It turns touch drags into swaps of neighbouring cells,
 * animates the sprites, and clears matched runs with falling refills until nothing more matches.
 * The static gameState gates Update: first a waiting phase, then a 60-second playing phase, then
 * endWorking. endWorking runs two end-of-game clear passes, may double the score, stores the
 * result and loads the result scene. The board model is jewelGame's 49-int jewel array indexed
 * row*7+col, and positions holds the matching renderers; each clear routine writes the array first
 * and then starts coroutines that move the renderers. swap, check and swapSkill share time,
 * notifyTime and lastSuccessSwapTime to drive hints and combo levels.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BoardControl : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it and it outlives scene loads; when true, endWorking
	/// doubles the final score.
	/// </summary>
	[NonSerialized]
	public static bool doubleInit = false;
	/// <summary>
	/// Touching while a drag that began on the board is in progress, and also while the back-button
	/// Animate runs; dealInput scans buttons only when UnTouching.
	/// </summary>
	private TouchState touchState = TouchState.UnTouching;
	public LayerMask mask = -1;
	/// <summary>
	/// Indexed by jewel value; value 6 marks a cleared cell, and moveObject shows enemys[6] as the
	/// empty sprite.
	/// </summary>
	public Sprite[] enemys;
	/// <summary>
	/// 49 renderers in row*7+col order, one per board cell, kept in step with jewelGame's jewel
	/// array.
	/// </summary>
	public SpriteRenderer[] positions;
	[NonSerialized]
	public static GameState gameState = GameState.LevelGuide;
	/// <summary>
	/// Accumulates during WaitingPlaying; once it passes waitTouchTime (5 s), play starts.
	/// </summary>
	private float waittime;
	private int waitTouchTime = 5;
	private string timeResult = string.Empty;
	/// <summary>
	/// Seconds spent in Playing; it drives the countdown and the 4.5 s combo window against
	/// lastSuccessSwapTime.
	/// </summary>
	private float time;
	private float lastSuccessSwapTime;
	private JewelGame jewelGame;
	public GameObject bombPrefab;
	public GameObject notifyPrefab;
	public GameObject overPrefab;
	public GameObject bmwAnimationPrefab;
	public GameObject fhlAnimationPrefab;
	public GameObject jgbAnimationPrefab;
	public GameObject jcdpAnimationPrefab;
	public GameObject swapGoodAnimationPrefab;
	public GameObject swapCoolAnimationPrefab;
	public GameObject swapPerfectAnimationPrefab;
	public GameObject stepAnimationPrefab;
	public GameObject doubleScoreAnimationPrefab;
	/// <summary>
	/// Seconds since the last hint or successful swap; after 6 s a new hint is shown.
	/// </summary>
	private float notifyTime;
	public GUIText gameScoreGUIText;
	public GUIText gameCountdownGUIText;
	private LevelInfo levelInfo;
	private AudioSource audioBadSwap;
	private AudioSource audioGood;
	private AudioSource audioCool;
	private AudioSource audioPerfect;
	
	public virtual void Start()
	{
		// Expects at least four AudioSource components on this object, in the order bad swap,
		// good, cool, perfect; with fewer, res[3] throws.
		Component[] res = GetComponents(typeof(AudioSource));
		audioBadSwap = (AudioSource)res[0];
		audioGood = (AudioSource)res[1];
		audioCool = (AudioSource)res[2];
		audioPerfect = (AudioSource)res[3];
		levelInfo = GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
		gameState = GameState.LevelGuide;
		initTextStyle();
		jewelGame = JewelGame.createNew();
		updateBoardUi();
	}
	
	public virtual void initTextStyle()
	{
		float width = Screen.width;
		float height = Screen.height;
		// Ratios against a 640x1136 reference. When the width ratio is below 1, the larger of the
		// two ratios is used, otherwise the smaller. For 320x568 both ratios are 0.5, so the score
		// font is 12. For 1280x1136 the ratios are 2 and 1, so 1 is used and the font is 24.
		float value = (width / 640);
		float height_value = (height / 1136);
		if (value < 1)
		{
			if (value < height_value)
			{
				value = height_value;
			}
		}
		else
		{
			if (value > height_value)
			{
				value = height_value;
			}
		}
		gameScoreGUIText.fontSize = (int)(24 * value);
		gameCountdownGUIText.fontSize = (int)(20 * value);
	}
	
	public virtual void OnGUI()
	{
		// Text is refreshed only in Playing or EndTime, so the countdown shows the last value
		// Update wrote.
		if (gameState == GameState.Playing || gameState == GameState.EndTime)
		{
			gameScoreGUIText.text = (string.Empty + jewelGame.getScore());
			gameCountdownGUIText.text = (string.Empty + timeResult);
		}
	}
	
	public virtual IEnumerator endWorking()
	{
		// Shows the overlay, waits 3 s, then runs clear passes with 2 and then 4. After each pass
		// that clears something, check() repeats one second apart until no new runs form.
		Vector3 pos = new Vector3(0, 0, 0);
		Instantiate(overPrefab, pos, Quaternion.identity);
		yield return new WaitForSeconds(3);
		if (checkEnd(2))
		{
			yield return new WaitForSeconds(1);
			while (check())
			{
				yield return new WaitForSeconds(1);
			}
		}
		if (checkEnd(4))
		{
			yield return new WaitForSeconds(1);
			while (check())
			{
				yield return new WaitForSeconds(1);
			}
		}
		// Doubling happens before the score is stored, so the result scene receives the doubled
		// value.
		if (doubleInit)
		{
			jewelGame.setScore(jewelGame.getScore() * 2);
			Instantiate(doubleScoreAnimationPrefab, new Vector3(0, 0, 0), Quaternion.identity);
			yield return new WaitForSeconds(0.6f);
		}
		GameData.getResultMsg().setResultInfo(jewelGame.getScore(), true);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("LevelResultScene");
	}
	
	public virtual void Update()
	{
		// Returning here means no input or countdown runs during the waiting phase.
		if (gameState == GameState.WaitingPlaying)
		{
			waittime += Time.deltaTime;
			if (waittime > waitTouchTime)
			{
				gameState = GameState.Playing;
			}
			return;
		}
		if (gameState != GameState.Playing)
		{
			return;
		}
		time += Time.deltaTime;
		// For example, time 12.7 gives seconds 12, secondsLeft 48 and the text "48". At 60 s the
		// state moves to EndTime, so this branch and endWorking start only once.
		int seconds = (int)time;
		int secondsLeft = 60 - seconds;
		timeResult = (string.Empty + secondsLeft);
		if (secondsLeft <= 0)
		{
			gameState = GameState.EndTime;
			time = 0;
			StartCoroutine_Auto(endWorking());
		}
		else
		{
			notifyTime += Time.deltaTime;
			if (notifyTime > 6)
			{
				notifyTime = 0;
				notifyObjectAnimation(jewelGame.getNotifyPosition1(), jewelGame.getNotifyPosition2());
			}
			if (Input.touchCount > 0)
			{
				// The world position comes from Input.mousePosition, not from the touch record.
				Vector3 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (touchState == TouchState.UnTouching)
					{
						beginTouchPositionX = vec.x;
						beginTouchPositionY = vec.y;
						// The drag counts only if it starts inside this rectangle around the grid
						// laid out by initAllItemPosition (cell centres 0.9 apart, from x -2.7 and
						// y 1.8).
						if (beginTouchPositionX > -3.15f && beginTouchPositionX < 3.15f && beginTouchPositionY > -4.25f && beginTouchPositionY < 2.25f)
						{
							touchState = TouchState.Touching;
						}
					}
					else
					{
						// A second Began while a drag is active is ignored, and this return also
						// skips dealInput for the frame.
						return;
					}
				}
				else if (touchState == TouchState.Touching)
				{
					// The drag is truncated to whole world units, so a component under 1.0 (just
					// over one cell) becomes 0. A drag of 1.2 right and 0.3 up gives dragX 1 and
					// dragY 0, which swaps with index +1. A drag of 0.95 right gives both 0 and
					// nothing happens.
					int dragX = (int)(vec.x - beginTouchPositionX);
					int dragY = (int)(vec.y - beginTouchPositionY);
					int fromPosition = getTouchPosition(beginTouchPositionX, beginTouchPositionY);
					// On Moved the swap fires as soon as the drag reaches a whole unit, then the
					// state resets so the rest of the gesture does nothing.
					if (Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						if (Mathf.Abs(dragX) < 0.1f && Mathf.Abs(dragY) < 0.1f)
						{
							return;
						}
						// Ties go to the horizontal direction.
						if (Mathf.Abs(dragX) >= Mathf.Abs(dragY))
						{
							if (dragX > 0)
							{
								// Horizontal neighbours are index plus or minus 1 on the 7-wide
								// board; at a row edge this index wraps onto the adjacent row or
								// off the board, and swap refuses it.
								StartCoroutine_Auto(swap(fromPosition, fromPosition + 1));
							}
							else
							{
								StartCoroutine_Auto(swap(fromPosition, fromPosition - 1));
							}
						}
						else if (dragY > 0)
						{
							// Positive dragY is upward in world space, and row 0 is at the top (y
							// 1.8), so up means index -7.
							StartCoroutine_Auto(swap(fromPosition, fromPosition - 7));
						}
						else
						{
							StartCoroutine_Auto(swap(fromPosition, fromPosition + 7));
						}
						touchState = TouchState.UnTouching;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
					{
						touchState = TouchState.UnTouching;
						if (Mathf.Abs(dragX) < 0.1f && Mathf.Abs(dragY) < 0.1f)
						{
							return;
						}
						if (Mathf.Abs(dragX) >= Mathf.Abs(dragY))
						{
							if (dragX > 0)
							{
								StartCoroutine_Auto(swap(fromPosition, fromPosition + 1));
							}
							else
							{
								StartCoroutine_Auto(swap(fromPosition, fromPosition - 1));
							}
						}
						else if (dragY > 0)
						{
							StartCoroutine_Auto(swap(fromPosition, fromPosition - 7));
						}
						else
						{
							StartCoroutine_Auto(swap(fromPosition, fromPosition + 7));
						}
					}
				}
			}
			// Runs after the touch handling on every Playing frame that did not return early
			// above.
			dealInput();
		}
	}
	
	public virtual int getTouchPosition(float touchX, float touchY)
	{
		int col = getTouchColPosition(touchX);
		int row = getTouchRowPosition(touchY);
		// Column and row are combined by jewelGame.getPosition into a board index.
		return jewelGame.getPosition(col, row);
	}
	
	public virtual int getTouchColPosition(float touchX)
	{
		// Bands are 0.9 wide and centred on the column centres; anything outside clamps to 0 or 6.
		// For example, x = -1.0 is not below -1.35 but is below -0.45, giving column 2.
		return ((touchX < -2.25f) ? 0 : ((touchX < -1.35f) ? 1 : ((touchX < -0.45f) ? 2 : ((touchX < 0.45f) ? 3 : ((touchX < 1.35f) ? 4 : ((touchX < 2.25f) ? 5 : 6))))));
	}
	
	public virtual int getTouchRowPosition(float touchY)
	{
		// Rows are inverted: a higher y gives a smaller row. y = 2.0 gives row 0 and y = -4 gives
		// row 6.
		return ((touchY < -3.15f) ? 6 : ((touchY < -2.25f) ? 5 : ((touchY < -1.35f) ? 4 : ((touchY < -0.45f) ? 3 : ((touchY < 0.45f) ? 2 : ((touchY < 1.35f) ? 1 : 0))))));
	}
	
	public virtual void updateBoardUi()
	{
		// Each jewel value must be a valid index into enemys.
		for (int i = 0; i < 49; i++)
		{
			positions[i].sprite = enemys[jewelGame.getJewels()[i]];
		}
	}
	
	public virtual void changePosition(int position1, int position2)
	{
		// The positions are exchanged and then at once reset by initAllItemPosition, so the
		// renderers end on their own grid slots; the visible swap comes from the sprite change in
		// doSwap.
		Vector3 tempObject = positions[position1].transform.position;
		positions[position1].transform.position = positions[position2].transform.position;
		positions[position2].transform.position = tempObject;
		initAllItemPosition();
	}
	
	public virtual void initAllItemPosition()
	{
		for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				// Row i, column j; for example, index 10 (i 1, j 3) sits at (0, 0.9).
				positions[i * 7 + j].transform.position = new Vector3(-2.7f + 0.9f * j, 1.8f - 0.9f * i, 0);
			}
		}
	}
	
	public virtual IEnumerator changeObject(Transform fromTransform, Transform toTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		// rate is progress per second, so with time 0.3 the lerp reaches 1 after about 0.3 s. The
		// two transforms move in opposite directions.
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			fromTransform.position = Vector3.Lerp(startPos, endPos, i);
			toTransform.position = Vector3.Lerp(endPos, startPos, i);
			yield return null;
		}
		fromTransform.position = Vector3.Lerp(startPos, endPos, 1.0f);
		toTransform.position = Vector3.Lerp(endPos, startPos, 1.0f);
	}
	
	public virtual IEnumerator moveObject(bool @remove, int position, Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		// A cell flagged for removal shows the empty sprite for 0.6 s. Then the sprite is read
		// again from the jewel array and the renderer slides from startPos to endPos. The 0.6 +
		// 0.4 s total matches the 1 s waits between check() passes.
		if (@remove)
		{
			positions[position].sprite = enemys[6];
		}
		float i = 0;
		while (i < 0.6f)
		{
			i += Time.deltaTime;
			yield return null;
		}
		positions[position].sprite = enemys[jewelGame.getJewels()[position]];
		i = 0;
		float rate = 1.0f / time;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual IEnumerator swap(int position1, int position2)
	{
		// A drag off the board's edge has no neighbour to swap with.
		if (position2 < 0 || position2 >= 49 || !jewelGame.isAdjacent(position1, position2))
		{
			audioBadSwap.Play();
			yield break;
		}
		// The pair is animated before the model is asked; if canSwap refuses, the same animation
		// plays in reverse.
		Vector3 pointA = positions[position1].transform.position;
		Vector3 pointB = positions[position2].transform.position;
		StartCoroutine_Auto(changeObject(positions[position1].transform, positions[position2].transform, pointA, pointB, 0.3f));
		yield return new WaitForSeconds(0.3f);
		if (jewelGame.canSwap(position1, position2))
		{
			notifyTime = 0;
			doSwap(position1, position2);
			// A success more than 4.5 s after the previous one resets the streak before it is
			// increased. The streak value 0, 1 or higher then picks the good, cool or perfect
			// feedback.
			if (time - lastSuccessSwapTime > 4.5f)
			{
				jewelGame.updateDoubleHitInfo(false);
			}
			lastSuccessSwapTime = time;
			jewelGame.updateDoubleHitInfo(true);
			int perfectLevel = jewelGame.getCurrentDoubleHitAddValue();
			if (perfectLevel == 0)
			{
				audioGood.Play();
				Vector3 pos = new Vector3(0, 2.7f, 0);
				Instantiate(swapGoodAnimationPrefab, pos, Quaternion.identity);
			}
			else if (perfectLevel == 1)
			{
				audioCool.Play();
				Vector3 posCool = new Vector3(0, 2.7f, 0);
				Instantiate(swapCoolAnimationPrefab, posCool, Quaternion.identity);
			}
			else
			{
				audioPerfect.Play();
				Vector3 posPerfect = new Vector3(0, 2.7f, 0);
				Instantiate(swapPerfectAnimationPrefab, posPerfect, Quaternion.identity);
			}
			// Cascades repeat one second apart, so each fall animation finishes before the next
			// scan. After that the hint is renewed and all renderers snap to the grid.
			while (check())
			{
				yield return new WaitForSeconds(1);
			}
			notifyTime = 0;
			jewelGame.updateNotifyPosition();
			initAllItemPosition();
		}
		else
		{
			audioBadSwap.Play();
			StartCoroutine_Auto(changeObject(positions[position1].transform, positions[position2].transform, pointB, pointA, 0.3f));
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	public virtual void doSwap(int position1, int position2)
	{
		// Writes go into the array getJewels returns, the same way the clear routines update the
		// board.
		changePosition(position1, position2);
		int temp = jewelGame.getJewel(position1);
		jewelGame.getJewels()[position1] = jewelGame.getJewel(position2);
		jewelGame.getJewels()[position2] = temp;
		positions[position1].sprite = enemys[jewelGame.getJewels()[position1]];
		positions[position2].sprite = enemys[jewelGame.getJewels()[position2]];
	}
	
	public virtual bool checkEnd(int enemyNumber)
	{
		// Resets the streak, and the scoring here ignores it. The loop below is the same column
		// pass as check, using the cells marked by getFuckBombChains.
		jewelGame.updateDoubleHitInfo(false);
		bool flag = false;
		int[] tempResult = jewelGame.getFuckBombChains(enemyNumber);
		for (int col = 0; col < 7; col++)
		{
			int dropNumber = 0;
			int alreadyDropObject = 0;
			for (int row = 6; row >= 0; row--)
			{
				// tempResult is computed before any change, so the marks refer to the board as it
				// was. A marked value v adds baseScore*2^(v-3) per cell: v 3 adds baseScore and v
				// 5 adds 4x.
				if (tempResult[row * 7 + col] > 2)
				{
					flag = true;
					dropNumber++;
					jewelGame.getJewels()[row * 7 + col] = 6;
					removeObjectAnimation(positions[row * 7 + col].transform.position);
					jewelGame.setScore((int)(jewelGame.getScore() + JewelGame.baseScore * Mathf.Pow(2, tempResult[row * 7 + col] - 3)));
				}
				else if (dropNumber > 0)
				{
					alreadyDropObject++;
					int position = jewelGame.getPosition(col, row + dropNumber);
					jewelGame.getJewels()[position] = jewelGame.getJewels()[row * 7 + col];
					StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, position, positions[position].transform, positions[row * 7 + col].transform.position, positions[position].transform.position, 0.4f));
				}
			}
			for (int row = dropNumber - 1; row >= 0; row--)
			{
				alreadyDropObject++;
				jewelGame.getJewels()[row * 7 + col] = jewelGame.randomJewel();
				Vector3 startPos = positions[row * 7 + col].transform.position;
				startPos.y += 0.9f * dropNumber;
				StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, row * 7 + col, positions[row * 7 + col].transform, startPos, positions[row * 7 + col].transform.position, 0.4f));
			}
		}
		return flag;
	}
	
	public virtual bool check()
	{
		// Column pass, scanning bottom (row 6) to top. dropNumber counts cleared cells met so far,
		// and each surviving cell moves down by that count. Writes only land on rows already
		// scanned, so each source is read before it is overwritten.
		bool flag = false;
		int[] tempResult = jewelGame.getChains();
		for (int col = 0; col < 7; col++)
		{
			int dropNumber = 0;
			int alreadyDropObject = 0;
			for (int row = 6; row >= 0; row--)
			{
				// Example: rows 5 and 4 of a column are cleared. Row 3 moves to 5, row 2 to 4, row
				// 1 to 3 and row 0 to 2. Rows 1 and 0 are then refilled at random, sliding in from
				// 1.8 above. The remove flag is true only for the first dropNumber moves (rows 3
				// and 2 here).
				if (tempResult[row * 7 + col] > 2)
				{
					flag = true;
					dropNumber++;
					jewelGame.getJewels()[row * 7 + col] = 6;
					removeObjectAnimation(positions[row * 7 + col].transform.position);
					int doubleHitValue = jewelGame.getCurrentDoubleHitAddValue();
					// Unlike checkEnd, the streak value is added to the exponent: v 3 with streak
					// 2 scores baseScore*4.
					jewelGame.setScore((int)(jewelGame.getScore() + JewelGame.baseScore * Mathf.Pow(2, tempResult[row * 7 + col] - 3 + doubleHitValue)));
				}
				else if (dropNumber > 0)
				{
					alreadyDropObject++;
					int position = jewelGame.getPosition(col, row + dropNumber);
					jewelGame.getJewels()[position] = jewelGame.getJewels()[row * 7 + col];
					StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, position, positions[position].transform, positions[row * 7 + col].transform.position, positions[position].transform.position, 0.4f));
				}
			}
			// Refills the top dropNumber cells of the column; each starts dropNumber cells higher
			// and falls into place.
			for (int row = dropNumber - 1; row >= 0; row--)
			{
				alreadyDropObject++;
				jewelGame.getJewels()[row * 7 + col] = jewelGame.randomJewel();
				Vector3 startPos = positions[row * 7 + col].transform.position;
				startPos.y += 0.9f * dropNumber;
				StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, row * 7 + col, positions[row * 7 + col].transform, startPos, positions[row * 7 + col].transform.position, 0.4f));
			}
		}
		return flag;
	}
	
	public virtual bool checkSkill(int skillId)
	{
		// Same column pass as check, but over cells marked by getChainsBySkillId, with the streak
		// reset and not used for scoring.
		jewelGame.updateDoubleHitInfo(false);
		bool flag = false;
		int[] tempResult = jewelGame.getChainsBySkillId(skillId);
		for (int col = 0; col < 7; col++)
		{
			int dropNumber = 0;
			int alreadyDropObject = 0;
			for (int row = 6; row >= 0; row--)
			{
				if (tempResult[row * 7 + col] > 2)
				{
					flag = true;
					dropNumber++;
					jewelGame.getJewels()[row * 7 + col] = 6;
					removeObjectAnimation(positions[row * 7 + col].transform.position);
					jewelGame.setScore((int)(jewelGame.getScore() + JewelGame.baseScore * Mathf.Pow(2, tempResult[row * 7 + col] - 3)));
				}
				else if (dropNumber > 0)
				{
					alreadyDropObject++;
					int position = jewelGame.getPosition(col, row + dropNumber);
					jewelGame.getJewels()[position] = jewelGame.getJewels()[row * 7 + col];
					StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, position, positions[position].transform, positions[row * 7 + col].transform.position, positions[position].transform.position, 0.4f));
				}
			}
			for (int row = dropNumber - 1; row >= 0; row--)
			{
				alreadyDropObject++;
				jewelGame.getJewels()[row * 7 + col] = jewelGame.randomJewel();
				Vector3 startPos = positions[row * 7 + col].transform.position;
				startPos.y += 0.9f * dropNumber;
				StartCoroutine_Auto(moveObject(alreadyDropObject <= dropNumber, row * 7 + col, positions[row * 7 + col].transform, startPos, positions[row * 7 + col].transform.position, 0.4f));
			}
		}
		return flag;
	}
	
	public virtual void removeObjectAnimation(Vector3 removeTransformPosition)
	{
		Instantiate(bombPrefab, removeTransformPosition, Quaternion.identity);
	}
	
	public virtual void notifyObjectAnimation(int position1, int position2)
	{
		// Places hint markers on the two cells jewelGame currently suggests.
		Instantiate(notifyPrefab, positions[position1].transform.position, Quaternion.identity);
		Instantiate(notifyPrefab, positions[position2].transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Refreshed every Playing frame by dealInput.
	/// </summary>
	private RaycastHit2D hit;
	private Vector3 inputPos;
	/// <summary>
	/// World position where the current board drag began, set only when it started from UnTouching.
	/// </summary>
	private float beginTouchPositionX;
	private float beginTouchPositionY;
	
	private bool dealInput()
	{
		inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		inputPos.z = 0;
		// A zero-direction ray of length 0.1 acts as a point query at the pointer, filtered by
		// mask. The && skips the button scan while a drag or button animation is active.
		hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
		return touchState == TouchState.UnTouching && this.ScanForInput();
	}
	
	private bool ScanForInput()
	{
		// Only the object named back_from_play_to_map is handled, and only on the frame the mouse
		// button goes down.
		if (HasInput() && hit.collider != null && hit.transform.name == "back_from_play_to_map")
		{
			StartCoroutine(backPressed(hit.transform));
			return true;
		}
		return false;
	}
	
	public virtual void skillPressed(Transform button, int skillId)
	{
	}
	
	public virtual void updatePerfectInfo()
	{
		// The same streak logic as in swap, without the sounds.
		if (time - lastSuccessSwapTime > 4.5f)
		{
			jewelGame.updateDoubleHitInfo(false);
		}
		lastSuccessSwapTime = time;
		jewelGame.updateDoubleHitInfo(true);
		int perfectLevel = jewelGame.getCurrentDoubleHitAddValue();
		if (perfectLevel == 0)
		{
			Vector3 pos = new Vector3(0, 2.7f, 0);
			Instantiate(swapGoodAnimationPrefab, pos, Quaternion.identity);
		}
		else if (perfectLevel == 1)
		{
			Vector3 posCool = new Vector3(0, 2.7f, 0);
			Instantiate(swapCoolAnimationPrefab, posCool, Quaternion.identity);
		}
		else
		{
			Vector3 posPerfect = new Vector3(0, 2.7f, 0);
			Instantiate(swapPerfectAnimationPrefab, posPerfect, Quaternion.identity);
		}
	}
	
	public virtual IEnumerator swapSkill()
	{
		// Plays three suggested swaps in turn without asking canSwap. Each is animated, committed
		// and cascaded, then followed by a new hint, which the next step reads.
		Instantiate(stepAnimationPrefab, new Vector3(0, 0, 0), Quaternion.identity);
		Vector3 pointA = positions[jewelGame.getNotifyPosition1()].transform.position;
		Vector3 pointB = positions[jewelGame.getNotifyPosition2()].transform.position;
		StartCoroutine_Auto(changeObject(positions[jewelGame.getNotifyPosition1()].transform, positions[jewelGame.getNotifyPosition2()].transform, pointA, pointB, 0.3f));
		yield return new WaitForSeconds(0.3f);
		updatePerfectInfo();
		notifyTime = 0;
		doSwap(jewelGame.getNotifyPosition1(), jewelGame.getNotifyPosition2());
		while (check())
		{
			yield return new WaitForSeconds(1);
		}
		notifyTime = 0;
		jewelGame.updateNotifyPosition();
		
		Instantiate(stepAnimationPrefab, new Vector3(0, 0, 0), Quaternion.identity);
		pointA = positions[jewelGame.getNotifyPosition1()].transform.position;
		pointB = positions[jewelGame.getNotifyPosition2()].transform.position;
		StartCoroutine_Auto(changeObject(positions[jewelGame.getNotifyPosition1()].transform, positions[jewelGame.getNotifyPosition2()].transform, pointA, pointB, 0.3f));
		yield return new WaitForSeconds(0.3f);
		updatePerfectInfo();
		notifyTime = 0;
		doSwap(jewelGame.getNotifyPosition1(), jewelGame.getNotifyPosition2());
		while (check())
		{
			yield return new WaitForSeconds(1);
			initAllItemPosition();
		}
		notifyTime = 0;
		jewelGame.updateNotifyPosition();
		
		Instantiate(stepAnimationPrefab, new Vector3(0, 0, 0), Quaternion.identity);
		pointA = positions[jewelGame.getNotifyPosition1()].transform.position;
		pointB = positions[jewelGame.getNotifyPosition2()].transform.position;
		StartCoroutine_Auto(changeObject(positions[jewelGame.getNotifyPosition1()].transform, positions[jewelGame.getNotifyPosition2()].transform, pointA, pointB, 0.3f));
		yield return new WaitForSeconds(0.3f);
		updatePerfectInfo();
		notifyTime = 0;
		doSwap(jewelGame.getNotifyPosition1(), jewelGame.getNotifyPosition2());
		while (check())
		{
			yield return new WaitForSeconds(1);
			initAllItemPosition();
		}
		notifyTime = 0;
		jewelGame.updateNotifyPosition();
	}
	
	private IEnumerator backPressed(Transform button)
	{
		// Waits 0.3 s, longer than the 0.2 s pulse, before loading the map scene.
		StartCoroutine(Animate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("MapScene");
	}
	
	private bool HasInput()
	{
		return Input.GetMouseButtonDown(0);
	}
	
	private IEnumerator Animate(Transform button, float scaleFactor, float animateTime)
	{
		// Setting Touching blocks further button scans and new board drags until the pulse ends.
		touchState = TouchState.Touching;
		Vector3 originalScale = button.localScale;
		float rate = 1.0f / animateTime;
		float t = 0;
		float d = 0;
		while (t < 1.0f)
		{
			t += Time.deltaTime * rate;
			// The scale is originalScale*(1 + 0.1*sin d°). d is 180*t from the previous step, so
			// the button grows to about 1.1x and shrinks back.
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.PI / 180));
			d = 180 * t;
			yield return new WaitForEndOfFrame();
		}
		// Restores the exact original scale, since the last frame's sine may not be zero.
		button.localScale = originalScale;
		touchState = TouchState.UnTouching;
	}
}
