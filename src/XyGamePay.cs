/*
 * Bridges purchases and tracking to the Android activity through Unity's Java interop, fetching
 * currentActivity from UnityPlayer before each call. pay records a pending request in the static
 * payState and asks the activity to pay; successPay and failPay receive the pay point number as a
 * string, update payState and grant rewards. The static helpers forward level entry, skill use,
 * level pass, quit and player data. The new or old player flag they send comes from the firstLogin
 * preference that XyPlayerMsgImpl.initPlayer writes.
 */
using UnityEngine;

public class XyGamePay : MonoBehaviour, GamePay {
	
	private const bool payInAndroid = true;
	public const int CHANGE_PAY_POINT_LEVEL = 10;

	/// <summary>
	/// Holds PAY_REQUEST, PAY_SUCCESS or PAY_FAIL; static, so every instance and any other code see
	/// the latest outcome.
	/// </summary>
	public static int payState;
	public const int PAY_REQUEST = 1;
	public const int PAY_SUCCESS = 2;
	public const int PAY_FAIL = 3;
	
	public string gameObjectName = "Main Camera";	

	public virtual void  pay (int payPointNum)
	{
		string levelString =  GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() +"";

		string firstPay;
		// A missing firstLogin key or the value 1 means a new player; initPlayer writes 1 on the
		// first run and 2 on every later run.
		if(!PlayerPrefs.HasKey("firstLogin") || PlayerPrefs.GetInt("firstLogin") == 1){
			firstPay = "new";
		}else{
			firstPay = "old";
		}

		XyGamePay.payState = PAY_REQUEST;
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		// All arguments are strings: "0", the pay point, the target level id and the new or old
		// flag.
		jo.Call("pay",new object[]{"0",payPointNum+"",levelString,firstPay});				
	}


	/// <summary>
	/// Restricts MapTestMoveControl.mask to the TIP layer bit, spawns TipPrefab at the origin, and
	/// gives both the object and its TipControl the tip name.
	/// </summary>
	private void openTip(string tipName){//开启成功提示
		MapTestMoveControl.mask = 1 << LayerMask.NameToLayer("TIP");
		GameObject newobj2;
		newobj2 = (GameObject)Object.Instantiate(//实例化一个提示对象
			Resources.Load<GameObject>("prefabs/TipPrefab"),
			new Vector3(0, 0, 0),
			Quaternion.identity);
		newobj2.name = tipName;
		
		TipControl tipControl = (TipControl)newobj2.GetComponent("TipControl");
		tipControl.tipName = tipName;			
	}


