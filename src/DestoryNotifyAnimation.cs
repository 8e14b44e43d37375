/*
 * Destroys its own game object whenever EventDestory is invoked.
 */
using UnityEngine;

[System.Serializable]

public class DestoryNotifyAnimation : MonoBehaviour {
	
	public virtual void  EventDestory (){
		GameObject.Destroy(this.gameObject);
	}
	public virtual void  Main (){
	}
}
