/*
 * Runs a countdown. At each full second it plays the audio, shows the next of four sprites and
 * starts a pulse coroutine. The object destroys itself after 4.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class GameCountdownControl : MonoBehaviour {
	
	private float counter;
	private float bufferCounter;
	private int position;
	
	public SpriteRenderer countdownRenderer;
	 public Sprite[] countdownSprite;
	[System.NonSerialized]
	private const float countdowntime = 4.5f;
	 public  virtual void  Start ()
	 {
	 }
	
	// Update is called once per frame
	 public  virtual void  Update ()
	 {
	 	 this.counter += Time.deltaTime;
	 	 if(this.counter > countdowntime)
	 	 	 GameObject.Destroy(this.gameObject);
	 	 
	 	 this.bufferCounter += Time.deltaTime;
	 	 if(this.bufferCounter > 1.0f)
	 	 {
	 	 	 // Subtracting one second keeps the leftover fraction, so ticks stay a second apart.
	 	 	 // Ticks near 1, 2, 3 and 4 s show sprites 0 to 3, so countdownSprite needs four
	 	 	 // entries.
	 	 	 this.bufferCounter--;
	 	 	 if(this.position <= 3)
	 	 	 {
	 	 	 	 this.audio.Play();
	 	 	 	 this.countdownRenderer.sprite = this.countdownSprite[this.position];
	 	 	 	 this.StartCoroutine(this.Animate(this.transform, .5f, .5f));
	 	 	 }
	 	 	 
	 	 	 this.position++;
	 	 }
	 	 
	 }
	private IEnumerator  Animate ( Transform button  ,  float scaleFactor  ,  float time  )  {
    	Vector3 originalScale =  button.localScale;
        float rate =1f / time;
        float t = 0;
        float d = 0;
        while (t < 1.0)
        {
            t += Time.deltaTime * rate;
            // Scale is original × (1 + 0.5 · sin d°), with d going from 0 to 180 degrees and
            // lagging t by one frame. It peaks at 1.5 times the original size near 0.25 s, and the
            // original scale is restored at the end.
            button.localScale =  originalScale + originalScale*(scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }

        button.localScale = originalScale;
	}
	 public  virtual void  Main ()
	 {
	 }
}
