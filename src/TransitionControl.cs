/*
 * Plays a looping transition screen: every frame Update scales the background, three clouds and
 * four light objects on their own timers. When the static woKongMoveEnd flag is raised, openTip
 * either starts a one-time payment for the level's transition pay point or goes on directly. Once
 * XyGamePay.payState reports 2 or 3, the scene continues. gotoGameScene moves the player's target
 * level forward or to the gold level (-1) and closes a CloudLoad prefab towards JewelScene. A
 * target level of -1 with BuyGoldLevel stored as 1 skips the tip and goes to JewelScene at once.
 */
using UnityEngine;
using System.Collections;

public class TransitionControl : MonoBehaviour {
	
	public GameObject transitionBg;
	public GameObject transitionCloud1;
	public GameObject transitionCloud2;
	public GameObject transitionCloud3;
	public GameObject transitionLight1;
	public GameObject transitionLight2;
	public GameObject transitionLight3;
	public GameObject transitionLight4;
	public GameObject wukong;
	
    /// <summary>
    /// Static and public so other code can signal the end of the move; Update clears it when it
    /// reacts.
    /// </summary>
    public static bool woKongMoveEnd = false;
    
    /// <summary>
    /// Pay point of the target level, read once in Start; 0 means no payment is offered.
    /// </summary>
    private int payPoint;
    
    private GameObject cloudObj;
    
    private CloudContorl cloudScript;
    
	/// <summary>
	/// Guards the gold-level branch so the CloudLoad prefab is created only once.
	/// </summary>
	private bool gotoGoldLevel = false;
	
	/// <summary>
	/// True only while a payment started by openTip is waiting for its result.
	/// </summary>
	private bool onPayPress = false;
	
	/// <summary>
	/// Keeps openTip to a single call even if woKongMoveEnd is raised again.
	/// </summary>
	private bool alreadyOpenTip = false;
	
	private float time = 0;
	
	public float bgSpeed = 0.05f;
	
	private float leftCloudTime = 0;
	
	private float rightCloudTime = 0;
	
	private float lightTime = 0;
	
	private float thirdCloudTime = 0;
	
	private float lightSpeed = 0.8f;
	
	private bool wuKongMoveEnd = false;
	
	private float wuKongTime = 0;
	
