using UnityEngine;
[System.Serializable]
public class MapPlayerText : MonoBehaviour {
	public GUIText playerGold;
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Position and text are reset every frame so the gold readout tracks the current player
		// gold and stays pinned at viewport (0.13, 0.968).
		float posY = 0.968F;
		Vector3 goldPosition = playerGold.transform.position;
		goldPosition.y = posY;
		playerGold.transform.position = goldPosition;
		float posX = 0.13F;
		goldPosition = playerGold.transform.position;
		goldPosition.x = posX;
		playerGold.transform.position = goldPosition;
		playerGold.text = string.Empty + GameData.getPlayerMsg().getPlayerInfo().getGold();
		// Text is refit every frame after the text changes.
		TextUtil.TextAdaptive(playerGold,35);
	}
}
