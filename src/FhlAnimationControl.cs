/*
 * Spins the object all the time and runs a timed sequence. One second after Start it shrinks from
 * full to half size over 0.5 s while moving from bottom centre to the left. One second after that
 * it sweeps right across the screen and destroys itself 0.5 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class FhlAnimationControl : MonoBehaviour {
	[System.NonSerialized]
	private const float startTime = 1;
	private bool start;
	public virtual void  Start (){
		Vector3 startScale = new Vector3(1, 1, 0);
		Vector3 endScale = new Vector3(.5f, .5f, 0);
		this.StartCoroutine(this.scaleObject(startScale, endScale, .5f));
		this.StartCoroutine(this.moveFhl());
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Turns the object 400 degrees per second around the z axis.
		this.transform.Rotate(Vector3.back * 400 * Time.deltaTime);
	}
	
	public virtual IEnumerator  scaleObject ( Vector3 startScale  ,  Vector3 endScale  ,  float time  )  {
		// This one-second delay matches the first wait in moveFhl, so the shrink and the first
		// move start together.
		yield return new WaitForSeconds(1f);
		float i = 0;
		float rate =1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.localScale =  Vector3.Lerp(startScale, endScale, i);
			yield return null;
		}
	}
	
	public virtual IEnumerator  moveFhl (){
		yield return new WaitForSeconds(1f);
		Vector3 startPos = new Vector3(0, -4.10f, 0);
		Vector3 endPos = new Vector3(-2.7f, -2.8f, 0);
		this.StartCoroutine(this.moveObject(startPos, endPos, .5f));
		yield return new WaitForSeconds(1f);
		Vector3 sweepStart = new Vector3(-2.7f, -2.8f, 0);
		Vector3 sweepEnd = new Vector3(2.7f, -2.8f, 0);
		this.StartCoroutine(this.moveObject(sweepStart, sweepEnd, .5f));
		// The sweep lasts 0.5 s, so destruction comes about when it ends. Lerp clamps progress
		// past 1, so the last step of moveObject lands on sweepEnd.
		yield return new WaitForSeconds(.5f);
		GameObject.Destroy(this.gameObject);
	}
	
	public virtual IEnumerator  moveObject ( Vector3 startPos  ,  Vector3 endPos  ,  float time  )  {
		float i = 0;
		float rate =1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.position =  Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	public virtual void  Main (){
	}
}
