/*
 * Drives one pop-up tip: on Start it fills the text and sprites for the tip kind in tipName, and
 * the public init methods reuse the same pop-up for level-unlock, gift and extend prompts. Every
 * frame, dealInput ray-tests the pointer against colliders on the TIP layer. A click on a child
 * named tip_ok or tip_cancel is routed by its parent's name to a coroutine. The coroutine plays
 * btnAnimate, waits 0.3 s, then reports the result to the pay instance, resets
 * MapTestMoveControl.mask, quits the application or hides the tip. touchState and pressState,
 * shared by these paths, block new clicks while a press is handled.
 */
using UnityEngine;
using System.Collections;
using System;

public class TipControl : MonoBehaviour {
    
    public GUIText msg;
    public GUIText tipInfo1;
    public GUIText tipInfo2;
    /// <summary>
    /// Set to Touching by btnAnimate for the length of the button animation, so clicks are ignored
    /// until the scale has returned to normal.
    /// </summary>
    private TouchState touchState = TouchState.UnTouching;
	/// <summary>
	/// Overwritten in Start with a single bit, 1 &lt;&lt; the index of layer TIP; if TIP were layer
	/// 8 the value would be 256, so the raycast only sees tip colliders.
	/// </summary>
	public LayerMask mask = 1;
    public GameObject tipGold;
    public GameObject tipDesc;
    public GameObject tipTitle;
    public string tipName;
    
    private GameObject readyInfo;
    private GameObject readyDesc;
    
    private bool isTimeModel;
        
    private GameObject cloudObj;
    private CloudContorl cloudScript;
    
    /// <summary>
    /// Zero until the first OK or Cancel press, then PRESS_OK or PRESS_BACK; any nonzero value
    /// stops dealInput from scanning again, so each tip instance handles one press.
    /// </summary>
    private int pressState;
    public const int PRESS_OK = 1;
    public const int PRESS_BACK = 2;
    
    // Use this for initialization
    public void Start () {
        //init layer mask for 2D raycast
        mask = 1 << LayerMask.NameToLayer("TIP");
        
        // tipName must be set before Start runs; openPayTip in TransitionControl assigns it right
        // after Instantiate, which is before this Start is called.
        if(tipName != null){
            initTipMsg (tipName);
        }
        
        if (tipInfo1!=null){
            TextUtil.TextAdaptive(tipInfo1,22);
        }
        
        if (tipInfo2!=null){
            TextUtil.TextAdaptive(tipInfo2,22);
        }
    }
    
