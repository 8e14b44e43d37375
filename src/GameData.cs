/*
 * Static holder for shared game objects. The first init stores the player, game and result message
 * objects, and the second stores the GamePay object. The getters return whatever was stored last,
 * or null before any init.
 */
using UnityEngine;

[System.Serializable]

public class GameData {
	
	[System.NonSerialized]
	private static PlayerMsg playerMsgInstance;
	[System.NonSerialized]
	private static GameMsg gameMsgInstance;
	[System.NonSerialized]
	private static ResultMsg resultMsgInstance;
	[System.NonSerialized]
	private static GamePay payInstance;
	/// <summary>
	/// Replaces all three references in one call; passing null for one clears it.
	/// </summary>
	public static  void  init ( PlayerMsg player  ,  GameMsg game  ,  ResultMsg result  )  {
		playerMsgInstance = player;
		gameMsgInstance = game;
		resultMsgInstance = result;
	}
	
	public static PlayerMsg getPlayerMsg (  )  {
		return playerMsgInstance;
	}
	
	public static GameMsg getGameMsg (  )  {
		return gameMsgInstance;
	}
	
	public static ResultMsg getResultMsg (  )  {
		return resultMsgInstance;
	}
	
	public static GamePay getPayInstance ( )  {
		return payInstance;
	}
	public static  void  init ( GamePay payInstance  )  {
		GameData.payInstance = payInstance;
	}
}
