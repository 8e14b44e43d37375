/*
 * Runs the in-level flow of a board game built on a 49-cell grid: tutorial overlays, board setup,
 * the per-frame loop and the top HUD. Update plays the level music once and polls any pending
 * purchase through dealPayAction. While the state is Playing, it sends a finished level either to
 * endWorking on a win or to a paid time extension (payPoint 6) on a loss, then redraws the HUD and
 * runs touch, hint and input handling. The guide methods share guideLightBox, guideFinger,
 * levelGuideBlackBoxs and boardBlockObj, which cancelGuideTip destroys together. guideType picks
 * the highlight spot and board block prefab, and levelTipBlackBox resets it to 0. initBoard spawns
 * the items and then chains showGameInfoTip and startGameNow.
 */
using UnityEngine;
using System.Collections;

public partial class JewelGameLogicControl {
    /// <summary>
    /// Coroutine that slides the talk character in from x=7 to x=0 and shows the tip text 0.35 s
    /// later. For guideType 1, 3 or 4 it adds a light box and a finger that point at a skill slot.
    /// It ends by dimming the whole board through levelTipBlackBox. Any other guideType gets only
    /// the talk character and the dimming.
    /// </summary>
    IEnumerator showUseSkillGuide( string tipText )
    {
        WukongTalkObj = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTipWuKongTalkPre"), new Vector3(7, -2.5f, 0), Quaternion.identity);

        WukongTalkScript = (LevelTipWukongTalkControl)WukongTalkObj.GetComponent("LevelTipWukongTalkControl");
        // A 180° turn about Y mirrors the character so it faces the other way.
        WukongTalkScript.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(7, -2.5f, 0), new Vector3(0, -2.5f, 0), 1,0.2f));
       
        // The text is set only after the slide has started, so it appears once the character is
        // partly on screen.
        yield return new WaitForSeconds(0.35f);
        WukongTalkScript.initText(tipText, new Vector3(0.34f, 0.4f, 0));
 
        // The three branches differ only in x. The light box sits at 0.07, 1.3 or -1.12, and the
        // finger swings one unit left toward it, e.g. guideType 1 moves from x=2.3 to x=1.3.
        if (guideType == 1 )
        {
            guideLightBox = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0.07f, -4.18f, 0), Quaternion.identity);
            ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_4", typeof(Sprite));
            guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);
            
            guideFinger = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(2.3f, -4.5f, 0), Quaternion.identity);
            guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
            guideFingerScript.initRotation(0.4f);
            guideFingerScript.initMovePosition(new Vector3(2.3f, -4.5f, 0), new Vector3(1.3f, -4.5f, 0));
        }
        else if (guideType == 3)
        {
            guideLightBox= (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(1.3f, -4.18f, 0), Quaternion.identity);
            ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_4", typeof(Sprite));
            guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);
           
            guideFinger = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(3.4f, -4.5f, 0), Quaternion.identity);
            guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
            guideFingerScript.initRotation(0.4f);
            guideFingerScript.initMovePosition(new Vector3(3.4f, -4.5f, 0), new Vector3(2.4f, -4.5f, 0));
        }
        else if (guideType == 4)
        {
            
            guideLightBox = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(-1.12f, -4.18f, 0), Quaternion.identity);
            ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_4", typeof(Sprite));
            guideLightBox.transform.localScale = new Vector3(1.42f, 1.41f, 1);

            guideFinger = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(1, -4.5f, 0), Quaternion.identity);
            guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
            guideFingerScript.initRotation(0.4f);
            guideFingerScript.initMovePosition(new Vector3(1, -4.5f, 0), new Vector3(0, -4.5f, 0));
        }
        // An empty array exempts no cell, so all 49 cells get a black box. This call also clears
        // guideType to 0, so the branches above must read guideType before it.
        levelTipBlackBox(new int[0]);
    }

    /// <summary>
    /// Tears down every object the guide methods create. It needs levelGuideBlackBoxs to have been
    /// allocated by levelTipBlackBox first, since it reads the array's Length.
    /// </summary>
    void  cancelGuideTip()
    {
        GameObject.Destroy(WukongTalkObj);
        for (int i = 0; i < levelGuideBlackBoxs.Length; i++)
        {
            GameObject.Destroy(levelGuideBlackBoxs[i]);
        }
        GameObject.Destroy(boardBlockObj);
        GameObject.Destroy(guideFinger);
        GameObject.Destroy(guideLightBox);
        if (gameGuideTime)
        {
            gameGuideTime = false;
        }
    }
    /// <summary>
    /// Highlights a special item for the player to drag: it turns the guide manager off, places
    /// tip_light_box_3 at (-1.6, -1.6), and animates a finger one unit downward from y=-1.0 to
    /// -2.0. Unlike showUseSkillGuide, it creates no black boxes and sets no finger rotation.
    /// </summary>
    void showUseSpcailMonster()
    {
        guideManager.setWorking(false);
        guideLightBox = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(-1.6f, -1.6f, 0), Quaternion.identity);
        ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_3", typeof(Sprite));
        
        guideFinger = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(-1.2f, -1.0f, 0), Quaternion.identity);

        guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
        guideFingerScript.initMovePosition(new Vector3(-1.2f, -1.0f, 0), new Vector3(-1.2f, -2.0f, 0));
        showSpcailMonsterStart = true;
    }

    /// <summary>
    /// Same pattern as showUseSpcailMonster, with tip_light_box_1 at (0, -1.6) and the finger
    /// moving from y=-1.8 to -2.8. It leaves the guide manager's working state untouched.
    /// </summary>
    void showUseSpcailMonsterBom()
    {
        guideLightBox = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/LevelTiplightBoxPre"), new Vector3(0.0f, -1.6f, 0), Quaternion.identity);
        ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_1", typeof(Sprite));

        guideFinger = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(0.5f, -1.8f, 0), Quaternion.identity);

        guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
        guideFingerScript.initMovePosition(new Vector3(0.5f, -1.8f, 0), new Vector3(0.5f, -2.8f, 0));
        showSpcailMonsterBomStart = true;
    }
    /// <summary>
    /// Covers each of the 49 board cells with a black box placed at getMonsterItemPosition(i),
    /// except the cells listed in showPositions. It then adds a full-board block overlay chosen by
    /// guideType. For example, showPositions {24} gives 48 boxes and leaves entry 24 null.
    /// Duplicate positions have no extra effect.
    /// </summary>
    public virtual void levelTipBlackBox(int[] showPositions)
    {
        // Each call replaces the array, so cancelGuideTip can only reach the boxes from the latest
        // call.
        levelGuideBlackBoxs = new GameObject[49];
        for (int i = 0; i < 49; i++)
        {
            bool onlyone = false;
            // Linear scan, so a cell is kept uncovered if it appears anywhere in showPositions.
            for (int j = 0; j < showPositions.Length; j++)
            {
                if (i == showPositions[j]) onlyone = true;
            }
            if (!onlyone)
                levelGuideBlackBoxs[i] = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/LevelTipBlackBox"), getMonsterItemPosition(i), Quaternion.identity);
        }

        // Prefab mapping: 2 → BoardBlockDeletePre, 1 → BoardSkillBlockPre2, 3 →
        // BoardSkillBlockPre1, 4 → BoardSkillBlockPre3, and any other value, including 0, →
        // BoardBlockPre.
        if (guideType == 2)
        {
            boardBlockObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/BoardBlockDeletePre"), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (guideType == 1)
        {
            boardBlockObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/BoardSkillBlockPre2"), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (guideType == 3)
        {
            boardBlockObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/BoardSkillBlockPre1"), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (guideType == 4)
        {
            boardBlockObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/BoardSkillBlockPre3"), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else
        {
            boardBlockObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/BoardBlockPre"), new Vector3(0, 0, 0), Quaternion.identity);
        }
        // The reset means a later call without a new guideType gets the plain BoardBlockPre
        // overlay.
        guideType = 0;
    }
    void openCloud()
    {
        // Sets mask to -1 before the cloud transition is spawned and opened.
        mask = -1;

        cloudObj = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("prefabs/CloudLoad"), new Vector3(0, 0, 0), Quaternion.identity);
        cloudScript = (CloudContorl)cloudObj.GetComponent("CloudContorl");
        cloudScript.openCloud();
    }
   
      public virtual void initAudio( )
    {Component[] audios = GetComponents(typeof(AudioSource));
    }

    
    /// <summary>
    /// Only a stored value of exactly 1 shows the "on" sprite. A missing key reads as 0 through
    /// PlayerPrefs.GetInt, so it shows "off".
    /// </summary>
    void  initVoiceImg()
    {
        if (PlayerPrefs.GetInt("BgVoice") == 1)
            ((SpriteRenderer)bgVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_on_bg", typeof(Sprite));
        else
            ((SpriteRenderer)bgVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_off_bg", typeof(Sprite));

        if (PlayerPrefs.GetInt("SoundVoice") == 1)
            ((SpriteRenderer)soundVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_on_sound", typeof(Sprite));
        else
            ((SpriteRenderer)soundVoice.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("voice_off_sound", typeof(Sprite));
    }
    /// <summary>
    /// Copies the level's open skills into parallel id and price arrays and stores them in skillId
    /// and skillPrices. It then names each skill renderer and loads its sprite from the id, e.g. id
    /// 3 gives name skill_ongame_3 and sprite actor_ongame_3. The loop indexes ids for every
    /// renderer, so the level must open at least as many skills as there are renderers.
    /// </summary>
    public virtual void initSkillInfo()
    {
        SkillInfo[] openSkill = levelInfo.getOpenSkills();
        int[] ids=new int[openSkill.Length];
        int[] prices=new int[openSkill.Length];
        if (openSkill != null && openSkill.Length > 0)
        {
            for (int i = 0; i < openSkill.Length; i++)
            {
                ids[i]=openSkill[i].getSkillId();
                prices[i]=openSkill[i].getSkillPrice();
            }
        }
		skillId = ids;
		skillPrices = prices;
        for (int i = 0; i < skillSpriteRenderers.Length; i++)
        {
            skillSpriteRenderers[i].name = (getSkillName(ids[i]));
            skillSpriteRenderers[i].sprite = (Sprite)Resources.Load("actor_ongame_"+ids[i], typeof(Sprite));
            
        }

        // Both helpers receive the same arrays stored above, so counts and prices stay aligned by
        // index with skillId.
        initSkillNumInfo(ids);
        initSkillPrice(prices);
    }
    /// <summary>
    /// Ids 1 through 8 map to "skill_ongame_" plus the id. Any other id, such as 0 or 9, falls back
    /// to "skill_ongame_1".
    /// </summary>
    public static string  getSkillName( int id )
    {
        return id == 1 ? "skill_ongame_1" : 
            (id == 2 ? "skill_ongame_2" :
            (id == 3 ? "skill_ongame_3" :
            (id == 4 ? "skill_ongame_4" :
            (id == 5 ? "skill_ongame_5" :  
            (id == 6 ? "skill_ongame_6" :  
             (id == 7 ? "skill_ongame_7" :
              (id == 8 ? "skill_ongame_8" : "skill_ongame_1"  )))))));
    }
   /// <summary>
   /// Coroutine that fills monsterItems for every board cell. While a guide is active, the board
   /// first takes the guide's preset jewels so the tutorial layout is fixed. After one second it
   /// starts the level intro tip.
   /// </summary>
   public virtual IEnumerator  initBoard( )
    {
        if (guideManager.isWorking())
            jewelGameLogic.setJewels(guideManager.getJewels());
        for (int i = 0; i < jewelGameLogic.getJewelGameBoard().getItemNumbers(); i++)
        {
            int x = JewelGameLogic. getCol(i);
            int y = JewelGameLogic. getRow(i);
            // The third argument comes from the row: (6 - y)/11 + 1/11, so row 6 gives 1/11 ≈ 0.09
            // and row 0 gives 7/11 ≈ 0.64.
            monsterItems[i] = addNewMonsterItem(i, jewelGameLogic.getJewels()[i], (6 - y) * 1f / 11f+1f/11f);
        }

        yield return new WaitForSeconds(1f);
        StartCoroutine(showGameInfoTip());
    }

    /// <summary>
    /// Spawns the level tip object and starts two sizeChange coroutines at once: scale 0→1 over
    /// 0.8, and scale 1→0 with a last argument of 2.5 instead of 0. After 2.9 s it starts
    /// startGameNow.
    /// </summary>
    IEnumerator showGameInfoTip()
    {
        showGameInfoObj = (GameObject)Instantiate((GameObject)Resources.Load<GameObject>("prefabs/game_tip"), new Vector3(0, 0, 0), Quaternion.identity);
        StartCoroutine(sizeChange(showGameInfoObj, new Vector3(0f,0f,0f), new Vector3(1f, 1f, 1f), 0.8f,0f));
        StartCoroutine(sizeChange(showGameInfoObj, new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f), 0.8f, 2.5f));
        yield return new WaitForSeconds(2.9f);
        StartCoroutine(startGameNow());
    }
     public virtual void Update() {

        // first makes the music start only once, and only after an AudioManager exists. Time
        // levels get level_time_music; step levels get level_step_music.
        if (first && AudioManager.getInstance() != null)
        {

            AudioManager.getInstance().Play(levelInfo.getTypeInfo().isTime ? "level_time_music" : "level_step_music");
            first = false;
        }

        // Runs before the state check because dealPayAction itself holds the state at
        // WaitingPlaying until a purchase resolves.
        dealPayAction();

		// In the EndTime state the HUD still refreshes, even though the rest of the loop below is
		// skipped.
		if (gameState == GameState.EndTime) {
			topInfoShow();
		}

		if (gameState != GameState.Playing)
						return;

		// A true result from levelManager.update() means the level has just ended this frame. A
		// win, or a level with id -1, goes straight to the end flow. Any other result starts a
		// time extension purchase with payPoint 6.
		if (levelManager.update())
        {
            if (levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(),jewelGameLogic.getIceItemNum()) == (int)GameOverResult.WIN||levelInfo.getId()==-1)
                { StartCoroutine(endWorking(0)); 
				}
            else 
            {
                // extendTimeChance is a stored counter. While it is at least 1, one chance is
                // consumed and pay point 18 is used. Otherwise levels above 10 use 20 and the rest
                // use 19.
                if (PlayerPrefs.GetInt("extendTimeChance") >= 1)
                {
                    PlayerPrefs.SetInt("extendTimeChance", PlayerPrefs.GetInt("extendTimeChance") - 1);
                    // onPayProcess makes dealPayAction poll the payment result on following
                    // frames; payPoint 6 selects the time extension outcome.
                    onPayProcess = true;
                    payPoint = 6;

                    GameData.getPayInstance().pay(18);

                }
                else
                {
                    onPayProcess = true;
                    payPoint = 6;
                   
                    if (levelInfo.getId() > 10)
                        GameData.getPayInstance().pay(20);
                    else
                        GameData.getPayInstance().pay(19);
                }
            }
        }

		// Fires when time or steps changed. Notify id 1 or 2 spawns the matching warning
		// animation, and the current win check decides whether to show the need-more-score notice.
		if (levelManager.getTimeOrStepChanged())
        {
            Debug.Log("getTimeOrStepChanged !!");
            int flag = notifyManager.getNotifyId(levelManager.getTimeOrStepValue());
            if (flag > 0)
            {
                if (flag == 1)
                    GameObject.Instantiate(Resources.Load<GameObject>("prefabs/notifyAnimation1"), new Vector3(-0.7f, -7.0f, 0.0f), Quaternion.identity);
                else if (flag == 2)
                    GameObject.Instantiate(Resources.Load<GameObject>("prefabs/notifyAnimation2"), new Vector3(-0.7f, -7.0f, 0.0f), Quaternion.identity);
            }

            int notifyId = notifyManager.getNeedMoreScoreNotifyId(levelManager.isWin(levelInfo, jewelGameLogic.getScoreManager().getScores(), jewelGameLogic.getDeleteMonstersResult(), jewelGameLogic.getSpacialMonstersResult(), jewelGameLogic.getProtectedNum(), jewelGameLogic.getIceItemNum()));
            if (notifyId == NotifyManager.NOTIFY_NEED_MORE_SCORE)
                GameObject.Instantiate(Resources.Load<GameObject>("prefabs/notifyNeedMoreScores"), new Vector3(5.2f, 3.7f, 0.0f), Quaternion.identity);
        }
		
		topInfoShow();
        scanTouch();
        dealNotify();
        dealInput();
        // countdown grows by the frame time on every Playing frame.
        countdown += Time.deltaTime;
    }

    /// <summary>
    /// Applies a purchase result once payment finishes. payState 2 is handled as success: the
    /// payPoint's effect is applied and play resumes. payState 3 ends the level for payPoints 5 and
    /// 6 and otherwise just resumes play. Any other value keeps the game in WaitingPlaying, and the
    /// check repeats next frame.
    /// </summary>
    void  dealPayAction()
    {
        if (onPayProcess)
        {
            // Forcing WaitingPlaying each frame makes Update return early, so the board cannot be
            // played until the payment resolves.
            gameState = GameState.WaitingPlaying;
            if (XyGamePay.payState == 2)
            {
                onPayProcess = false;
                // payPoint 1 has no effect of its own; it only resumes play below.
                if (payPoint == 1)
                {
                }
                else if (payPoint == 2)
                {
					// Uses the skill the player clicked and deducts its cost, clickSkillMoney,
					// from the player's gold.
					StartCoroutine(useSkill(clickSkillId));

                    GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() - clickSkillMoney);
                }
                else if (payPoint == 3)               
					levelManager.setStep(levelManager.getStep() * 2);
                else if (payPoint == 4)
                {
					// Sets time to twice bufferTime rather than to twice the current remaining
					// time.
					levelManager.setTime(bufferTime*2);
                    print("now time==" + levelManager.getTime());
                }
                else if (payPoint == 5)
                {
                    // Adds the stored ExtendStep amount and clears the ended flag so levelManager
                    // can detect the end again later.
                    levelManager.setStep(levelManager.getStep() + PlayerPrefs.GetInt("ExtendStep"));
                    levelManager.setLevelEnded(false);
                    print("now getStep==" + levelManager.getStep());
                }
                else if (payPoint == 6)
                {
                    // Replaces the remaining time with the stored ExtendTime value and reopens the
                    // level.
                    levelManager.setTime(PlayerPrefs.GetInt("ExtendTime"));
                    levelManager.setLevelEnded(false);
                    print("now getTime==" + levelManager.getTime());
                }
                gameState = GameState.Playing;
            }
            else if (XyGamePay.payState == 3)
            {
                onPayProcess = false;
                if (payPoint == 5)
                    StartCoroutine(endWorking(0));
                else if (payPoint ==6)
                    StartCoroutine(endWorking(0));
                else 
                    gameState = GameState.Playing;
            }
        }
    }
        /// <summary>
        /// Redraws the HUD. Stars, progress bar and score appear only when the level id is not -1.
        /// Then the time or step value v is drawn with a slot layout chosen by its size. v of 100
        /// or more uses slots 0–2, capped at 999. v from 16 to 99 uses slots 3–4. v from 10 to 15
        /// uses slots 3–4 with countdown digits on time levels. v from 6 to 9 uses slot 1 only. v
        /// of 5 or less always uses countdown digits. getTimeOrStepInfo must hold an integer
        /// string, or int.Parse throws.
        /// </summary>
        void  topInfoShow()
    {
        if (levelInfo.getId() != -1)
        {
            initTopStar();
            initProgressBar();
            loadcurrentScoreImg(currentScore, jewelGameLogic.getScoreManager().getScores(), stepNumSprite);
        }
        if (int.Parse(levelManager.getTimeOrStepInfo())>=100)
        {
            timerOrStep[0].SetActive(true);
            timerOrStep[1].SetActive(true);
            timerOrStep[2].SetActive(true);
            timerOrStep[3].SetActive(false);
            timerOrStep[4].SetActive(false);
            GameObject[] num= {timerOrStep[0],timerOrStep[1],timerOrStep[2]};
			if(int.Parse(levelManager.getTimeOrStepInfo())>=999)
				loadScoreImg(num, 999, timerNumSprite);
			else
			loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), timerNumSprite);
        }
        else if (int.Parse(levelManager.getTimeOrStepInfo()) > 15)
        {
            timerOrStep[0].SetActive(false);
            timerOrStep[1].SetActive(false);
            timerOrStep[2].SetActive(false);
            timerOrStep[3].SetActive(true);
            timerOrStep[4].SetActive(true);
            GameObject[] num = { timerOrStep[3], timerOrStep[4] };
            loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), timerNumSprite);
        } 
        else if (int.Parse(levelManager.getTimeOrStepInfo()) >= 10)
        {
            timerOrStep[0].SetActive(false);
            timerOrStep[1].SetActive(false);
            timerOrStep[2].SetActive(false);
            timerOrStep[3].SetActive(true);
            timerOrStep[4].SetActive(true);
            GameObject[] num = { timerOrStep[3], timerOrStep[4] };
            // Example: a time level at 12 shows slots 3 and 4 with countdownNum sprites and pulses
            // the countdown frame. A step level at 12 keeps the normal digit sprites.
            if (levelInfo.getTypeInfo().isTime)
            {
                doCountdown(Time.deltaTime);
                loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), countdownNum);
            }
            else
                loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), timerNumSprite);

        }
        else if (int.Parse(levelManager.getTimeOrStepInfo()) > 5)
        {
            timerOrStep[0].SetActive(false);
            timerOrStep[1].SetActive(true);
            timerOrStep[2].SetActive(false);
            timerOrStep[3].SetActive(false);
            timerOrStep[4].SetActive(false);
            GameObject[] num = { timerOrStep[1] };
            if (levelInfo.getTypeInfo().isTime)
            {
                doCountdown(Time.deltaTime);
                loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), countdownNum);
            }
            else
                loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), timerNumSprite);
        }
        else
        {
            // At 5 or less, the countdown digits and the pulse apply to step levels as well as
            // time levels.
            timerOrStep[0].SetActive(false);
            timerOrStep[1].SetActive(true);
            timerOrStep[2].SetActive(false);
            timerOrStep[3].SetActive(false);
            timerOrStep[4].SetActive(false);
            GameObject[] num = { timerOrStep[1] };
            loadScoreImg(num, int.Parse(levelManager.getTimeOrStepInfo()), countdownNum);
            doCountdown(Time.deltaTime);
        }

        // The requirement counter depends on the level mode. Mode 2 uses the special monsters'
        // level, mode 1 uses the delete monsters' monsterLevel, mode 3 uses the protected count,
        // and mode 4 uses the ice count. Each is drawn as two digits: tens from /10 and ones from
        // %10, so 23 shows 2 and 3, and 7 shows a leading 0 and then 7.
        if (levelInfo.getTypeInfo().levelMode.mode == 2)
        {
            if (jewelGameLogic.getSpacialMonstersResult()[0].level >= 10)
            {
                this.require1Num.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[0].level / 10];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[0].level % 10];
            }
            else
            {
                this.require1Num.sprite = timerNumSprite[0];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[0].level];
            }
            // A second requirement is drawn only when the result array has more than one entry.
            // Modes 3 and 4 only ever set the first pair of sprites.
            if (jewelGameLogic.getSpacialMonstersResult().Length > 1)
                if (jewelGameLogic.getSpacialMonstersResult()[1].level >= 10)
                {
                    this.require2Num.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[1].level / 10];
                    this.require2Num1.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[1].level % 10];
                }
                else
                {
                    this.require2Num.sprite = timerNumSprite[0];
                    this.require2Num1.sprite = timerNumSprite[jewelGameLogic.getSpacialMonstersResult()[1].level];
                }
        }
        else if (levelInfo.getTypeInfo().levelMode.mode == 1)
        {
            if (jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel >= 10)
            {
                this.require1Num.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel / 10];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel % 10];
            }
            else
            {
                this.require1Num.sprite = timerNumSprite[0];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[0].monsterLevel];
            }
            if (jewelGameLogic.getDeleteMonstersResult().Length > 1)
                if (jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel >= 10)
                {
                    this.require2Num.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel / 10];
                    this.require2Num1.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel % 10];
                }
                else
                {
                    this.require2Num.sprite = timerNumSprite[0];
                    this.require2Num1.sprite = timerNumSprite[jewelGameLogic.getDeleteMonstersResult()[1].monsterLevel];
                }
        }
        else if (levelInfo.getTypeInfo().levelMode.mode == 3)
        {
            if (jewelGameLogic.getProtectedNum() >= 10)
            {
                this.require1Num.sprite = timerNumSprite[jewelGameLogic.getProtectedNum() / 10];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getProtectedNum() % 10];
            }
            else
            {
                this.require1Num.sprite = timerNumSprite[0];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getProtectedNum()];
            }
        }

        else if (levelInfo.getTypeInfo().levelMode.mode == 4)
        {
            if (jewelGameLogic.getIceItemNum() >= 10)
            {
                this.require1Num.sprite = timerNumSprite[jewelGameLogic.getIceItemNum() / 10];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getIceItemNum() % 10];
            }
            else
            {
                this.require1Num.sprite = timerNumSprite[0];
                this.require1Num1.sprite = timerNumSprite[jewelGameLogic.getIceItemNum()];
            }
        }
    }
	/// <summary>
	/// Pulses the three countdown sprites' alpha. The less_than_five sound plays the first time
	/// this runs, because playCountdownMusic is never cleared here. The timer adds the frame time
	/// and then grows by 5%, so each pulse speeds up. For example, 0.5 with a 0.02 s frame becomes
	/// 0.52 × 1.05 = 0.546. Alpha rises while the timer is at most 1, falls as 2 − timer up to 2,
	/// and then the timer restarts at 0.
	/// </summary>
	void  doCountdown(float time)
    {
        if (!playCountdownMusic)
        {
            playCountdownMusic = true;
			SoundManager.getInstance().Play("less_than_five");

        }
        
        countdownTimer += time;
        countdownTimer *= 1.05f;
        if (countdownTimer <=1)
        {
            countdown_top.renderer.material.color = new Color(1, 1, 1, countdownTimer);
            countdown_right.renderer.material.color = new Color(1, 1, 1, countdownTimer);
            countdown_left.renderer.material.color = new Color(1, 1, 1, countdownTimer);
        }
        else if (countdownTimer <= 2)
        {
            countdown_top.renderer.material.color = new Color(1, 1, 1,  2-countdownTimer);
            countdown_right.renderer.material.color = new Color(1, 1, 1, 2 - countdownTimer);
            countdown_left.renderer.material.color = new Color(1, 1, 1, 2 - countdownTimer);
        }
        else
            countdownTimer = 0;
    }
    /// <summary>
    /// Coroutine that waits 1.6 s and then saves levelId, score and stepId to PlayerPrefs. It sets
    /// the End state, which stops Update's gameplay branch, and passes the saved score on to
    /// gameFinishUpdatePlayerInfo.
    /// </summary>
    public virtual IEnumerator endWorking( int step )
    {
        yield return new WaitForSeconds(1.6f);
        PlayerPrefs.SetInt("levelId", levelInfo.getId());
        PlayerPrefs.SetInt("score", jewelGameLogic.getScoreManager().getScores());
        PlayerPrefs.SetInt("stepId", step);
        gameState = GameState.End;
			// A step of 0 means no moves are left for the end bonus.
			gameFinishUpdatePlayerInfo(GameData.getPlayerMsg().getPlayerInfo(),step==0,PlayerPrefs.GetInt("score"));
		
    }

     /// <summary>
     /// Every 6 s of accumulated frame time, this shows a hint on the two board positions that
     /// jewelGameLogic reports. Random.Range(0, 100) returns 0–99, so values 0–24 give the voice
     /// line a 25% chance.
     /// </summary>
     public virtual void dealNotify() {
        notifyTime += Time.deltaTime;
        if (notifyTime > 6)
        {
            notifyTime = 0;
            notifyObjectAnimation( jewelGameLogic.getNotifyPosition1(), jewelGameLogic.getNotifyPosition2());
            if (Random.Range(0, 100) < 25)
                SoundWordManager.getInstance().Play("word_wkxtdsswd");
        }
    }
    /// <summary>
    /// Both positions are used as indices into monsterItems, so they must be valid board cell
    /// indices.
    /// </summary>
    public virtual void  notifyObjectAnimation(int position1, int position2)
    {
        GameObject.Instantiate(notifyPrefab, monsterItems[position1].getTransform().position, Quaternion.identity);
         GameObject.Instantiate(notifyPrefab, monsterItems[position2].getTransform().position, Quaternion.identity);

    }
}
