/*
 * Runs the level-select map: it scrolls a tall background with one finger, places pass, current,
 * next and reward level markers at fixed map coordinates, and turns taps into level starts, sound
 * toggles, menu actions and pay requests. Start reads the saved sound and first-tip settings and
 * launches initLevelInfo, which builds the markers and only then sets canTouch; after a win it
 * also plays a pass animation. Each frame, Update polls the pay state and applies the drag scroll.
 * When no drag is in progress, it raycasts under the pointer and hands taps to ScanForInput. The
 * static mask limits which layer that raycast can hit, and is narrowed to the tip or cloud layer
 * while those overlays are up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapTestMoveControl : MonoBehaviour{
	
    
    /// <summary>
    /// Animate sets this to Touching for the length of a button press animation. dealInput starts a
    /// new ScanForInput only while it is UnTouching, so no second tap is taken mid-animation.
    /// </summary>
    private TouchState touchState = TouchState.UnTouching;
    /// <summary>
    /// Result of the point raycast under the pointer; dealInput replaces it every frame.
    /// </summary>
    private RaycastHit2D hit;
    private Vector3 inputPos;
    public GameObject mapBgLayer;
    /// <summary>
    /// Holds MOVE_ON while a finger is dragging and MOVE_END after it rests or lifts. It starts at
    /// 0, which is neither value, so taps are read before any touch happens.
    /// </summary>
    private int moveState;
    [System.NonSerialized]
    public const int MOVE_ON = 1;
    [System.NonSerialized]
    public const int MOVE_END = 2;
    /// <summary>
    /// Pass-level markers; slot i shows level i + 1 and sits at LevelPositions[i + 1].
    /// </summary>
    private GameObject[] levels;
    /// <summary>
    /// Map-space anchor for each level, indexed by level id. A marker's world y is its anchor's y
    /// plus the background's current y.
    /// </summary>
    private Vector3[] LevelPositions;
    private int currentLevel;
    private int newOpenLevel;
    public GameObject mapSetting;
    public GameObject voiceBgControl;
    public GameObject voiceSoundControl;
    public GameObject mapBack;
    /// <summary>
    /// True while the settings buttons are hidden, meaning the next map_setting tap shows them.
    /// </summary>
    private bool setChoiceOpen = true;
    private GameObject cloudObj;
    private CloudContorl cloudScript;
    public GameObject tipFinger;
    private bool firstLogin;
    public GameObject mapStone;
    /// <summary>
    /// Gates touchToMove. It is cleared while the first-login tip runs and while the win-return
    /// sequence plays.
    /// </summary>
    private bool canMove = true;
    private bool canTouch = true;
    public GameObject wukong;
    private int moveSpace;
    [System.NonSerialized]
    public static LayerMask mask = -1;
    [System.NonSerialized]
    public static bool backFromResult = false;
    private bool onPayProcess;
    /// <summary>
    /// Tells Update what to do once a payment finishes: 2 goes to the game scene, 1 restores the
    /// full raycast mask.
    /// </summary>
    private int payInfo;
    [System.NonSerialized]
    public const int PAY_FOR_BUG_GOLD = 1;
    [System.NonSerialized]
    public const int PAY_FROM_RESULT = 2;
    private int payPoint;
    /// <summary>
    /// Set when a level is launched; it makes Update run the zoom in moveBgLayer.
    /// </summary>
    private bool moveLayer;
    public float moveLayerTime;
    private Vector2 leftFingerPos = Vector2.zero;
    private Vector2 leftFingerLastPos = Vector2.zero;
    private Vector2 leftFingerMoveBy = Vector2.zero;
    private float slideMagnitudeX;
    private float slideMagnitudeY;
    private bool moveToNewLevel = false;
    private float moveToNewLevelTime = 0;
    private GameObject rewardLevel;
    /// <summary>
    /// Number of pass markers held in levels, which also sizes initRoute's route range.
    /// </summary>
    private int normalLevel;
    private GameObject currentLevelObj;
    private GameObject justPassLevelObj;
    private GameObject nextLevelObj;
    
    
    public void  Start (){
        // Taps stay off until initLevelInfo has built the markers.
        canTouch = false;
        wukong.SetActive(false);
        mask = -1;
        // The coroutine runs up to its first yield at once, so cloudScript is set before anything
        // later calls closeCloud.
        StartCoroutine_Auto(openCloud());
        // GetInt returns 0 for a missing key, so both a fresh install and a stored 0 show the
        // pointing-finger tip.
        if (!PlayerPrefs.HasKey("firstTip") || PlayerPrefs.GetInt("firstTip") == 0){
            firstLogin = true;
        }
        else{
            firstLogin = false;
            Object.Destroy(tipFinger);
        }
        voiceBgControl.SetActive(false);
        voiceSoundControl.SetActive(false);
        mapBack.SetActive(false);
        // The sprites are set from the saved settings here, so the toggle handlers in ScanForInput
        // can read the current on/off state from the sprite name.
        initVoiceImg();
        initVoiceSet();
        // currentLevel must be set before initLevelInfo indexes LevelPositions with it.
        currentLevel = GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId();
        StartCoroutine_Auto(initLevelInfo());
    }
    
    /// <summary>
    /// Moves the tip finger to a point just right of and below level 1's anchor, then back, taking
    /// 0.5 s each way.
    /// </summary>
    private void  moveTipFinger (){
        Vector3 endPos = new Vector3(LevelPositions[1].x + 0.6f, LevelPositions[1].y - 1.1f, 0);
        StartCoroutine_Auto(moveOnEaseOutBack(tipFinger.transform, tipFinger.transform.position, endPos, 0.5f, 0));
    }
    
    /// <summary>
    /// Spawns the cloud overlay at the origin and asks it to open, revealing the map.
    /// </summary>
    private IEnumerator  openCloud (){
        cloudObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/CloudLoad"), new Vector3(0, 0, 0), Quaternion.identity);
        cloudScript = ((CloudContorl)(cloudObj.GetComponent("CloudContorl")));
        cloudScript.openCloud();
        yield return new WaitForSeconds(1.1f);
    }
    
    private void  showPayTip (){
        payPoint = XyGameMsgImpl.getTransitionPayPoint(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
        if (payPoint != 0 && PlayerPrefs.GetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint) != 1){
            PlayerPrefs.SetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint, 1);
            onPayProcess = true;
            payInfo = 2;
            GameData.getPayInstance().pay(payPoint);
        }
    }
    
    /// <summary>
    /// Reached from Update after a transition payment finishes; it closes the cloud, passing the
    /// JewelScene scene name.
    /// </summary>
    private void  gotoGameScene (){
        cloudScript.closeCloud("JewelScene");
    }
    
    public void  Update (){
        // payState 2 and 3 both count as the end of a payment; any other value keeps the wait
        // going.
        if (onPayProcess){
            if (payInfo == 2){
                if (XyGamePay.payState == 2 || XyGamePay.payState == 3){
                    onPayProcess = false;
                    gotoGameScene();
                }
            }
            else if (payInfo == 1){
                if (XyGamePay.payState == 2 || XyGamePay.payState == 3){
                    onPayProcess = false;
                    mask = -1;
                }
            }
        }
        if (canMove){
            touchToMove();
        }
        // Taps are ignored during a drag and until the markers are built.
        if (moveState != MOVE_ON && canTouch){
            dealInput();
        }
        // While the first-login tip is up, scrolling is frozen so the finger stays lined up with
        // level 1's marker.
        if (firstLogin){
            canMove = false;
            moveTipFinger();
        }
        if (moveLayer){
            moveBgLayer();
        }
        if (moveToNewLevel){
            moveToNewOpenLevel();
        }
    }
    
    /// <summary>
    /// Zooms in for the first 0.7 s after a level is launched. The background grows to 1 + t/3 and
    /// each pass marker to 1 + t, so at t = 0.35 they are 1.117 and 1.35. After 0.7 s the last
    /// scale is kept.
    /// </summary>
    private void  moveBgLayer (){
        moveLayerTime += Time.deltaTime;
        if (moveLayerTime < 0.7f){
            Vector3 tmpScale = mapBgLayer.transform.localScale;
            tmpScale.x = 1 + moveLayerTime / 3;
            mapBgLayer.transform.localScale = tmpScale;
            Vector3 tmpScale2 = mapBgLayer.transform.localScale;
            tmpScale2.y = 1 + moveLayerTime / 3;
            mapBgLayer.transform.localScale = tmpScale2;
            for (int n = 0; n < levels.Length; n++){
                Vector3 tmpScale3 = levels[n].transform.localScale;
                tmpScale3.x = 1 + moveLayerTime;
                levels[n].transform.localScale = tmpScale3;
                Vector3 tmpScale4 = levels[n].transform.localScale;
                tmpScale4.y = 1 + moveLayerTime;
                levels[n].transform.localScale = tmpScale4;
            }
        }
    }
    
    /// <summary>
    /// Scrolls the map vertically with the first touch, clamps the scroll, then moves every marker
    /// to match the background.
    /// </summary>
    private void  touchToMove (){
        if (Input.touchCount > 0){
            Touch t = Input.GetTouch(0);
            // Began only records the start point; nothing moves on that frame.
            if (t.phase == TouchPhase.Began){
                leftFingerPos = t.position;
            }
            else if (t.phase == TouchPhase.Moved){
                moveState = MOVE_ON;
                // Only the y part of this frame's finger movement is used, as a fraction of screen
                // height: 100 px on a 1000 px screen gives 0.1.
                leftFingerMoveBy = t.position - leftFingerPos;
                leftFingerLastPos = leftFingerPos;
                leftFingerPos = t.position;
                slideMagnitudeY = leftFingerMoveBy.y / Screen.height;
            }
            else if (t.phase == TouchPhase.Stationary){
                leftFingerPos = t.position;
                slideMagnitudeY = 0;
                moveState = MOVE_END;
            }
            else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled){
                slideMagnitudeY = 0;
                moveState = MOVE_END;
            }
        }
        // The background moves 11 units per screen height of drag and the stone layer 15, so the
        // stone layer moves faster. A value of 0.1 moves them by 1.1 and 1.5.
        float bgNewY = mapBgLayer.transform.position.y + slideMagnitudeY * 11;
        Vector3 bgPos = mapBgLayer.transform.position;
        bgPos.y = bgNewY;
        mapBgLayer.transform.position = bgPos;
        float stoneNewY = mapStone.transform.position.y + slideMagnitudeY * 15;
        Vector3 stonePos = mapStone.transform.position;
        stonePos.y = stoneNewY;
        mapStone.transform.position = stonePos;
        // The background's y is kept between -32.55 and 0; at the top bound the stone layer is
        // pinned to 2.5.
        if (mapBgLayer.transform.position.y > 0){
            Vector3 bgTopPos = mapBgLayer.transform.position;
            bgTopPos.y = 0;
            mapBgLayer.transform.position = bgTopPos;
            Vector3 stoneTopPos = mapStone.transform.position;
            stoneTopPos.y = 2.5f;
            mapStone.transform.position = stoneTopPos;
        }
        if (mapBgLayer.transform.position.y < -32.55f){
            Vector3 bgBottomPos = mapBgLayer.transform.position;
            bgBottomPos.y = -32.55f;
            mapBgLayer.transform.position = bgBottomPos;
            slideMagnitudeY = 0;
        }
        // Only y is rewritten, so each marker keeps its x.
        for (int i = 0; i < normalLevel; i++){
            float levelY = LevelPositions[i + 1].y + mapBgLayer.transform.position.y;
            Vector3 levelPos = levels[i].transform.position;
            levelPos.y = levelY;
            levels[i].transform.position = levelPos;
        }
        if (rewardLevel != null){
            float rewardY = LevelPositions[currentLevel].y + mapBgLayer.transform.position.y;
            Vector3 rewardPos = rewardLevel.transform.position;
            rewardPos.y = rewardY;
            rewardLevel.transform.position = rewardPos;
        }
        if (nextLevelObj != null){
            float nextY = LevelPositions[currentLevel].y + mapBgLayer.transform.position.y;
            Vector3 nextPos = nextLevelObj.transform.position;
            nextPos.y = nextY;
            nextLevelObj.transform.position = nextPos;
        }
        if (justPassLevelObj != null){
            // The just-passed marker belongs to level currentLevel - 1, so it uses that level's
            // anchor.
            float justPassY = LevelPositions[currentLevel - 1].y + mapBgLayer.transform.position.y;
            Vector3 justPassPos = justPassLevelObj.transform.position;
            justPassPos.y = justPassY;
            justPassLevelObj.transform.position = justPassPos;
        }
        if (currentLevelObj != null){
            float currentY = LevelPositions[currentLevel].y + mapBgLayer.transform.position.y;
            Vector3 currentPos = currentLevelObj.transform.position;
            currentPos.y = currentY;
            currentLevelObj.transform.position = currentPos;
        }
    }
    
    /// <summary>
    /// Scrolls so the current level's anchor sits at world y 0, then clamps to the same bounds as
    /// touchToMove. Level 20 at 8.4872 gives -8.4872; level 1 at -2.55 gives 2.55, which is clamped
    /// to 0.
    /// </summary>
    private void  initStartPosition (){
        float mapBgOriginY = -LevelPositions[currentLevel].y;
        Vector3 startPos = mapBgLayer.transform.position;
        startPos.y = mapBgOriginY;
        mapBgLayer.transform.position = startPos;
        if (mapBgLayer.transform.position.y > 0){
            Vector3 topPos = mapBgLayer.transform.position;
            topPos.y = 0;
            mapBgLayer.transform.position = topPos;
        }
        if (mapBgLayer.transform.position.y < -32.55f){
            Vector3 bottomPos = mapBgLayer.transform.position;
            bottomPos.y = -32.55f;
            mapBgLayer.transform.position = bottomPos;
        }
    }
    
    private void  moveToNewOpenLevel (){
        moveToNewLevelTime += Time.deltaTime;
        if (moveToNewLevelTime <= Mathf.Abs(LevelPositions[currentLevel].y - LevelPositions[currentLevel - 1].y)){
            float moveDis = -Time.deltaTime;
            Vector3 movePos = mapBgLayer.transform.position;
            movePos.y = moveDis;
            mapBgLayer.transform.position = movePos;
        }
        if (mapBgLayer.transform.position.y > 0){
            Vector3 topPos = mapBgLayer.transform.position;
            topPos.y = 0;
            mapBgLayer.transform.position = topPos;
        }
        if (mapBgLayer.transform.position.y < -32.55f){
            Vector3 bottomPos = mapBgLayer.transform.position;
            bottomPos.y = -32.55f;
            mapBgLayer.transform.position = bottomPos;
        }
    }
    
    private void  dealInput (){
        // The mouse position is used for both mouse and touch input.
        inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        inputPos.z = 0;
        // A zero direction with a 0.1 distance makes this a point query for the collider under the
        // pointer, filtered by mask.
        hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
        if (touchState == TouchState.UnTouching){
            // A new scan starts every frame while no press animation runs. Each one runs to its
            // first yield at once and ends there unless the button went down this frame.
            StartCoroutine_Auto(ScanForInput());
        }
        // The Android back key opens the quit prompt.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
            openTip("quitTip");
        }
    }
    
    /// <summary>
    /// Handles one tap based on the hit object's name. The button branches wait 0.3 s for the press
    /// animation before they act.
    /// </summary>
    private IEnumerator  ScanForInput (){
        // dealInput replaces the field every frame, so the tap's own hit is kept for after the waits.
        RaycastHit2D hit = this.hit;
        if (HasInput() && hit.collider != null){
            if (PlayerPrefs.GetInt("SoundVoice") == 1){
                SoundManager.getInstance().Play("pop");
            }
            if (hit.transform.name == "rewardLevel"){
                payPoint = XyGameMsgImpl.getTransitionPayPoint(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                // The payment key is "show" + target id + pay point, so target 5 with pay point 3
                // gives show53. Once that key holds 1, the payment is not offered again for that
                // pair.
                if (backFromResult && payPoint != 0 && PlayerPrefs.GetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint) != 1){
                    backFromResult = false;
                    PlayerPrefs.SetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint, 1);
                    onPayProcess = true;
                    payInfo = 2;
                    // The reward level uses target id -1, as rewardLevelPressed does. Update goes
                    // to the game scene once the payment finishes.
                    GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
                    GameData.getPayInstance().pay(payPoint);
                }
                else{
                    StartCoroutine_Auto(rewardLevelPressed(hit.transform));
                }
            }
            if (hit.transform.name == "map_level_bg"){
                for (int i = 1; i <= currentLevel; i++){
                    // The collider can sit one or two levels below the levelN root, so both the
                    // parent and the grandparent names are checked; one level below, the grandparent
                    // may be missing. Only levels up to currentLevel can be started.
                    if (hit.transform.parent.name == "level" + i || (hit.transform.parent.parent != null && hit.transform.parent.parent.name == "level" + i)){
                        // Starting level 1 ends the first-login tip for good by storing firstTip =
                        // 1.
                        if (i == 1 && firstLogin){
                            firstLogin = false;
                            tipFinger.SetActive(false);
                            PlayerPrefs.SetInt("firstTip", 1);
                        }
                        payPoint = XyGameMsgImpl.getTransitionPayPoint(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
                        // The payment is offered only for the player's current level, only after a
                        // result screen, and only once per key.
                        if (backFromResult && i == GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId() && payPoint != 0 && PlayerPrefs.GetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint) != 1){
                            backFromResult = false;
                            PlayerPrefs.SetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint, 1);
                            onPayProcess = true;
                            payInfo = 2;
                            GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(i);
                            GameData.getPayInstance().pay(payPoint);
                        }
                        else{
                            GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(i);
                            StartCoroutine_Auto(playPressed(hit.transform));
                        }
                    }
                }
            }
            // The stored value follows the sprite, which initVoiceImg set from BgVoice in Start.
            if (hit.transform.name == "voice_bg_control"){
                StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                if (((SpriteRenderer)(voiceBgControl.GetComponent(typeof(SpriteRenderer)))).sprite.name == "voice_on_bg"){
                    ((SpriteRenderer)(voiceBgControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_off_bg", typeof(Sprite));
                    // Turning music off also stops what is playing; turning it on restarts
                    // welcome_music.
                    PlayerPrefs.SetInt("BgVoice", 0);
                    AudioManager.getInstance().setAllowPlay(false);
                    AudioManager.getInstance().Stop();
                }
                else{
                    ((SpriteRenderer)(voiceBgControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_on_bg", typeof(Sprite));
                    PlayerPrefs.SetInt("BgVoice", 1);
                    AudioManager.getInstance().setAllowPlay(true);
                    AudioManager.getInstance().Play("welcome_music");
                }
            }
            if (hit.transform.name == "voice_sound_control"){
                StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                if (((SpriteRenderer)(voiceSoundControl.GetComponent(typeof(SpriteRenderer)))).sprite.name == "voice_on_sound"){
                    ((SpriteRenderer)(voiceSoundControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_off_sound", typeof(Sprite));
                    // Turning effects off also calls Clean on the sound manager; turning them on
                    // only allows new sounds to play.
                    PlayerPrefs.SetInt("SoundVoice", 0);
                    SoundManager.getInstance().setAllowPlay(false);
                    SoundManager.getInstance().Clean();
                }
                else{
                    ((SpriteRenderer)(voiceSoundControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_on_sound", typeof(Sprite));
                    PlayerPrefs.SetInt("SoundVoice", 1);
                    SoundManager.getInstance().setAllowPlay(true);
                }
            }
            // Buys gold with pay point 5. payInfo 1 makes Update restore the full mask when the
            // payment finishes, instead of leaving the scene.
            if (hit.transform.name == "gold_pay"){
                StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                onPayProcess = true;
                payInfo = 1;
                GameData.getPayInstance().pay(5);
            }
            if (hit.transform.name == "map_back"){
                StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                openTip("quitTip");
            }
            if (hit.transform.name == "map_setting"){
                StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                // Shows or hides the music, sound and back buttons together and flips
                // setChoiceOpen.
                if (setChoiceOpen){
                    voiceBgControl.SetActive(true);
                    voiceSoundControl.SetActive(true);
                    mapBack.SetActive(true);
                    setChoiceOpen = false;
                }
                else{
                    voiceBgControl.SetActive(false);
                    voiceSoundControl.SetActive(false);
                    mapBack.SetActive(false);
                    setChoiceOpen = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Launches the reward level with target id -1, then runs the same zoom and cloud close as
    /// playPressed.
    /// </summary>
    private IEnumerator  rewardLevelPressed (Transform button){
        StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
        yield return new WaitForSeconds(0.3f);
        GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
        // Only the CLOUD layer stays hittable, so map taps no longer register while the transition
        // runs.
        mask = 1 << LayerMask.NameToLayer("CLOUD");
        moveLayer = true;
        cloudScript.closeCloud("JewelScene");
    }
    
    private bool  HasInput (){
        // Button-down is true only on the frame of the press, so each tap is handled once.
        return Input.GetMouseButtonDown(0);
    }
    
    /// <summary>
    /// Narrows the raycast to the TIP layer so the map behind a tip can't be tapped. The quit tip
    /// uses its own prefab at y 2.5; any other name gets the generic tip prefab, which is named
    /// after it and handed that name.
    /// </summary>
    private void  openTip (string tipName){
        mask = 1 << LayerMask.NameToLayer("TIP");
        GameObject tipWindow = null;
        if (tipName == "quitTip"){
            tipWindow = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/quitGameTip"), new Vector3(0, 2.5f, 0), Quaternion.identity);
        }
        else{
            tipWindow = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/TipPrefab"), new Vector3(0, 0, 0), Quaternion.identity);
            tipWindow.name = tipName;
            TipControl tipWindowScript = ((TipControl)(tipWindow.GetComponent("TipControl")));
            tipWindowScript.tipName = tipName;
        }
    }
    
    /// <summary>
    /// Applies the stored music and sound settings to the audio managers and skips a manager with
    /// no instance. A missing key counts as off.
    /// </summary>
    private void  initVoiceSet (){
        if (PlayerPrefs.GetInt("BgVoice") == 1){
            if (AudioManager.getInstance() != null){
                AudioManager.getInstance().Play("welcome_music");
                AudioManager.getInstance().setAllowPlay(true);
            }
        }
        else{
            if (AudioManager.getInstance() != null){
                AudioManager.getInstance().Stop();
                AudioManager.getInstance().setAllowPlay(false);
            }
        }
        if (PlayerPrefs.GetInt("SoundVoice") != 1){
            if (SoundManager.getInstance() != null){
                SoundManager.getInstance().Clean();
                SoundManager.getInstance().setAllowPlay(false);
            }
        }
        else{
            if (SoundManager.getInstance() != null){
                SoundManager.getInstance().setAllowPlay(true);
            }
        }
    }
    
    private void  initVoiceImg (){
        if (PlayerPrefs.GetInt("BgVoice") == 1){
            ((SpriteRenderer)(voiceBgControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_on_bg", typeof(Sprite));
        }
        else{
            ((SpriteRenderer)(voiceBgControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_off_bg", typeof(Sprite));
        }
        if (PlayerPrefs.GetInt("SoundVoice") == 1){
            ((SpriteRenderer)(voiceSoundControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_on_sound", typeof(Sprite));
        }
        else{
            ((SpriteRenderer)(voiceSoundControl.GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("voice_off_sound", typeof(Sprite));
        }
    }
    
    private IEnumerator  initLevelInfo (){
        // Holds index 0 plus one slot per level. initLevelPosition writes indices 0 to 60, so
        // levelTotle must be at least 60.
        LevelPositions = new Vector3[(XyGameMsgImpl.levelTotle + 1)];
        initLevelPosition();
        initStartPosition();
        // After a win, levels 1 to currentLevel - 2 get pass markers, level currentLevel - 1 gets
        // the pass animation, and level currentLevel gets the next or reward marker. For
        // currentLevel 5 that gives pass markers 1 to 3, the animation on 4 and the next marker on
        // 5.
        if (LevelResultInfoManager.ResultAction == LevelResultInfoManager.GO_TO_NEXT_LEVEL || LevelResultInfoManager.ResultAction == LevelResultInfoManager.BACK_TO_MAP_WIN){
            canMove = false;
            normalLevel = currentLevel - 2;
            initRoute();
            levels = new GameObject[normalLevel];
            for (int i = 0; i < normalLevel; i++){
                initLevel(i, LevelPositions[i + 1]);
            }
            // The timed waits let the markers appear and the pass animation play before the next
            // marker shows.
            yield return new WaitForSeconds(0.5f);
            wukong.SetActive(true);
            justPassLevelObj = new GameObject();
            justPassLevelObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/MapCurrentLevel"), LevelPositions[currentLevel - 1], Quaternion.identity);
            MapCurrentLevelControl justPassScript = ((MapCurrentLevelControl)(justPassLevelObj.GetComponent("MapCurrentLevelControl")));
            StartCoroutine_Auto(justPassScript.showPassAnim(currentLevel - 1));
            justPassLevelObj.name = "level" + (currentLevel - 1);
            yield return new WaitForSeconds(2.5f);
            // An unclaimed gold-reward level replaces the normal next-level marker. It is named
            // rewardLevel so that ScanForInput recognises it.
            if (XyGameMsgImpl.isRewordGoldLevel(currentLevel) && XyGameMsgImpl.getAlreadyRewardLevel(currentLevel) != 1){
                rewardLevel = new GameObject();
                rewardLevel = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/reward_gold_level"), LevelPositions[currentLevel], Quaternion.identity);
                rewardLevel.name = "rewardLevel";
            }
            else{
                nextLevelObj = new GameObject();
                nextLevelObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/MapNextLevel"), LevelPositions[currentLevel], Quaternion.identity);
                MapNextLevelControl nextScript = ((MapNextLevelControl)(nextLevelObj.GetComponent("MapNextLevelControl")));
                nextScript.fillLevelInfo(currentLevel);
                nextLevelObj.name = "level" + currentLevel;
            }
            // Resets the pay state so that Update waits for a fresh payment to finish.
            XyGamePay.payState = 1;
            payPoint = XyGameMsgImpl.getTransitionPayPoint(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
            // Only GO_TO_NEXT_LEVEL moves into the next level by itself after 1.5 s, going through
            // the transition payment the first time its key is seen. BACK_TO_MAP_WIN stays on the
            // map.
            if (LevelResultInfoManager.ResultAction == LevelResultInfoManager.GO_TO_NEXT_LEVEL){
                yield return new WaitForSeconds(1.5f);
                if (payPoint != 0 && PlayerPrefs.GetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint) != 1){
                    PlayerPrefs.SetInt((("show" + GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()) + string.Empty) + payPoint, 1);
                    onPayProcess = true;
                    payInfo = 2;
                    if (XyGameMsgImpl.isRewordGoldLevel(currentLevel) && XyGameMsgImpl.getAlreadyRewardLevel(currentLevel) != 1){
                        GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
                    }
                    else{
                        GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(currentLevel);
                    }
                    GameData.getPayInstance().pay(payPoint);
                }
                else{
                    if (XyGameMsgImpl.isRewordGoldLevel(currentLevel) && XyGameMsgImpl.getAlreadyRewardLevel(currentLevel) != 1){
                        GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(-1);
                    }
                    else{
                        GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(currentLevel);
                    }
                    mask = 1 << LayerMask.NameToLayer("CLOUD");
                    moveLayer = true;
                    cloudScript.closeCloud("JewelScene");
                }
            }
            canMove = true;
            // Cleared once the win sequence has been handled.
            LevelResultInfoManager.ResultAction = 0;
        }
        else{
            // Without a win, levels 1 to currentLevel - 1 get pass markers and level currentLevel
            // gets the next or reward marker. For currentLevel 1 there are no pass markers.
            normalLevel = currentLevel - 1;
            initRoute();
            levels = new GameObject[normalLevel];
            for (int n = 0; n < normalLevel; n++){
                initLevel(n, LevelPositions[n + 1]);
            }
            yield return new WaitForSeconds(1.0f);
            if (XyGameMsgImpl.isRewordGoldLevel(currentLevel) && XyGameMsgImpl.getAlreadyRewardLevel(currentLevel) != 1){
                rewardLevel = new GameObject();
                rewardLevel = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/reward_gold_level"), LevelPositions[currentLevel], Quaternion.identity);
                rewardLevel.name = "rewardLevel";
            }
            else{
                currentLevelObj = new GameObject();
                currentLevelObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/MapNextLevel"), LevelPositions[currentLevel], Quaternion.identity);
                MapNextLevelControl script = ((MapNextLevelControl)(currentLevelObj.GetComponent("MapNextLevelControl")));
                script.fillLevelInfo(currentLevel);
                currentLevelObj.name = "level" + currentLevel;
            }
        }
        canTouch = true;
    }
    
    /// <summary>
    /// Switches routes map_route3 through map_route(2 * normalLevel + 2) to the map_route sprite,
    /// two segments per pass marker. With normalLevel 3 that is map_route3 to map_route8. Array
    /// slots 0 and 1 stay empty, and every name in range must exist in the scene.
    /// </summary>
    private void  initRoute (){
        GameObject[] routes = new GameObject[normalLevel * 2 + 2];
        for (int i = 2; i < normalLevel * 2 + 2; i++){
            routes[i] = GameObject.Find("map_route" + (i + 1));
            ((SpriteRenderer)(routes[i].GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("map_route", typeof(Sprite));
        }
    }
    
    private void  showNewRoute (){
        GameObject[] newRoute = new GameObject[2];
        newRoute[0] = GameObject.Find("map_route" + (normalLevel * 2 + 3));
        ((SpriteRenderer)(newRoute[0].GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("map_route", typeof(Sprite));
        newRoute[1] = GameObject.Find("map_route" + (normalLevel * 2 + 4));
        ((SpriteRenderer)(newRoute[1].GetComponent(typeof(SpriteRenderer)))).sprite = (Sprite)Resources.Load("map_route", typeof(Sprite));
    }
    
    /// <summary>
    /// Spawns the pass marker for slot level, showing level level + 1. It is named levelN so that
    /// ScanForInput can match taps on it.
    /// </summary>
    private void  initLevel (int level, Vector3 position){
        levels[level] = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/MapPassLevel"), position, Quaternion.identity);
        MapLevelControl script = ((MapLevelControl)(levels[level].GetComponent("MapLevelControl")));
        script.fillLevelInfo(level + 1);
        levels[level].name = "level" + (level + 1);
    }
    
    /// <summary>
    /// Anchors for level ids 0 to 60 in background-local units; touchToMove adds the background's y
    /// to them.
    /// </summary>
    private void  initLevelPosition (){
        LevelPositions[0] = new Vector3(-2.2f, -1.25f, 0);
        LevelPositions[1] = new Vector3(-2, -2.55f, 0);
        LevelPositions[2] = new Vector3(-2.21f, -3.66f, 0);
        LevelPositions[3] = new Vector3(-0.85f, -4.1f, 0);
        LevelPositions[4] = new Vector3(0.75f, -4.07f, 0);
        LevelPositions[5] = new Vector3(2.4f, -4.2f, 0);
        LevelPositions[6] = new Vector3(1.6f, -2.65f, 0);
        LevelPositions[7] = new Vector3(1.86f, -1.12f, 0);
        LevelPositions[8] = new Vector3(0.59f, -0.37f, 0);
        LevelPositions[9] = new Vector3(0.423f, 0.976f, 0);
        LevelPositions[10] = new Vector3(-1.27f, 0.33f, 0);
        LevelPositions[11] = new Vector3(-1, 1.6f, 0);
        LevelPositions[12] = new Vector3(0.11f, 2.4f, 0);
        LevelPositions[13] = new Vector3(1.12f, 3.3f, 0);
        LevelPositions[14] = new Vector3(-0.26f, 3.87f, 0);
        LevelPositions[15] = new Vector3(0.534f, 4.86f, 0);
        LevelPositions[16] = new Vector3(1.45f, 6.5f, 0);
        LevelPositions[17] = new Vector3(-0.11f, 6.74f, 0);
        LevelPositions[18] = new Vector3(0.88f, 7.8f, 0);
        LevelPositions[19] = new Vector3(1.5f, 8.76f, 0);
        LevelPositions[20] = new Vector3(-0.055f, 8.4872f, 0);
        LevelPositions[21] = new Vector3(-1.55f, 9.0125f, 0);
        LevelPositions[22] = new Vector3(-1.16f, 10.123f, 0);
        LevelPositions[23] = new Vector3(-1.215f, 11.12f, 0);
        LevelPositions[24] = new Vector3(0.018f, 10.93f, 0);
        LevelPositions[25] = new Vector3(1.473f, 11.19f, 0);
        LevelPositions[26] = new Vector3(0.35f, 12.39f, 0);
        LevelPositions[27] = new Vector3(-1.09f, 13.33f, 0);
        LevelPositions[28] = new Vector3(0.313f, 14.14f, 0);
        LevelPositions[29] = new Vector3(0.055f, 15.15f, 0);
        LevelPositions[30] = new Vector3(-1.29f, 15.76f, 0);
        LevelPositions[31] = new Vector3(-2.17f, 16.554f, 0);
        LevelPositions[32] = new Vector3(-2.6f, 17.8f, 0);
        LevelPositions[33] = new Vector3(-1.38f, 18.9f, 0);
        LevelPositions[34] = new Vector3(-0.77f, 17.7f, 0);
        LevelPositions[35] = new Vector3(0.68f, 18.22f, 0);
        LevelPositions[36] = new Vector3(2.025f, 18.73f, 0);
        LevelPositions[37] = new Vector3(1.27f, 19.63f, 0);
        LevelPositions[38] = new Vector3(2.725f, 20.374f, 0);
        LevelPositions[39] = new Vector3(1.42f, 21.19f, 0);
        LevelPositions[40] = new Vector3(-0.46f, 20.78f, 0);
        LevelPositions[41] = new Vector3(-1.564f, 21.171f, 0);
        LevelPositions[42] = new Vector3(-1.05f, 22.533f, 0);
        LevelPositions[43] = new Vector3(0.68f, 22.96f, 0);
        LevelPositions[44] = new Vector3(1.95f, 23.62f, 0);
        LevelPositions[45] = new Vector3(1.896f, 24.982f, 0);
        LevelPositions[46] = new Vector3(0.0552f, 25.498f, 0);
        LevelPositions[47] = new Vector3(-1.436f, 26.3f, 0);
        LevelPositions[48] = new Vector3(-0.607f, 27.257f, 0);
        LevelPositions[49] = new Vector3(0.2945f, 28.288f, 0);
        LevelPositions[50] = new Vector3(1.1598f, 27.276f, 0);
        LevelPositions[51] = new Vector3(2.3013f, 28.049f, 0);
        LevelPositions[52] = new Vector3(1.896f, 29.08f, 0);
        LevelPositions[53] = new Vector3(1.3255f, 30.129f, 0);
        LevelPositions[54] = new Vector3(0.0368f, 30.479f, 0);
        LevelPositions[55] = new Vector3(-1.454f, 31.087f, 0);
        LevelPositions[56] = new Vector3(-2.117f, 32.509f, 0);
        LevelPositions[57] = new Vector3(-0.718f, 33.282f, 0);
        LevelPositions[58] = new Vector3(1.3255f, 33.135f, 0);
        LevelPositions[59] = new Vector3(1.6753f, 34.258f, 0);
        LevelPositions[60] = new Vector3(2, 35.2f, 0);
    }
    
    /// <summary>
    /// Plays the touch sound and press animation, then launches the target level the caller already
    /// set: it narrows mask to CLOUD, starts the zoom and closes the cloud with JewelScene.
    /// </summary>
    private IEnumerator  playPressed (Transform button){
        SoundManager.getInstance().Play("map_touch_in");
        StartCoroutine(Animate(button, 0.1f, 0.2f));
        yield return new WaitForSeconds(0.3f);
        mask = 1 << LayerMask.NameToLayer("CLOUD");
        moveLayer = true;
        cloudScript.closeCloud("JewelScene");
    }
    
    /// <summary>
    /// Pulses a button's scale for time seconds using 1 + scaleFactor * sin(d), with d going from 0
    /// to 180 degrees. With 0.1 the button peaks near 1.1 times its size halfway through.
    /// </summary>
    private IEnumerator  Animate (Transform button, float scaleFactor, float time){
        touchState = TouchState.Touching;
        Vector3 originalScale = button.localScale;
        float rate = 1.0f / time;
        float t = 0;
        float d = 0;
        while(t < 1.0f) {
            t += Time.deltaTime * rate;
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            // d is updated after the scale is applied, so each frame uses the previous frame's
            // angle and the first frame is unscaled.
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }
        // Restores the exact original scale, then lets taps through again.
        button.localScale = originalScale;
        touchState = TouchState.UnTouching;
    }
    
    /// <summary>
    /// After waitTime seconds, moves the transform from startPos to endPos over time seconds, using
    /// the eased fraction from Tween.easeOutBack. It then eases back to startPos over the same
    /// time.
    /// </summary>
    public IEnumerator  moveOnEaseOutBack (Transform moveTransform, Vector3 startPos, Vector3 endPos, float time, float waitTime){
        float i = 0;
        if (waitTime > 0){
            while(i < waitTime) {
                i += Time.deltaTime;
                yield return null;
            }
        }
        i = 0;
        float rate = 1.0f / time;
        while(i < 1.0f) {
            i += Time.deltaTime * rate;
            moveTransform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBack(0, 1, i));
            yield return null;
        }
        // Snaps to the end point, since the last step can carry i past 1.
        moveTransform.position = endPos;
        i = 0;
        while(i < 1.0f) {
            i += Time.deltaTime * rate;
            moveTransform.position = Vector3.Lerp(endPos, startPos, Tween.easeOutBack(0, 1, i));
            yield return null;
        }
        moveTransform.position = startPos;
    }
    
    /// <summary>
    /// Uses the same wait and timing as moveOnEaseOutBack, but moves one way only with
    /// Tween.easeOutBounceStyle1 and stays at endPos.
    /// </summary>
    public IEnumerator  moveOnEaseOutBounceStyle1 (Transform moveTransform, Vector3 startPos, Vector3 endPos, float time, float waitTime){
        float i = 0;
        if (waitTime > 0){
            while(i < waitTime) {
                i += Time.deltaTime;
                yield return null;
            }
        }
        i = 0;
        float rate = 1.0f / time;
        while(i < 1.0f) {
            i += Time.deltaTime * rate;
            moveTransform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBounceStyle1(0, 1, i));
            yield return null;
        }
        moveTransform.position = endPos;
    }
}
