using UnityEngine;
[System.Serializable]
public class MapLoadControl : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		XyGamePay.printLog("go to map start");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		XyGamePay.printLog("go to map update");
		// Loads MapScene only once the stream progress for MapScene reports fully downloaded;
		// until then Update keeps polling each frame.
		if(Application.GetStreamProgressForLevel("MapScene") == 1){
		XyGamePay.printLog("go to map scene");

		Application.LoadLevel("MapScene");
		XyGamePay.printLog("go to map scene progress="+Application.GetStreamProgressForLevel("MapScene"));		
		}
	}
}
