/*
 * Shows the player's current gold at a fixed spot near the top of the screen and refreshes it
 * every frame.
 */
using UnityEngine;
[System.Serializable]
public class MapPlayerText : MonoBehaviour {
	public GUIText playerGold;
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The position is pinned to x 0.13 and y 0.968 on every frame, so it cannot be moved
		// elsewhere.
		Vector3 goldPosition = playerGold.transform.position;
		goldPosition.y = 0.968F;
		playerGold.transform.position = goldPosition;
		goldPosition = playerGold.transform.position;
		goldPosition.x = 0.13F;
		playerGold.transform.position = goldPosition;
		// The gold value is read fresh from GameData on each frame and then resized with TextUtil
		// using 35.
		playerGold.text = string.Empty + GameData.getPlayerMsg().getPlayerInfo().getGold();
		TextUtil.TextAdaptive(playerGold,35);
	}
}