    private void initTipMsg(string tipKind){
        // Names not listed here leave the prefab's own text untouched. The keys match the parent
        // names tested in ScanForInput, so a tip's name decides both its text and its click
        // handler.
        switch (tipKind) {
            case "test":
            
                msg.text = "测试下了拉了拉了啦啦啦啦啦啦啦啦" ; 
            break;
            
            case "quitTip":
                // The exit prompt has no price, so the gold and description objects are hidden and
                // both info lines are cleared.
                tipGold.SetActive (false);
                tipDesc.SetActive (false);
            
                msg.text = "点击确定退出游戏！"; 
                tipInfo1.text = string.Empty;
                tipInfo2.text = string.Empty;
                // GUIText positions are in viewport space from 0 to 1, so x 0.5 centres the
                // message horizontally and y 0.55 puts it slightly above the middle.
                Vector3 msgPos = msg.transform.position;
                msgPos.x = 0.5f;
                msg.transform.position = msgPos;
                msgPos = msg.transform.position;
                msgPos.y = 0.55f;
                msg.transform.position = msgPos;
                TextUtil.TextAdaptive(msg,40);
                break;
            
            case "1" :
                // Every numeric kind from "1" to "23" takes the same path; the string itself
                // becomes the pay id, for example "7" reads PayInfo 7.
                initPayTipInfo (tipKind);
                break;
            
            case "2" :
                initPayTipInfo (tipKind);
                break;
            
            case "3" :
                initPayTipInfo (tipKind);
                break;
            
            case "4" :
                initPayTipInfo (tipKind);
                break;
            
            case "5" :
                initPayTipInfo (tipKind);
                break;
            
            case "6" :
                initPayTipInfo (tipKind);
                break;
            
            case "7" :
                initPayTipInfo (tipKind);
                break;
            
            case "8" :
                initPayTipInfo (tipKind);
                break;
            
            case "9" :
                initPayTipInfo (tipKind);
                break;
                
            case "10" :
                initPayTipInfo (tipKind);
                break;
                
            case "11" :
                initPayTipInfo (tipKind);
                break;
                
            case "12" :
                initPayTipInfo (tipKind);
                break;
                
            case "13" :
                initPayTipInfo (tipKind);
                break;
                
            case "14" :
                initPayTipInfo (tipKind);
                break;
                
            case "15" :
                initPayTipInfo (tipKind);
                break;
                
            case "16" :
                initPayTipInfo (tipKind);
                break;
                
            case "17" :
                initPayTipInfo (tipKind);
                break;
                
            case "18" :
                initPayTipInfo (tipKind);
                break;
                
            case "19" :
                initPayTipInfo (tipKind);
                break;
                
            case "20" :
                initPayTipInfo (tipKind);
                break;
                
            case "21" :
                initPayTipInfo (tipKind);
                break;
                
            case "22" :
                initPayTipInfo (tipKind);
                break;
                
            case "23" : 
                initPayTipInfo (tipKind);
                break;
        
        
        }
    
    }
    
    public void initPayTipInfo(string tipKind){
        // Marks a payment prompt as open by setting payState to 1, before any text is shown.
        XyGamePay.payState = 1;

        // int.Parse throws on non-numeric input; initTipMsg only passes the strings "1" to "23",
        // so this always parses there.
        int tipKindNum = int.Parse(tipKind);
        PayInfo payInfo = PayInfo.getPayInfo(tipKindNum);
        msg.text = payInfo.getPropDesc();
        TextUtil.TextAdaptive(msg,26);

    }
    
    public void initTipBtn(){
        int targetLevelId = GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId();
        // Only target levels 1 and 2 have a message; any other level keeps the current text, but
        // the sprites below are still swapped.
        if (targetLevelId == 2) {
            msg.text = "恭喜你成为前6000个到达第2关的勇士,踏上筋\n斗云,解锁第3关,需要信息费0元,点击解锁关卡.";
        }
        else if (targetLevelId == 1) {
            msg.text = "恭喜你成为前8000个到达第1关的勇士,踏上筋\n斗云,解锁第2关,需要信息费0元,点击解锁关卡.";
        }
        TextUtil.TextAdaptive(msg,26);
        
        tipDesc.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_open_level",typeof(Sprite)) as Sprite;
        tipTitle.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_title_open_level",typeof(Sprite)) as Sprite;
        
    }
     
