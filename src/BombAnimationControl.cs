/*
 * Plays a one-shot explosion. Start shows the first sprite and plays the attached audio. Update
 * then picks a sprite from the elapsed time and destroys the object after 0.6 seconds.
 */
using UnityEngine;

[System.Serializable]

public class BombAnimationControl : MonoBehaviour {
	
	[System.NonSerialized]
	private const float needChangeTime = .06f;
	[System.NonSerialized]
	private const float overTime = .6f;
	public Sprite[] bombs;
	private SpriteRenderer bombRenderer;
	private float time;
	public virtual void  Start (){
		this.bombRenderer = ((SpriteRenderer)this.GetComponent((typeof(SpriteRenderer)) ));
		this.bombRenderer.sprite = this.bombs[0];
		this.audio.Play();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		this.time += Time.deltaTime;
		if(this.time > overTime) {
			GameObject.Destroy(this.gameObject);
		}else {
			// Each sprite lasts 0.06 s, so 0.25 s gives index 4; times near 0.6 s give index 10,
			// which the guard skips. The bombs array needs at least ten sprites.
			int index = ((int)(this.time / needChangeTime));
			if(index < 10)this.bombRenderer.sprite = this.bombs[index];
		}
	}
	public virtual void  Main (){
	}
}