	// Use this for initialization
	public void Start () {
		//process sms pay state
		XyGamePay.payState = 1;
		
		// Read after payState is reset to 1, so the payState check in Update only reacts to a
		// result arriving later.
		payPoint = XyGameMsgImpl.getTransitionPayPoint(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
	}
	
	// Update is called once per frame
	public void Update () {
		// The animation steps run every frame, before and independent of the scene-change checks
		// below.
		doChangeAnim();
		
		leftCloud();
		
		rightCloud();
		
		threeCloud();
		
		lightAnim();
		
		//target level is the gold level, open change scene animate
		if(!gotoGoldLevel && GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() == -1 && PlayerPrefs.GetInt("BuyGoldLevel") == 1){
			// Set before loading so later frames skip this branch even while the cloud is still
			// closing.
			gotoGoldLevel = true;
			
			//load cloud prefab
			cloudObj = Instantiate(Resources.Load("prefabs/CloudLoad", typeof(GameObject)), new Vector3(0,0,0), Quaternion.identity) as GameObject;
			cloudScript = cloudObj.GetComponent("CloudContorl") as CloudContorl;
			
			//follow cloud close event then start jewel scene
			cloudScript.closeCloud("JewelScene");
		}else if(woKongMoveEnd && !alreadyOpenTip){
		    // Cleared at once so a flag raised again does not call openTip twice.
		    woKongMoveEnd = false;
		    		
		    openTip();
		}
		
		//dection pay state
		if(onPayPress && (XyGamePay.payState == 2 || XyGamePay.payState == 3)){
			// Both states 2 and 3 lead on to gotoGameScene; onPayPress is cleared first so it runs
			// once.
			onPayPress = false;
			gotoGameScene();
		}
	}

	
	private void openTip(){
	    alreadyOpenTip = true;
	    
	    // Only a result of 1 can trigger a payment; any other result goes straight on.
	    if(GameData.getResultMsg().getResultInfo().getResult() == 1){
	        // The PlayerPrefs key joins "show", the target level id and the pay point, for example
	        // level 3 with pay point 12 gives "show312". It is set to 1 before paying, so each
	        // level and pay point is offered once.
	        if(payPoint != 0 &&  PlayerPrefs.GetInt("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() + "" + payPoint) != 1 ){
                PlayerPrefs.SetInt("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() + "" + payPoint,1);
                
                onPayPress = true;
                GameData.getPayInstance().pay(payPoint);
            }else{
                gotoGameScene();
            }
        }else{
            gotoGameScene();
        }
	}
	
	private void gotoGameScene(){
	    int currentLevelId = GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId();
        // A current level that is a reward gold level not yet rewarded sends the player to target
        // -1; else a result of 1 advances the target by one, and any other result keeps it.
        if(XyGameMsgImpl.isRewordGoldLevel(currentLevelId)&&XyGameMsgImpl.getAlreadyRewardLevel(currentLevelId)!=1 ){
            GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
        }else if(GameData.getResultMsg().getResultInfo().getResult() == 1){
            GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()+1);
        }
        cloudObj = Instantiate(Resources.Load("prefabs/CloudLoad", typeof(GameObject)), new Vector3(0,0,0), Quaternion.identity) as GameObject;
        cloudScript = cloudObj.GetComponent("CloudContorl") as CloudContorl;
        cloudScript.closeCloud("JewelScene");
	}
	
	
	private void doChangeAnim(){
		time += Time.deltaTime;
		// The background grows from scale 2 by bgSpeed per second; with 0.05 it reaches 2 + 60 ×
		// 0.05 = 5 at 60 s, then snaps back to 2 and starts over.
		if(time <= 60){
				setScaleX(transitionBg, 2 + (time*bgSpeed));
				setScaleY(transitionBg, 2 + (time*bgSpeed));
		}else{
		    
				time = 0;
				setScaleX(transitionBg, 2);
				setScaleY(transitionBg, 2);
				
		}
			
	}
	
	private void openPayTip(string tipName){
		GameObject tip = null;
		tip = Instantiate(Resources.Load("prefabs/TipPrefab", typeof(GameObject)), new Vector3(0,0,0), Quaternion.identity) as GameObject;
		// The instance and its tipName share the tip kind, which TipControl uses for its text and
		// uses again, through the button's parent name, to route clicks.
		tip.name = tipName;
		TipControl tipScript = tip.GetComponent("TipControl") as TipControl;
		tipScript.tipName = tipName;
	}
	
	
	private void leftCloud(){
	    leftCloudTime += Time.deltaTime;
	    if(leftCloudTime>=0.4f){
	        if(leftCloudTime<2){
                // At leftCloudTime = 2 the scale reaches 1 + 1.6 × 9 = 15.4.
                setScaleX(transitionCloud1, 1 + ( leftCloudTime - 0.4f )* 9);
                setScaleY(transitionCloud1, 1 + ( leftCloudTime - 0.4f )* 9);
            }else{
               // Resets to the 0.4 s start rather than 0, so later loops restart at once with no
               // delay; the scale is not changed on this frame.
               leftCloudTime = 0.4f;
            }
	    }
	}

	private void rightCloud(){
	    rightCloudTime += Time.deltaTime;
	    if(rightCloudTime>=0.8f){
	        if(rightCloudTime<2.6f){
                // Grows from 1 after 0.8 s; just before 2.6 s it reaches 1 + 1.8 × 10 = 19, then
                // loops from 0.8.
                setScaleX(transitionCloud2, 1 + ( rightCloudTime - 0.8f )* 10);
                setScaleY(transitionCloud2, 1 + ( rightCloudTime - 0.8f )* 10);
            }else{
               rightCloudTime = 0.8f;
            }
	    }
	}
	
	private void threeCloud(){
	    thirdCloudTime += Time.deltaTime;
	    if(thirdCloudTime>=1.3f){
	        if(thirdCloudTime<3.1f){
                // Starts after 1.3 s and reaches 1 + 1.8 × 9 = 17.2 near 3.1 s before looping from
                // 1.3.
                setScaleX(transitionCloud3, 1 + ( thirdCloudTime - 1.3f )* 9);
                setScaleY(transitionCloud3, 1 + ( thirdCloudTime - 1.3f )* 9);
            }else{
               thirdCloudTime = 1.3f;
            }
	    }
	}
	
	private void lightAnim(){
	    lightTime += Time.deltaTime;
	    // A one-second pulse: with lightSpeed 0.8 the lights grow from 1 to 1.4 by 0.5 s, shrink
	    // back to 1 by 1 s, and the timer resets.
	    if(lightTime < 0.5f){
	        setScaleX(transitionLight1, 1 + lightTime * lightSpeed);
            setScaleX(transitionLight2, 1 + lightTime * lightSpeed);
            setScaleX(transitionLight3, 1 + lightTime * lightSpeed);
            setScaleX(transitionLight4, 1 + lightTime * lightSpeed);
            setScaleY(transitionLight1, 1 + lightTime * lightSpeed);
            setScaleY(transitionLight2, 1 + lightTime * lightSpeed);
            setScaleY(transitionLight3, 1 + lightTime * lightSpeed);
            setScaleY(transitionLight4, 1 + lightTime * lightSpeed);
	    }else if (lightTime < 1){
	        // (1 - lightTime) mirrors the first half, so at 0.5 s both branches give 1.4 and the
	        // pulse has no jump.
	        setScaleX(transitionLight1, 1 + (1 - lightTime) * lightSpeed);
            setScaleX(transitionLight2, 1 + (1 - lightTime) * lightSpeed);
            setScaleX(transitionLight3, 1 + (1 - lightTime) * lightSpeed);
            setScaleX(transitionLight4, 1 + (1 - lightTime) * lightSpeed);
            setScaleY(transitionLight1, 1 + (1 - lightTime) * lightSpeed);
            setScaleY(transitionLight2, 1 + (1 - lightTime) * lightSpeed);
            setScaleY(transitionLight3, 1 + (1 - lightTime) * lightSpeed);
            setScaleY(transitionLight4, 1 + (1 - lightTime) * lightSpeed);
	    }else{
	       lightTime = 0;
	    }
	}
	
	private void setScaleX(GameObject obj, float value){
	    // localScale is a Vector3 struct, so it is copied, changed and assigned back; only one
	    // axis changes and z is kept.
	    Vector3 scale = obj.transform.localScale;
	    scale.x = value;
	    obj.transform.localScale = scale;
	}
	
	private void setScaleY(GameObject obj, float value){
	    Vector3 scale = obj.transform.localScale;
	    scale.y = value;
	    obj.transform.localScale = scale;
	}
	
	private void wuKongAnim(){
	    wuKongTime += Time.deltaTime;
	    // wuKongMoveEnd is set once more than 1.6 s have built up on wuKongTime and is never
	    // cleared here.
	    if(wuKongTime > 1.6f){
	        wuKongMoveEnd = true;
	    }
	}
	
	/* time is move time , waittime is how long before move */
	public IEnumerator moveInBackCloud(GameObject moveObj, Vector3 startPos, Vector3 endPos, float time, float waitTime) {
	
		float i = 0;
		
		//wait waittime then move
		if(waitTime > 0){
			// The delay counts deltaTime one frame at a time, so it ends on the first frame at or
			// past waitTime.
			while (i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		//make sure move 
		i = 0;
		
		//move animate rate
		float rate = 1f / time;
		
		//move from startpos to endpos
		while (i < 1f) {
			// i is normalised progress; rate = 1 / time, so with time 0.5 it goes from 0 to 1 in
			// about 0.5 s.
			i += Time.deltaTime * rate;
			// The eased value from Tween.easeOutBack on 0 to 1 sets the blend between startPos and
			// endPos.
			moveObj.transform.position = Vector3.Lerp(startPos, endPos,Tween.easeOutBack(0,1,i));
			yield return null;
		}
		
		//when move end , maybe have not move end , so we force it
		moveObj.transform.position = endPos;
		
	}
	
	/* time is zoom time , waittime is how long before zoom */
	public IEnumerator scaleObj(GameObject moveObj, Vector3 startScale, Vector3 endScale, float time, float waitTime) {
        
		float i = 0;
        
        //wait waittime then move
        if(waitTime > 0){
            // Same delay and progress scheme as moveInBackCloud, applied to localScale instead of
            // position.
            while (i < waitTime) {
                i += Time.deltaTime;
                yield return null;
            }
        }
        //make sure move    
        i = 0;
        
        //scale animate rate
        float rate = 1f / time;
        
        //scale from startscale to endscale
        while (i < 1f) {
            i += Time.deltaTime * rate;
            moveObj.transform.localScale = Vector3.Lerp(startScale, endScale,Tween.easeOutBack(0,1,i));
            yield return null;
        }
        
		//when scale end , maybe have not scale end , so we force it
        moveObj.transform.localScale = endScale;
        
	}
	
	

}
