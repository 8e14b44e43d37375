/*
 * Moves the object around a small ellipse about center, advancing the angle by three times speed
 * per second. It also rescales the object from its height relative to center.y, so it gets smaller
 * above center and larger below.
 */
using UnityEngine;

[System.Serializable]

public class BossStarControl : MonoBehaviour {
	
	public int levelPosition = 1;
	public Vector3 center = new Vector3(0, 4.8f, 0);
	public float radiusA = .25f;
	public float radiusB = .5f;
	public float speed = 1;
	private float angle;
	public virtual void  setAngle ( float newAngle  )  {
		this.angle = newAngle;
	}
	
	public virtual float  getAngle (  )  {
		return this.angle;
	}
	
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		this.angle += this.speed * Time.deltaTime * 3;
		float y = this.radiusA * Mathf.Cos(this.angle);
		float x = this.radiusB * Mathf.Sin(this.angle);
		this.transform.position = this.center + new Vector3(x / 20, y / 20, 0);
		// percent is the y offset divided by center.y, so center.y must not be zero. With center.y
		// 4.8 and the top offset 0.5·… wait, radiusA 0.25/20 = 0.0125, percent is about 0.0026 and
		// scale about 0.987.
		float percent = (this.transform.position.y - this.center.y) / this.center.y;
		
		float scale = 1 - percent * 5;
		Vector3 v3=this.transform.localScale;
		v3.x=scale;
		this.transform.localScale =v3;
		
		Vector3 v31=this.transform.localScale;
		v31.y=scale;
		this.transform.localScale =v31;
	}
}
