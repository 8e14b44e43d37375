/*
 * MonoBehaviour with no state; its constructor and Main both do nothing.
 */
using UnityEngine;

[System.Serializable]

public class LocalControlInfo : MonoBehaviour {
	public LocalControlInfo (){
	}
	public virtual void  Main (){
	}
}
