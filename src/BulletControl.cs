/*
 * A spinning bullet that travels from start to end through the move coroutine. On arrival it plays
 * a short explosion from the shared static sprite array, then destroys itself 0.35 s later.
 * initBulletSprite must have filled that array before any explosion starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class BulletControl : MonoBehaviour {
	[System.NonSerialized]
	private const float needChangeTime = .05f;
	[System.NonSerialized]
	private const float overTime = .35f;
	private float time;
	private SpriteRenderer bombRenderer;
	[System.NonSerialized]
	public static  Sprite[] bulletSprite;
	private bool showBomb;
	/// <summary>
	/// Loads bullet_bomb_1 to bullet_bomb_7 from Resources once; later calls do nothing while the
	/// array is already set.
	/// </summary>
	public static  void  initBulletSprite (){
		if(bulletSprite == null) {
			bulletSprite = new Sprite[7];
			for(int i = 0; i<7; i++) {
				bulletSprite[i] = ((Sprite)Resources.Load(("bullet_bomb_") + (i + 1) , (typeof(Sprite))) );
			}
		}
	}
	public virtual void  Start (){
		this.bombRenderer = ((SpriteRenderer)this.GetComponent((typeof(SpriteRenderer))) );
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(this.showBomb) {
			this.time += Time.deltaTime;
			if(this.time > overTime) {
				GameObject.Destroy(this.gameObject);
			}else {
				// Each frame lasts 0.05 s, so 0.35 s spans indexes 0 to 7; index 7 is skipped by
				// the guard, leaving sprite 6 until destruction.
				int index = ((int)(this.time / needChangeTime));
				if(index < 7)this.bombRenderer.sprite = BulletControl.bulletSprite[index];
			}
		}else {
			this.transform.Rotate(Vector3.back * 200 * Time.deltaTime);
		}
	}
	
	public virtual IEnumerator  move ( Vector3 startPos  ,  Vector3 endPos  ,  float time  ,  float waitTime  )  {
		float i = 0;
		if(waitTime > 0) {
			while(i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		i = 0;
		// rate turns seconds into a 0 to 1 lerp fraction. A time of 0 still finishes at endPos,
		// because the loop exits and the position is set afterwards.
		float rate =1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			this.transform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		this.transform.position = endPos;
		// Only once the bullet has reached endPos does Update stop spinning it and start the
		// explosion frames.
		this.showBomb = true;
	}
}
