using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class JewelGameLogicControl : MonoBehaviour {
    private const bool DEBUG = false;                                   
    public GameObject countdown_top;
    public GameObject countdown_right;
    public GameObject countdown_left;
    public Sprite[] countdownNum;
    private float countdownTimer;

	static public LayerMask mask=-1;								//点击区域限制
	static readonly float OFFSETY = -0.4f;							//点击坐标偏差值
	
	public bool bySelf;									
	private GameState gameState = GameState.WaitingPlaying;			//关卡状态
	private GameObject item;										//游戏盘面棋子
	private JewelGameLogic jewelGameLogic;							//棋子操作主逻辑对象
	private MonsterItem[] monsterItems;								//棋子对象列表
	private LevelManager levelManager;								//关卡对象管理器
	private NotifyManager notifyManager;							//关卡提示对象管理器

	public SpriteRenderer bgSpriteRenderer;							//背景图片
	public SpriteRenderer[] skillSpriteRenderers;					//技能图标
	
	public GameObject bmwAnimationPrefab;
	public GameObject fhlAnimationPrefab;
	public GameObject jgbAnimationPrefab;
	public GameObject jcdpAnimationPrefab;
	public GameObject lineBombPrefab;
	
	private float countdown = 0f;
	
	//touch data
	private TouchState touchState =  TouchState.UnTouching;
	private float beginTouchPositionX;
	private float beginTouchPositionY;
	
	//关卡信息
	public GUIText require1GUIText;                 //关卡要求1
	public GUIText require2GUIText;                 //关卡要求2
	private float notifyTime;
	public GameObject notifyPrefab;
	private LevelInfo levelInfo;
	
	//图片
	public GameObject bgVoice;
	public GameObject soundVoice;
	public GameObject gameBack;
	public GameObject gameDouble;
	public GameObject gameSkillP1;
	public GameObject gameSkillP2;
	public GameObject gameSkillP3;
	public GameObject gameSkillP4;
	private bool onPayProcess;
	
	//帮助
    private GuideManager guideManager;
	private bool gameGuideTime = false;
	private GameObject WukongTalkObj;
	private LevelTipWukongTalkControl WukongTalkScript;
	private GameObject guideLightBox;
	private GameObject guideFinger;
	private FingerAnimation guideFingerScript;
	private bool spacialMonsterGuide = false;
	private GameObject boardBlockObj;
	private int guideType;                        //新手指引当前状态
	public GameObject doubleDescGuide;
	private bool first = true;
	
	private const int GUIDE_USE_SKILL_2 = 1;
	private const int GUIDE_USE_SKILL_1 = 3;
	private const int GUIDE_USE_SKILL_3 = 4;
	private const int GUIDE_DELETE_MONSTER = 2;

	//游戏中点击游戏技能实例引导
	public GameObject guideSkill;
	private bool skill1GuideStart = false;
	private bool skill3GuideStart = false;
	private bool skill8GuideStart = false;
	private bool skill4GuideStart = false;
	private bool skill5GuideStart = false;
	private bool skill7GuideStart = false;
	
	//游戏中提示引导中的支持文字，photo
	private bool showSpcailMonster = false;
	private bool showSpcailMonsterStart = false;
	private bool showSpcailMonsterBom = false;
	private bool showSpcailMonsterBomStart = false;
	private GameObject[] levelGuideBlackBoxs;
	
	//point店
	private int[] skillId;
	private int[] skillPrices;
	
	private GameObject showGameInfoObj;
	public int testSwapPosition1;
	public int testSwapPosition2;
	
	private int payPoint;
    public const int PAY_FOR_BUY_GOLD = 1;                //购买金币
    public const int PAY_FOR_GOLG_UNENOUGTH = 2;          //金币不足
    public const int PAY_FOR_DOUBLE_STEP = 3;             //购买步数
    public const int PAY_FOR_DOUBLE_TIME = 4;             //购买时间
    public const int PAY_FOR_STEP = 5;                    //step
    public const int PAY_FOR_TIME = 6;                    //time
					
	private int bufferTime;
	private bool playCountdownMusic=false;
	private bool isSwap	= false;						//是否交换中
	private bool updateUiByCheckIsWorking=false;
	public int rewardGold;

	private bool canGuideSkill7;					//游戏中遇到技能7时引导（archor：九曲灵珠种子）
	private bool canGuideSkill4;					//游戏中遇到技能4时引导（archor：魔法种子）
	private bool setChoiceOpen = true;				//游戏中技能选择界面打开

	private int clickSkillId;
	private int clickSkillMoney;

	//关卡要求达成进度条控制
	private int showProgressBarNum;					//记录显示了几个

	//关卡要求达到了，进度条显示出来，4s后“变成”该数字（最大为60）
	public int num;
	
	//技能数量显示
	private GameObject doubleObj;
	private SkillNumControl doubleScript;
	private GameObject skill4;
	private SkillNumControl skill4Script;
	private GameObject skill3;
	private SkillNumControl skill3Script;
	private GameObject skill2;
	private SkillNumControl skill2Script;
	private GameObject skill1;
	private SkillNumControl skill1Script;
	private GameObject skill0price;
	private GameObject skill1price;
	private GameObject skill2price;
	private GameObject skill3price;
	
	//关卡的界面
	public GameObject[] levelScore;
	public GameObject[] currentScore;
	public GameObject[] timerOrStep;
	public GameObject[] topStars;
	
	private Vector3[] levelScorePosition;
	private Vector3[] totleScorePosition;
	public GameObject[] progressBar;
	private Vector3[] progressBarPosition;	
	public Sprite[] stepNumSprite;
	public Sprite[] timerNumSprite;
	public SpriteRenderer require1Renderer;
	public SpriteRenderer require2Renderer;
	public SpriteRenderer require1Num;
	public SpriteRenderer require2Num;
	public SpriteRenderer require1Num1;
	public SpriteRenderer require2Num1;
	public SpriteRenderer require1Mulp;
	public SpriteRenderer require2Mulp;
	
	//动画开始前，宠物遮罩
	public float colorA;
	
	//云朵过场动画
	private GameObject cloudObj;
	private CloudContorl cloudScript;
	public GameObject overPrefab;
	
	//动画
	public GameObject swapGoodAnimationPrefab;
	public GameObject swapCoolAnimationPrefab;
	public GameObject swapPerfectAnimationPrefab;
	
	/// <summary>
	/// Entry point for the level scene. The countdown sprites start fully transparent so they can
	/// fade in later; the two 60-slot arrays match the progress bar's cap of 60 shown pieces.
	/// </summary>
	public void Start () {		
		//初始化云朵
		openCloud();

		//1 初始化音效、音乐
		
		//初始化，全部不可见，player选择时，渐显
		Color topColor = countdown_top.renderer.material.color;
		// Material color is a struct copy, so alpha must be set on the local value and then
		// assigned back, or the change is lost.
		topColor.a = 0;
		countdown_top.renderer.material.color = topColor;
		Color rightColor = countdown_right.renderer.material.color;
		rightColor.a = 0;
		countdown_right.renderer.material.color = rightColor;
		Color leftColor = countdown_left.renderer.material.color;
		leftColor.a = 0;
		countdown_left.renderer.material.color = leftColor;
		
		bgVoice.SetActive(false);
		soundVoice.SetActive(false);
		gameBack.SetActive(false);
		// Sized to 60 because the progress bar shows at most 60 entries; any index at or above 60
		// would throw.
		progressBarPosition = new Vector3[60];
		progressBar = new GameObject[60];
		
		//初始化子弹的拷贝
		BulletControl.initBulletSprite();
		initAudio();
		initVoiceImg();
		
		//2 初始化背景
		bgSpriteRenderer.sprite =( Sprite)Resources.Load(ImageManager.getLevelBgImg(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId()),typeof(Sprite));
		
		// Level data loads in a coroutine so the scene can render its first frame before the board
		// is built.
		StartCoroutine(initLevelInfo());	
	}

	/// <summary>
	/// Reads the target level, then starts initLevel, which builds the board and fills the goal
	/// icons and counts.
	/// </summary>
	private IEnumerator initLevelInfo () {
		//level数据
		levelInfo = GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId());
		print("levelInfo.getId()="+levelInfo.getId());
		
		// Waits one frame before the board set-up begins.
		yield return 0;
		StartCoroutine(initLevel());
	}

	//关卡、棋盘、技能栏与目标的初始化由 InitLevelGenerator 执行
	private IEnumerator initLevel () {
		return new InitLevelGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Builds the level manager and decides which tutorial runs. Step and time mode are exclusive:
	/// only one of step or time is set, chosen by isTime.
	/// </summary>
	private IEnumerator startGameNow(){
		// 关卡管理器与技能引导由 StartGameGenerator 执行
		return new StartGameGenerator(this).GetEnumerator();
	}
	
	//新增的
	//游戏中开始的引导，依次引导了玩家以下几点
	private IEnumerator initGuideInfo () {
		
		// Kept true while a tutorial is on screen; branches that skip the tutorial reset it to
		// false.
		gameGuideTime = true;
		
		if (guideManager.getGuideType() == 1) {
            if (PlayerPrefs.GetInt("AlreadyShowguide1") == 0) {

                PlayerPrefs.SetInt("AlreadyShowguide1", 1);
                WukongTalkObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTipWuKongTalkPre"), new Vector3(-7f, -2.5f, 0), Quaternion.identity);
                WukongTalkScript = WukongTalkObj.GetComponent<LevelTipWukongTalkControl>();
                // The talk panel slides in from x = -7 over 1 s. The text is set only after the
                // short wait so it appears once the panel is in view.
                StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(-7f, -2.5f, 0), new Vector3(0, -2.5f, 0), 1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                WukongTalkScript.initText("想消灭妖怪吗？试试交换妖怪\n的位置。三个颜色相同的妖怪\n在一起可以消灭妖怪~", new Vector3(0.65f, 0.4f, 0));
                // Cell indices left uncovered by the dark overlay; they must match the guide board
                // layout and the finger path just below.
                levelTipBlackBox(new int[] { 10, 16, 17, 18 });
                guideLightBox = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTiplightBoxPre"), new Vector3(0f, 0.82f, 0), Quaternion.identity);
                guideFinger = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/finger"), new Vector3(0.5f, -0.6f, 0), Quaternion.identity);
                guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
                guideFingerScript.initMovePosition(new Vector3(0.5f, -0.6f, 0), new Vector3(0.5f, 0.92f, 0));
            } else {
                gameGuideTime = false;
                guideManager.setWorking(false);
                gameState = GameState.Playing;
                yield break;
            }
            
		}else if(guideManager.getGuideType() == 2){
            if (PlayerPrefs.GetInt("AlreadyShowguide3") == 0) {
                PlayerPrefs.SetInt("AlreadyShowguide3", 1);
                showSpcailMonster = true;
                spacialMonsterGuide = false;
                WukongTalkObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTipWuKongTalkPre"), new Vector3(-7f, -3.5f, 0), Quaternion.identity);
                WukongTalkScript = WukongTalkObj.GetComponent<LevelTipWukongTalkControl>();
                StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(-7f, -3.5f, 0), new Vector3(0, -3.5f, 0), 1f, 0.2f));
                yield return new WaitForSeconds(0.5f);
                WukongTalkScript.initText("想让妖怪产生特殊技能吗？四个\n相同的妖怪在同一行上，会产生\n妖怪头领，可以消灭一行妖怪！", new Vector3(0.65f, 0.3f, 0));
                // Five cells left open for the four-in-a-row lesson. The finger drags left by 1
                // unit, one cell, to complete the row.
                levelTipBlackBox(new int[] { 1, 8, 9, 15, 22});
                guideLightBox = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTiplightBoxPre"), new Vector3(-1.2f, 0.8f, 0), Quaternion.identity);
                ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_2", typeof(Sprite));
                guideFinger = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/finger"), new Vector3(-0.1f, 0.5f, 0), Quaternion.identity);
                guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
                guideFingerScript.initMovePosition(new Vector3(-0.1f, 0.5f, 0), new Vector3(-1.1f, 0.5f, 0));
            }else {
                gameGuideTime = false;
                guideManager.setWorking(false);
                gameState = GameState.Playing;
                yield break;
            }
            
		}else if(guideManager.getGuideType() == 3){
            if (PlayerPrefs.GetInt("AlreadyShowguide5") == 0) {
                PlayerPrefs.SetInt("AlreadyShowguide5", 1);
                showSpcailMonsterBom = true;
                // Guide mode ends here before the tutorial shows, unlike types 1 and 2, so the T/L
                // tutorial plays on a normal board.
                guideManager.setWorking(false);
                WukongTalkObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTipWuKongTalkPre"), new Vector3(-7f, -1.5f, 0), Quaternion.identity);
                WukongTalkScript = WukongTalkObj.GetComponent<LevelTipWukongTalkControl>();
                // The slide starts at x = +7, y = -1.5 and ends at y = -4.3, not at the spawn
                // point, so the panel enters from the right and drops lower than in the other
                // tutorials.
                StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(7f, -1.5f, 0), new Vector3(0, -4.3f, 0), 1f, 0.2f));
                yield return new WaitForSeconds(0.5f);
                WukongTalkScript.initText("相同颜色的妖怪组合成“T”或者\n“L”，会产生妖怪头目。激活妖怪\n头目，可以消灭头目周边的小妖！", new Vector3(0.65f, 0.21f, 0));
                levelTipBlackBox(new int[] { 17, 24, 30, 31, 32, 33});
                guideLightBox = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTiplightBoxPre"), new Vector3(0.46f, -0.4f, 0), Quaternion.identity);
                ((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_5", typeof(Sprite));
                guideFinger = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/finger"), new Vector3(-0.5f, -1.9f, 0), Quaternion.identity);
                guideFinger.transform.position = new Vector3(-0.5f, -1.9f, 0);
                guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
                guideFingerScript.initMovePosition(new Vector3(-0.5f, -1.9f, 0), new Vector3(0.5f, -1.9f, 0));
            } else {
                gameGuideTime = false;
                guideManager.setWorking(false);
                gameState = GameState.Playing;
                yield break;
            }

		}else if(guideManager.getGuideType() == 4){
            if (PlayerPrefs.GetInt("AlreadyShowguide6") == 0) {
                PlayerPrefs.SetInt("AlreadyShowguide6", 1);
                // Same order as level 3: guide mode is cancelled first, then the ice tutorial
                // reuses the type 1 cell set and finger path.
                guideManager.setWorking(false);
                guideManager.setCancelGuide(true);
                WukongTalkObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTipWuKongTalkPre"), new Vector3(-7f, -2.5f, 0), Quaternion.identity);
                WukongTalkScript = WukongTalkObj.GetComponent<LevelTipWukongTalkControl>();
                StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(-7f, -2.5f, 0), new Vector3(0, -2.5f, 0), 1f, 0.2f));
                yield return new WaitForSeconds(0.3f);
                WukongTalkScript.initText("消灭冰块周边的妖怪，\n可以把冰块击碎", new Vector3(0.65f, 0.4f, 0));
                levelTipBlackBox(new int[] { 10, 16, 17, 18 });
                guideLightBox = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTiplightBoxPre"), new Vector3(0f, 0.82f, 0), Quaternion.identity);
                guideFinger = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/finger"), new Vector3(0.5f, -0.6f, 0), Quaternion.identity);
                guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
                guideFingerScript.initMovePosition(new Vector3(0.5f, -0.6f, 0), new Vector3(0.5f, 0.92f, 0));
            } else {
                gameGuideTime = false;
                guideManager.setWorking(false);
                gameState = GameState.Playing;
                yield break;
            }
            
		}
		//指引完成本身结束了，指引另外开始
		gameState = GameState.Playing;
	}

	//第4个关卡显示引导对话
	private IEnumerator showDeleteGuide() {
		WukongTalkObj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTipWuKongTalkPre"), new Vector3(-7f, -1.5f, 0), Quaternion.identity);
		WukongTalkScript = WukongTalkObj.GetComponent<LevelTipWukongTalkControl>();
		StartCoroutine(moveEaseOutBack(WukongTalkObj, new Vector3(-7f, -1.5f, 0), new Vector3(0, -1.5f, 0), 1f, 0.2f));
		yield return new WaitForSeconds(0.5f);
		WukongTalkScript.initText("看这里，看这里，消除指定个数的\n指定妖怪，才能通过关卡哦", new Vector3(0.65f, 0.5f, 0));
		// Recorded so later guide handling knows the goal tutorial is the active one.
		guideType = GUIDE_DELETE_MONSTER;
        levelTipBlackBox(new int[] { });
		guideLightBox = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTiplightBoxPre"), new Vector3(1.65f, 2.9f, 0), Quaternion.identity);
		guideLightBox.transform.localScale = new Vector3(1.3f, 1f, 1);
		((SpriteRenderer)guideLightBox.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("tip_light_box_4", typeof(Sprite));
		// Uses the lower-case "prefabs" path where the other tutorials use "Prefabs".
		guideFinger = (GameObject)Object.Instantiate(Resources.Load<GameObject>("prefabs/finger"), new Vector3(2.5f, 1.3f, 0), Quaternion.identity);
		guideFingerScript = (FingerAnimation)guideFinger.GetComponent("FingerAnimation");
		guideFingerScript.initMovePosition(new Vector3(2.5f, 1.3f, 0), new Vector3(2.2f, 2.1f, 0));
	}
}
