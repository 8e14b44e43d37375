using UnityEngine;

public class GameLoadControl : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start (){

	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Load only once the streamed scene is fully downloaded, when progress reaches exactly 1.
		if (Application.GetStreamProgressForLevel("JewelScene") == 1){
			Application.LoadLevel("JewelScene");					
		}				
	}
	
	
	private void  setCountInfo (){
	}
}
