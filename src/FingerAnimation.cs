/*
 * Loops a finger out and back. Update starts circulatingMove whenever no loop is running. Each
 * loop waits 0.2 s, eases from the current position to endPos over 1.2 s, eases back, and then
 * clears moving. Call initMovePosition first, or endPos stays the zero vector. The separate move
 * coroutine travels once and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class FingerAnimation : MonoBehaviour {
	private Vector3 endPos;
	private Vector3 startPos;
	private bool moving;
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Starts the next out-and-back move once the last one has ended, so the finger loops.
		if(!this.moving) this.circulatingMove();
	}
	public virtual IEnumerator  move ( Vector3 startPos  ,  Vector3 endPos  ,  float time  )  {
		float i = 0;
		float rate =1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		this.transform.position = endPos;
		GameObject.Destroy(this.gameObject);
	}
	
	public virtual void  initMovePosition ( Vector3 startPosition  ,  Vector3 endPosition  )  {
		this.endPos = endPosition;
		this.startPos = startPosition;
	}
	
	public virtual void  circulatingMove (){
		// The loop starts from the current position, so the finger returns to wherever it stood
		// when the loop began.
		this.StartCoroutine(this.circulatingMove(this.transform, this.transform.position, this.endPos, 1.2f, .2f));
	}
	
	public virtual void  initRotation ( float rotationZ  )  {
		Quaternion rotation = this.transform.rotation;
		// rotationZ is written as a raw quaternion component, not an angle; the x, y and w
		// components are kept unchanged.
		rotation.z = rotationZ;
		this.transform.rotation = rotation;
	}
	
	public virtual IEnumerator  circulatingMove ( Transform moveTransform  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ,  float waitTime  )  {
		// moving is set before the first yield, so the next Update sees a loop in progress and
		// starts no second one.
		this.moving = true;
		float i = 0;
		if(waitTime > 0) {
			while(i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		i = 0;
		float rate =1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			moveTransform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBack(0, 1, i));
			yield return null;
		}
		moveTransform.position = endPos;
		i = 0;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			// The return leg reuses rate, so each direction takes 1.2 s and a full loop about 2.6
			// s.
			moveTransform.position = Vector3.Lerp(endPos, startPos, Tween.easeOutBack(0, 1, i));
			yield return null;
		}
		moveTransform.position = startPos;
		this.moving = false;
	}
	public virtual void  Main (){
	}
}