	/// <summary>
	/// Pay points 1 to 5 add 2000 gold per step (5 gives 10000); 8, 10 and 12 add 10000; 13 and 14
	/// add 2000; 11 adds three of skill 8 and 15 adds one; 9, 16 and 21 set ExtendStep to 5; 18 to
	/// 20 set ExtendTime to 15; 17 sets BuyGoldLevel. Other numbers only play the sound and set
	/// payState.
	/// </summary>
	public virtual void  successPay (string payPointNum){
		SoundManager.getInstance().Play("success_pay");
		payState = PAY_SUCCESS;

		int payNum;		
		// int.Parse throws on null or non-numeric input, after the sound and payState have already
		// been set.
		payNum = int.Parse(payPointNum);
		if(payNum == 1){		
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+2000);
		}else if(payNum == 2){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+4000);
		}else if(payNum == 3){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+6000);
		}else if(payNum == 4){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+8000);
		}else if(payNum == 5){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+10000);
		}else if(payNum == 6){

		}else if(payNum == 7){

		}else if(payNum == 8){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+10000);
		}else if(payNum == 9){
			// The boost is set, not added, so buying it twice before a game ends still gives 5;
			// setResultInfo resets it to 0.
			PlayerPrefs.SetInt("ExtendStep",5);
		}else if(payNum == CHANGE_PAY_POINT_LEVEL){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+10000);
		}else if(payNum == 11){ 
			XyPlayerMsgImpl.setPlayerSkillNum(8,XyPlayerMsgImpl.getPlayerSkillNum(8)+3);
		}else if(payNum == 12){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+10000);
		}else if(payNum == 13){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+2000);
		}else if(payNum == 14){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+2000);
		}else if(payNum == 15){
			XyPlayerMsgImpl.setPlayerSkillNum(8,XyPlayerMsgImpl.getPlayerSkillNum(8)+1);
		}else if(payNum == 16){
			PlayerPrefs.SetInt("ExtendStep",5);
		}else if(payNum == 17){
			PlayerPrefs.SetInt("BuyGoldLevel",1);
		}else if(payNum == 18){//18 19 20均是计时相关
			PlayerPrefs.SetInt("ExtendTime",15);
		}else if(payNum == 19){
			PlayerPrefs.SetInt("ExtendTime",15);
		}else if(payNum == 20){
			PlayerPrefs.SetInt("ExtendTime",15);	
		}else if(payNum == 21){	//returnstep
			PlayerPrefs.SetInt("ExtendStep",5);	
		}else if(payNum == 22){

		}else if(payNum == 23){
			
		}
	}

	/// <summary>
	/// Even on failure, pay points 13 and 14 add 2000 gold, and 15 sets skill 8 to exactly 1 rather
	/// than adding to it.
	/// </summary>
	public virtual void  failPay (string payPointNum){
		
		SoundManager.getInstance().Play("fail_pay");
		payState = PAY_FAIL;

		int payNum;
		
		payNum = int.Parse(payPointNum);
		if(payNum == 14){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+2000);
		}else if(payNum == 15){
			XyPlayerMsgImpl.setPlayerSkillNum(8,1);
		}else if(payNum == 13){
			GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold()+2000);
		}
		
	
		
	}
	
	
	public virtual void  setPlayerId (string playerId){		
		PlayerPrefs.SetString("playerId",playerId);		
	}
	
	public virtual void  setTotlePayMoney (string payMoney){		

		// Integer division by 100 drops the remainder: "250" adds 2 to playExpenses, and GetInt
		// gives 0 when the key is absent.
		int tem = int.Parse(payMoney); 
		PlayerPrefs.SetInt("playExpenses",PlayerPrefs.GetInt("playExpenses")+(tem/100));
	}
	
	// 渠道也购买过内容标识
	public virtual void  setPayPointOpenInfo (string payPoint,string isOpen){		
		// Uses the same "payPoint" keys that initPayPointInfo seeds with "1" or "0", overwriting
		// them.
		PlayerPrefs.SetString("payPoint"+payPoint,isOpen);
	}
	
	
	public static void printLog(string msg){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo.Call("printLog", new object[] { msg});		
	}
	
	public static void setLevelInInfo(int levelId){				
		string firstPlay;
		if(!PlayerPrefs.HasKey("firstLogin") || PlayerPrefs.GetInt("firstLogin") == 1){
			firstPlay = "new";
		}else{
			firstPlay = "old";
		}
		
		// Logs through the activity first, which is a second Java call before the tracking call.
		printLog("setLevelInInfo_"+levelId);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo.Call("setLevelInInfo", new object[] { levelId+"" ,firstPlay});		
	}
	
	public static void setUseSkill(int levelId,int skillId){			
		
		string firstPlay;
		if(!PlayerPrefs.HasKey("firstLogin") || PlayerPrefs.GetInt("firstLogin") == 1){
			firstPlay = "new";
		}else{
			firstPlay = "old";
		}
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo.Call("setUseSkill", new object[] { levelId+"" ,skillId+"",firstPlay});
	}
	
	public static void setPassInfo(int passLevelId){					
		
	
		string firstPlay;
		if(!PlayerPrefs.HasKey("firstLogin") || PlayerPrefs.GetInt("firstLogin") == 1){
			firstPlay = "new";
		}else{
			firstPlay = "old";
		}
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo.Call("setPassInfo", new object[] { passLevelId+"" ,firstPlay});		
	}
	
	public static void setQuitInfo(int quitLevelId){							
		string firstPlay;
		if(!PlayerPrefs.HasKey("firstLogin") || PlayerPrefs.GetInt("firstLogin") == 1){
			firstPlay = "new";
		}else{
			firstPlay = "old";
		}
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");		
		jo.Call("setQuitInfo", new object[] { quitLevelId+"" ,firstPlay});		
	}

		
	public static void updatePlayerInfo(int levelId){							
		string playerId;
		// With no saved playerId, null is sent to the activity; the gold value is read through
		// MyPrefs, not PlayerPrefs.
		if(PlayerPrefs.HasKey("playerId") && PlayerPrefs.GetString("playerId") != null ){
			playerId = PlayerPrefs.GetString("playerId"); 
		}else{
			playerId = null;
		}
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");	
		jo.Call("updatePlayerInfo", new object[]{playerId, MyPrefs.GetInt("playerGold")+"",levelId+""});
	}
	
	public static void doLogin(){		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		// Without a saved id, a name from player1 to player99999 is made (Range excludes 100000)
		// and the activity is asked to create a player; once setPlayerId stores an id, later calls
		// take the else branch.
		if(!PlayerPrefs.HasKey("playerId")){				
			string playerName = "player" +(UnityEngine.Random.Range(1,100000));
			PlayerPrefs.SetString("playerName",playerName);	
			jo.Call("createPlayer",new object[]{playerName});
		}else{
			jo.Call("setPlayerId",new object[]{PlayerPrefs.GetString("playerId")});					
		}		
	}

}
