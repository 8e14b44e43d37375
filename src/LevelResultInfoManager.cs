/*
 * Drives the level result screen. Start reads the stored result, skins the box and buttons for a
 * win or a loss, and hides the stars and buttons. It then chains coroutines that drop the box in,
 * show the buttons and reveal the earned stars one by one. When the stars finish, SetStarView sets
 * starAnimEnd, so Update counts the score up in fifths and then starts initResultInfo, which shows
 * the high score and raises showRewardGold so the reward counts up the same way. Input stays
 * blocked through touchState until the stars are done; a click on a named button then pulses it,
 * records a static ResultAction and loads another scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelResultInfoManager : MonoBehaviour {

	/// <summary>
	/// Static, so the choice made on this screen outlives the Application.LoadLevel call that
	/// follows it; it is set to one of the four codes declared below.
	/// </summary>
	public static int ResultAction;
	/// <summary>
	/// A value of -1 sets every bit, so the raycast in dealInput tests colliders on all layers.
	/// </summary>
	public static LayerMask mask = -1;

	/// <summary>
	/// Star renderers in star order. Start makes them all transparent, and SetStarView makes the
	/// first getStar() of them opaque white.
	/// </summary>
	public SpriteRenderer[] startRender;

	public GameObject newRecordPrefab;

	public GameObject gotoMap;
	public GameObject gotoAgain;
	public GameObject gotoNext;

	public static int GO_TO_NEXT_LEVEL = 1;
	public static int BACK_TO_MAP_WIN = 2;	
	public static int BACK_TO_MAP_FAIL = 3;	
	public static int PLAY_CURRENT_AGAIN = 4;

	public GameObject boxBg;
	/// <summary>
	/// While this is Touching, dealInput still raycasts but skips ScanForInput, so no button can be
	/// pressed; Start sets it before the intro and SetStarView clears it.
	/// </summary>
	private TouchState touchState = TouchState.UnTouching;	

	private RaycastHit2D hit;
	private Vector3 inputPos;
	
	private GameObject tipObj;	
	public GUIText highScoreText;
	public GUIText tipDescText;
	
	private GameObject cloudObj;
	private CloudContorl cloudScript = null;
	private bool cloudBlock;
	
	/// <summary>
	/// Indexed by value: entries 0 to 9 are digit sprites and entry 10 is the group separator used
	/// by initResultScore.
	/// </summary>
	public Sprite[] resultScoreNum;
	/// <summary>
	/// Score digit slots; slot 0 holds the ones digit, and higher slots hold higher places or a
	/// separator.
	/// </summary>
	public GameObject[] resultScoreObj;
	
	private ResultInfo result;
	private int score;
	private int reward;

	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	public GameObject rewardGold;
	public GameObject[] rewardGoldNum;

	/// <summary>
	/// Keeps the new-record badge to a single spawn even if initResultInfo runs again.
	/// </summary>
	private bool showHighestTag = false;
	/// <summary>
	/// Set by initResultInfo after its 0.5 s wait; from then on, Update runs doRewardAnim every
	/// frame.
	/// </summary>
	private bool showRewardGold = false;

	public void Start () {
		result = GameData.getResultMsg().getResultInfo();
		// A result of 1 takes the win path here, in boxLanding and in gotoMapPressed; any other
		// value takes the loss path, which also hides the three star objects.
		if(result.getResult() == 1){
			boxBg.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("result_success_bg", typeof (Sprite));
			gotoMap.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("result_success_btn", typeof (Sprite));
			gotoNext.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("result_success_btn", typeof (Sprite));
			SoundWordManager.getInstance().Play("skill_jgb");
		}else{
			SoundWordManager.getInstance().Play("word_zbxlflwhhglz");
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			boxBg.GetComponent<SpriteRenderer>().sprite= (Sprite) Resources.Load("result_fail_bg", typeof (Sprite));
			gotoMap.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("result_fail_btn", typeof (Sprite));
			gotoAgain.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("result_fail_btn", typeof (Sprite));
		}
		score = result.getTotalScore ();
		reward = result.getRewardGold ();
		
		// All buttons start hidden, and boxLanding reveals them once the box has dropped.
		gotoMap.SetActive(false);
		gotoAgain.SetActive(false);
		gotoNext.SetActive(false);
		rewardGold.SetActive(false);
		
		// Alpha 0 hides each star renderer but keeps its colour channels, so setting alpha back to
		// 1 later restores it.
		for (int i = 0; i < startRender.Length; i++) {
			Color tempColor = startRender [i].color;
			tempColor.a = 0;
			startRender [i].color = tempColor;
		}
		
		touchState = TouchState.Touching;
		StartCoroutine (boxLanding ());		
	}
	
	/// <summary>
	/// Writes the reward as digit sprites with the leading digit always in slot 3 and the rest
	/// going down, e.g. 245 fills slots 3, 2, 1 with 2, 4, 5, and 0 to 9 fill slot 3 alone. Slots
	/// not written here keep whatever sprite they had.
	/// </summary>
	private void initRewardGold(int goldNum){
		if (goldNum >= 1000) {
			rewardGoldNum[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum/1000];
			rewardGoldNum[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%1000/100];
			rewardGoldNum[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%1000%100/10];
			rewardGoldNum[0].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%1000%100%10];
		}else if(goldNum >= 100){
			rewardGoldNum[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum/100];
			rewardGoldNum[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%100/10];
			rewardGoldNum[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%100%10];
		}else if(goldNum >= 10){
			rewardGoldNum[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum/10];
			rewardGoldNum[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum%10];
		}else{
			rewardGoldNum[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[goldNum];
		}
	}
	
	private IEnumerator boxLanding(){
		// This call is not waited on. The move waits 0.2 s and then runs 1 s, so after the 1 s
		// wait below, the box still has about 0.2 s of travel left when the buttons appear.
		StartCoroutine (moveOnEaseOutBounceStyle1(boxBg.transform, boxBg.transform.position, new Vector3(0, 0.66f, 0), 1f, 0.2f));
		
		yield return new WaitForSeconds(1);
		Object.Instantiate(Resources.Load<GameObject>("prefabs/ResultLightPre"),	new Vector3(0, 0, 0), Quaternion.identity);
		// The map button always appears; the next button appears only after a win, and the again
		// button only after a loss.
		gotoMap.SetActive(true);
		if(result.getResult() == 1)
			gotoNext.SetActive(true);
		else
			gotoAgain.SetActive(true);
		StartCoroutine(SetStarView());
	}

	public void Update () {
		dealInput ();
		// doScoreAnim runs from the frame after SetStarView sets starAnimEnd and stops once
		// initResultInfo clears it. doRewardAnim runs on every frame after showRewardGold is set.
		if(starAnimEnd)
			doScoreAnim();
		if(showRewardGold)
			doRewardAnim();
	}
	
	private void openCloud(){
		// Resets the raycast mask to every layer before spawning the cloud prefab at the origin
		// and telling its CloudContorl component to open.
		mask = -1;
		cloudObj = (GameObject) Object.Instantiate(Resources.Load<GameObject>("prefabs/CloudLoad"),	new Vector3(0, 0, 0), Quaternion.identity);
		cloudScript = (CloudContorl)cloudObj.GetComponent("CloudContorl");
		cloudScript.openCloud();
	}
	
	public IEnumerator initResultInfo() {
		// This is cleared before the first yield, so it takes effect at once and doScoreAnim stops
		// calling this coroutine; without it, a new copy would start every frame once scoreTime
		// passes 0.5 s.
		starAnimEnd = false;
		rewardGold.SetActive(true);
		// Not waited on, so the reward pops in during the 0.5 s wait below.
		StartCoroutine(StarAnimate(rewardGold.transform, -0.5f, 0.5f));
		
		yield return new WaitForSeconds(0.5f);
		showRewardGold = true;
		highScoreText.text = "历史最高：" + result.getHighestScore();
		TextUtil.TextAdaptive(highScoreText, 38);
		
		// The badge needs at least one star and a broken record.
		if(result.getStar() > 0 && result.getBreakRecode() && !showHighestTag) {
			showHighestTag = true;
			Vector3 pos = new Vector3(1.9f, -0.9f, 0);
			GameObject recordObj = (GameObject) GameObject.Instantiate(newRecordPrefab, pos, Quaternion.identity);
			recordObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			SoundManager.getInstance().Play("new_best");
			yield return new WaitForSeconds(0.3f);
		}
	}

	/// <summary>
	/// Returns a comma followed by the number padded to three digits, e.g. 7 gives ",007", 45 gives
	/// ",045" and 123 gives ",123". Values of 1000 or more are not padded or cut, so 1234 gives
	/// ",1234".
	/// </summary>
	private string numFormat(int number){
		string numS = null;
		if(number == 0)
			numS = ",000";
		else if(number < 10){
			numS = ",00" + number;
		}else if(number < 100){
			numS = ",0" + number;
		}else{
			numS =  "," + number;
		}
		return numS;
	}

	/// <summary>
	/// Sprite 10 is the group separator. Example: 12345 puts 1 and 2 in slots 5 and 4, the
	/// separator in slot 3, and 3, 4, 5 in slots 2, 1, 0. For 1000 to 9999 the separator moves to
	/// slot 4, e.g. 1234 gives slot 5 = 1, slot 4 = separator, slots 3, 2, 1 = 2, 3, 4. Below 100
	/// the leading digit goes in slot 3, e.g. 56 gives slots 3, 2 = 5, 6.
	/// </summary>
	private void initResultScore(int score){
		// Seven digits use two separators, in slots 7 and 3: 1234567 puts 1 in slot 8, 2, 3, 4 in
		// slots 6, 5, 4 and 5, 6, 7 in slots 2, 1, 0.
		if(score/1000000 >= 1){
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[10];
			resultScoreObj[7].GetComponent<SpriteRenderer>().sprite = resultScoreNum[10];
			resultScoreObj[8].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/1000000];
			resultScoreObj[6].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000/100000];
			resultScoreObj[5].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000%100000/10000];
			resultScoreObj[4].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000%100000%10000/1000];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000%100000%10000%1000/100];
			resultScoreObj[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000%100000%10000%1000%100/10];
			resultScoreObj[0].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000000%100000%10000%1000%100%10];
		}else if(score/100000 >= 1){
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[10];
			resultScoreObj[6].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/100000];
			resultScoreObj[5].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100000/10000];
			resultScoreObj[4].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100000%10000/1000];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100000%10000%1000/100];
			resultScoreObj[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100000%10000%1000%100/10];
			resultScoreObj[0].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100000%10000%1000%100%10];
		}else if(score/10000 >= 1){
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[10];
			resultScoreObj[5].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/10000];
			resultScoreObj[4].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%10000/1000];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%10000%1000/100];
			resultScoreObj[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%10000%1000%100/10];
			resultScoreObj[0].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%10000%1000%100%10];
		}else if(score/1000 >= 1){
			resultScoreObj[4].GetComponent<SpriteRenderer>().sprite = resultScoreNum[10];
			resultScoreObj[5].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/1000];
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000/100];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000%100/10];
			resultScoreObj[1].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%1000%100%10];
		}else if(score/100 >= 1){
			resultScoreObj[4].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/100];
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100/10];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%100%10];
		}else if(score/10 >= 1){
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score/10];
			resultScoreObj[2].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score%10];
		}else{
			resultScoreObj[3].GetComponent<SpriteRenderer>().sprite = resultScoreNum[score];
		}
	}
	
	public IEnumerator SetStarView(){
		int starCount = result.getStar ();
		// With no stars, it skips the 1 s pause and the reveal loop and only makes the renderers
		// opaque.
		if(starCount > 0){
			yield return new WaitForSeconds(1);
			// Each earned star appears 0.4 s after the previous one, so three stars take 1 s + 3 ×
			// 0.4 s + 0.3 s before input is released.
			for(int i = 0; i < starCount; i ++){
				startRender[i].color = new Color(1,1,1,1);
				string starName = null;
				if(i == 0){
					starName = "star_left";
				}else if (i == 1){
					starName = "star_mid";
				}else{
					starName =  "star_right";
				}
				
				StartCoroutine(StarAnimate(GameObject.Find(starName).transform, -0.5f, 0.5f));
				SoundManager.getInstance().Play("result_star_in");
				yield return new WaitForSeconds(0.4f);
			}
			// Sets alpha 1 on every renderer, earned or not, and keeps the colour channels each
			// one already has.
			for (int i = 0; i < startRender.Length; i++) {
				Color tempColor = startRender [i].color;
				tempColor.a = 1;
				startRender [i].color = tempColor;
			}
			
			// Lets the last star's roughly 0.25 s pulse finish. StarAnimate restores the Touching
			// state it found, so input is only released by the line below.
			yield return new WaitForSeconds (0.3f);
			
		}else{
			for (int i = 0; i < startRender.Length; i++) {
				Color tempColor = startRender [i].color;
				tempColor.a = 1;
				startRender [i].color = tempColor;
			}
		}
		
		// Hands control to Update: the score count starts on the next frame, and the buttons
		// become clickable.
		starAnimEnd = true;
		touchState = TouchState.UnTouching;
		
	}
	
	private bool starAnimEnd = false;
	private float scoreTime = 0;
	
	/// <summary>
	/// Counts up in fifths every 0.1 s using integer division, e.g. a score of 1003 shows 200, 400,
	/// 600, 800 and then 1003 from 0.4 s.
	/// </summary>
	private void doScoreAnim(){
		scoreTime += Time.deltaTime;
		if(scoreTime < 0.1f){
			initResultScore(score/5);
		}else if(scoreTime < 0.2f){
			initResultScore(score/5*2);
		}else if(scoreTime < 0.3f){
			initResultScore(score/5*3);
		}else if(scoreTime < 0.4f){
			initResultScore(score/5*4);
		}else{
			initResultScore(score);
			if(scoreTime > 0.5f){
				// Reached only once, because initResultInfo clears starAnimEnd at once.
				StartCoroutine(initResultInfo());
			}
		}
	}
	
	private float rewardTime = 0;
	
	/// <summary>
	/// Uses the same fifths pattern as doScoreAnim but starts 0.3 s after showRewardGold is set,
	/// e.g. a reward of 50 shows 10, 20, 30, 40 and, from 0.7 s, 50, which is rewritten on every
	/// later frame.
	/// </summary>
	private void doRewardAnim(){
		rewardTime += Time.deltaTime;
		if(rewardTime < 0.3f)
			return;
		
		if(rewardTime < 0.4f){
			initRewardGold(reward/5);
		}else if(rewardTime < 0.5f){
			initRewardGold(reward/5*2);
		}else if(rewardTime < 0.6f){
			initRewardGold(reward/5*3);
		}else if(rewardTime < 0.7f){
			initRewardGold(reward/5*4);
		}else{
			initRewardGold(reward);
		}
	}

    private void dealInput()
    {
        // Converts the mouse position to world space and sets z to 0, so the 2D cast with a zero
        // direction hits whatever collider lies under the cursor.
        inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        inputPos.z = 0;
        hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
        // The raycast runs every frame, but a click is only acted on while input is not blocked.
        if (touchState == TouchState.UnTouching)
        {
            ScanForInput();
        }
    }

    private void ScanForInput()
    {
        // Clicks are matched by the hit object's name; a hit on any other name does nothing.
        if (HasInput() && hit.collider != null)
        {
            if (hit.transform.name == "goto_map")
            {
                SoundWordManager.getInstance().Play("pop");
                // goto map
                StartCoroutine(gotoMapPressed(hit.transform));
            }
            else if (hit.transform.name == "goto_again")
            {// goto again
                SoundWordManager.getInstance().Play("pop");
                StartCoroutine(gotoAgainPressed(hit.transform));
            }
            else if (hit.transform.name == "goto_next")
            {
                SoundWordManager.getInstance().Play("pop");
                StartCoroutine(gotoNextPressed(hit.transform));
            }
        }

    }
	
	private IEnumerator gotoMapPressed(Transform button){
		// Animate blocks input while the button pulses, so repeat clicks during the 0.2 s pulse
		// are ignored.
		StartCoroutine(Animate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		highScoreText.text = string.Empty;
		MapTestMoveControl.backFromResult = true;
		// BACK_TO_MAP_WIN needs both a win and a target level id one below the current level id;
		// every other case reports BACK_TO_MAP_FAIL. For example, after a win, target 4 with
		// current 5 gives WIN, while target 3 with current 5 gives FAIL.
		if(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId() -1 ){
			if(result.getResult() == 1){
				ResultAction = BACK_TO_MAP_WIN;
			}else{
				ResultAction = BACK_TO_MAP_FAIL;
			}
		}else{
			ResultAction = BACK_TO_MAP_FAIL;
		}
		
		Application.LoadLevel("MapScene");
	}
	private IEnumerator gotoAgainPressed(Transform button){
		StartCoroutine(Animate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		highScoreText.text = string.Empty;
		// goto again
		ResultAction = PLAY_CURRENT_AGAIN;
		Application.LoadLevel("JewelScene");
	}
	
	private IEnumerator gotoNextPressed(Transform button){
		// The action is decided before the pulse, using the same level test as gotoMapPressed;
		// both branches below load MapScene.
		if(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId() -1 ){
			ResultAction = GO_TO_NEXT_LEVEL;
		}else{
			ResultAction = BACK_TO_MAP_FAIL;
		}
		StartCoroutine(Animate(button, 0.1f, 0.2f));
		yield return new WaitForSeconds(0.3f);
		highScoreText.text = string.Empty;
		if(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == XyGameMsgImpl.levelTotle)
			Application.LoadLevel("MapScene");
		else
			Application.LoadLevel("MapScene");
	}
	
	private bool HasInput()
	{
		return Input.GetMouseButtonDown(0);
	}
	
	/// <summary>
	/// Scales the button by 1 plus scaleFactor times sin(d), with d going from 0 to 180 degrees
	/// over time seconds. With 0.1 and 0.2, the button grows to about 110% near 0.1 s and is back
	/// by 0.2 s. Since d is updated after use, each frame shows the previous frame's angle.
	/// </summary>
	private IEnumerator Animate(Transform button, float scaleFactor, float time)
	{
		touchState = TouchState.Touching;
		Vector3 originalScale = button.localScale;
		
		float rate = 1.0f/time;
		float t = 0;
		float d = 0;
		while (t < 1.0f) {
			t += Time.deltaTime * rate;
			button.localScale = originalScale + (originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad)));
			d = 180*t;
			yield return new WaitForEndOfFrame();
		}
		
		// Snaps to the exact starting scale, because the last loop frame can end with t past 1.0;
		// it then unblocks input.
		button.localScale = originalScale;
		touchState = TouchState.UnTouching;
	}
	
	/// <summary>
	/// Doubles the scale, waits 0.2 s, pulses briefly, then halves it back. With time 0.5 the loop
	/// lasts about 0.05 s and reaches only about 9 degrees. It also blocks input and at the end puts
	/// back the input state it found, so a star's pulse leaves the star reveal's block in place.
	/// </summary>
	private IEnumerator StarAnimate(Transform button, float scaleFactor, float time)
	{
		TouchState entryState = touchState;
		touchState = TouchState.Touching;
		button.localScale = button.localScale * 2;
		Vector3 originalScale = button.localScale;
		
		yield return new WaitForSeconds(0.2f);
		
		float rate = 1.0f/time;
		float t = 0;
		float d = 0;
		while (t < 0.1f) {
			t += Time.deltaTime * rate;
			button.localScale = originalScale + (originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad)));
			d = 90*t;
			yield return new WaitForEndOfFrame();
		}
		
		button.localScale = originalScale/2;
		touchState = entryState;
	}
	
	/// <summary>
	/// Waits waitTime seconds frame by frame, then moves over time seconds, passing the fraction i,
	/// from 0 to 1, through Tween.easeOutBounceStyle1 and lerping between the two positions.
	/// startPos is fixed at the call, so other moves of the transform do not change the path.
	/// </summary>
	public IEnumerator moveOnEaseOutBounceStyle1(Transform moveTransform, Vector3 startPos, Vector3 endPos, float time, float waitTime)
	{
		float i = 0;
		if(waitTime > 0)
		{
			while(i < waitTime)
			{
				i += Time.deltaTime;
				yield return null;
			}
		}
		
		i = 0;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			moveTransform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBounceStyle1(0, 1, i));
			yield return null;
		}
		// Puts the transform exactly at endPos, since i usually passes 1 on the last frame.
		moveTransform.position = endPos;
	}
	
}