    public void initMapTipInfo(){
        if (GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == 1){
            // Random.Range with int arguments excludes the upper bound, so the shown count is 9000
            // to 9999 here and 8000 to 8499 below.
            msg.text = "恭喜您成为" + UnityEngine.Random.Range(9000,10000) + "人中的幸运儿，免费\n赠送1000金币（不含通信费)。" ;
        }else if (GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == 2){
            msg.text = "恭喜您成为" + UnityEngine.Random.Range(8000,8500) + "人中的幸运儿，免费\n赠送1000金币（不含通信费)。" ;
        }
        TextUtil.TextAdaptive(msg,26);
        tipDesc.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_free_1000",typeof(Sprite)) as Sprite;
        tipTitle.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_title_gift",typeof(Sprite)) as Sprite;
    }
    
    
    public void initExtendTip(){
        LevelInfo levelInfo = GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
        bool isTime = levelInfo.getTypeInfo().isTime;
        
        // With no extend chance stored in PlayerPrefs the text and sprites are left as they were;
        // otherwise the level type picks the extra-time or extra-steps version.
        if (PlayerPrefs.GetInt("extendChance")>0){
        
           if(isTime){
                msg.text = "时间不够我来送!吃下一颗人生果,立即获得\n15秒,需要信息费0元,点击确认获得.";
                tipDesc.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_add_time",typeof(Sprite)) as Sprite;
                tipTitle.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_title_add_time",typeof(Sprite)) as Sprite;
           }else{
                msg.text = "步数不够我来送!吃下一颗人生果,立即获得\n5步,需要信息费0元,点击确认获得.";
                tipDesc.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_add_step",typeof(Sprite)) as Sprite;
                tipTitle.GetComponent<SpriteRenderer>().sprite = Resources.Load("tip_new_title_add_step",typeof(Sprite)) as Sprite;
           }

        }
        // Runs whether or not the text changed, so it also applies to the prefab's default
        // message.
        TextUtil.TextAdaptive(msg,26);
        
    }
    
    public void Update () {
        dealInput();
    }
    
    private void dealInput(){
        // ScreenToWorldPoint keeps the camera's depth in z; it is zeroed so the point lies in the
        // 2D plane the colliders are tested in.
        Vector3 fingerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		fingerPos.z = 0;
		
		// With a zero direction and a 0.1 distance this acts as a point test at fingerPos, limited
		// to colliders on the TIP layer by mask.
		RaycastHit2D hit = Physics2D.Raycast(fingerPos, new Vector2(0,0), 0.1f, mask.value);
		
		//when touchState is off,start scan touch for next touch
		if(touchState == TouchState.UnTouching && pressState==0) ScanForInput (hit);
    }
    
     
	
	//扫描用户点击，得到需要响应的点击类型，分发处理
	private void ScanForInput (RaycastHit2D hit)
	{
       // Acts only on the frame the left button goes down over a tip collider. The button's parent
       // carries the tip kind as its name, as set by openPayTip, so that name picks the handler.
       // Names outside the lists still set pressState but start no coroutine.
       if (Input.GetMouseButtonDown (0) && hit.collider != null ) {
		if (hit.transform.name == "tip_ok") {
		    
		    // pressState is set before the coroutine starts, so no second press is scanned while
		    // it waits.
		    pressState = PRESS_OK;
		    
			if(hit.transform.parent.name == "quitTip"){
				StartCoroutine(quitOkPressed(hit.transform));
			}
			
			if (hit.transform.parent.name == "test"){
   				StartCoroutine(testPressed(hit.transform));
			}
			
			//pay result is ok
			if (hit.transform.parent.name == "1" || hit.transform.parent.name == "2" || hit.transform.parent.name == "3" || hit.transform.parent.name == "4" || hit.transform.parent.name == "5" || hit.transform.parent.name == "6" || hit.transform.parent.name == "7" || hit.transform.parent.name == "8" || hit.transform.parent.name == "9" || hit.transform.parent.name == "10" || hit.transform.parent.name == "11" || hit.transform.parent.name == "12" || hit.transform.parent.name == "13" || hit.transform.parent.name == "14" || hit.transform.parent.name == "15" || hit.transform.parent.name == "16" || hit.transform.parent.name == "17" || hit.transform.parent.name == "18" || hit.transform.parent.name == "19" || hit.transform.parent.name == "20" || hit.transform.parent.name == "21" || hit.transform.parent.name == "22" || hit.transform.parent.name == "23") {
			    // The pay id passed on is the component's tipName, not the parent's name; the two
			    // agree when the tip was named by openPayTip.
			    StartCoroutine(payOkPressed(hit.transform,tipName));
			}
			
		} else if (hit.transform.name == "tip_cancel") {
		
		    pressState = PRESS_BACK;
		
			if(hit.transform.parent.name == "quitTip"){
				StartCoroutine(quitBackPressed(hit.transform));
			}
			
			if (hit.transform.parent.name == "test"){
   				StartCoroutine(testPressed(hit.transform));
			}
			
			//pay result is back
			if (hit.transform.parent.name == "1" || hit.transform.parent.name == "2" || hit.transform.parent.name == "3" || hit.transform.parent.name == "4" || hit.transform.parent.name == "5" || hit.transform.parent.name == "6" || hit.transform.parent.name == "7" || hit.transform.parent.name == "8" || hit.transform.parent.name == "9" || hit.transform.parent.name == "10" || hit.transform.parent.name == "11" || hit.transform.parent.name == "12" || hit.transform.parent.name == "13" || hit.transform.parent.name == "14" || hit.transform.parent.name == "15" || hit.transform.parent.name == "16" || hit.transform.parent.name == "17" || hit.transform.parent.name == "18" || hit.transform.parent.name == "19" || hit.transform.parent.name == "20" || hit.transform.parent.name == "21" || hit.transform.parent.name == "22" || hit.transform.parent.name == "23") {
			    StartCoroutine(payBackPressed(hit.transform,tipName));
			}
			
		}
		
	   }
	}
	
