using UnityEngine;
using System.Collections;

[System.Serializable]

public class FhlAnimationControl : MonoBehaviour {
	[System.NonSerialized]
	private const float startTime = (float)1;
	private bool start;
	/// <summary>
	/// Both coroutines wait one second first, and then the shrink to half size and the move run
	/// together.
	/// </summary>
	public virtual void  Start (){
		Vector3 srv = new Vector3((float)1, (float)1, (float)0);
		Vector3 end = new Vector3((float).500000, (float).500000, (float)0);
		this.StartCoroutine(this.scaleObject(srv, end, (float).5));
		this.StartCoroutine(this.moveFhl());
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		this.transform.Rotate(Vector3.back * (float)400 * Time.deltaTime);
	}
	
	public virtual IEnumerator  scaleObject ( Vector3 startPos  ,  Vector3 endPos  ,  float time  )  {
		// This delay lines up the shrink with the first move in moveFhl.
		yield return new WaitForSeconds(1f);
		float i = (float)0;
		float rate =((float)1) / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.localScale =  Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	/// <summary>
	/// Sequence after the one-second wait: move up-left in 0.5 s, wait, sweep right in 0.5 s, then
	/// destroy. The last move has exactly 0.5 s to finish before the object is gone.
	/// </summary>
	public virtual IEnumerator  moveFhl (){
		yield return new WaitForSeconds(1f);
		Vector3 startPos = new Vector3((float)0, (float)-4.10, (float)0);
		Vector3 endPos = new Vector3((float)-2.7, (float)-2.8, (float)0);
		this.StartCoroutine(this.moveObject(startPos, endPos, (float).5));
		yield return new WaitForSeconds(1f);
		Vector3 srv2 = new Vector3((float)-2.7, (float)-2.8, (float)0);
		Vector3 end2 = new Vector3((float)2.7, (float)-2.8, (float)0);
		this.StartCoroutine(this.moveObject(srv2, end2, (float).5));
		yield return new WaitForSeconds((float).5);
		GameObject.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Ends with no snap to endPos, so the final position can overshoot a little.
	/// </summary>
	public virtual IEnumerator  moveObject ( Vector3 startPos  ,  Vector3 endPos  ,  float time  )  {
		float i = (float)0;
		float rate =((float)1) / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.position =  Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	public virtual void  Main (){
	}
}