	private IEnumerator payOkPressed(Transform button,string payNum){
	    // The animation (0.2 s) is started without waiting on it, and the 0.3 s wait lets it
	    // finish before the result is reported and the tip is hidden.
	    StartCoroutine (btnAnimate(button,0.1f,0.2f));
		yield return new WaitForSeconds (0.3f);
        GameData.getPayInstance().successPay(payNum);
		gameObject.SetActive(false);
	}
	private IEnumerator payBackPressed(Transform button,string payNum){
	    StartCoroutine (btnAnimate(button,0.1f,0.2f));
		yield return new WaitForSeconds (0.3f);
	    GameData.getPayInstance().failPay(payNum);
		gameObject.SetActive(false);
	}


	private IEnumerator testPressed(Transform button){
	    StartCoroutine (btnAnimate(button,0.1f,0.2f));
	    // ~0 sets every bit, so MapTestMoveControl's mask covers all layers again.
	    MapTestMoveControl.mask = ~0;
		yield return new WaitForSeconds (0.3f);
		gameObject.SetActive(false);
	
	}

    private IEnumerator quitOkPressed(Transform button){
		StartCoroutine (btnAnimate(button,0.1f,0.2f));
		yield return new WaitForSeconds (0.3f);
		print("quit ok");
		// Application.Quit has no effect in the editor, so only the log line shows there; the tip
		// stays active since the app is closing.
		Application.Quit();
	}
	
	private IEnumerator quitBackPressed(Transform button){
		StartCoroutine (btnAnimate(button,0.1f,0.2f));
		MapTestMoveControl.mask = ~0;
		yield return new WaitForSeconds (0.3f);
		gameObject.SetActive(false);
	}
	
	private IEnumerator btnAnimate(Transform button, float scaleFactor, float animateTime) {
		// With the 0.1 and 0.2 arguments used here, rate is 5, so t goes from 0 to 1 in about 0.2
		// s. The scale follows original × (1 + 0.1 × sin d), peaking at 1.1 × when d = 90.
		touchState = TouchState.Touching;
		
		//get original size
		Vector3 originalScale = button.localScale;
		
		//scale animate rate
		float rate = 1f/animateTime;
		// d is updated after the scale is applied, so each frame uses the previous frame's angle
		// and the first frame leaves the scale unchanged.
		float t = 0;
		float d = 0;
		
		//animate button in and out by scaling it bigger and smaller
		while (t < 1f) {
			t += Time.deltaTime * rate;
			button.localScale = originalScale + (originalScale * ( scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad) ));
			d = 180 * t;
			yield return new WaitForEndOfFrame();
		}
		// Restores the exact original scale, since the last sine step rarely lands on exactly 180
		// degrees.
		button.localScale = originalScale;
		
		touchState = TouchState.UnTouching;
	}
	

	
}
