/*
 * Shows a result sprite for the finished level, pulses its scale once, and destroys its own game
 * object after three seconds. Start picks the fail sprite when the stored result is 0, otherwise a
 * sprite named after the star count, then starts Animate; Update counts time on its own, so the
 * object is removed at OVERRIME whether or not the animation has ended.
 */
using UnityEngine;
using System.Collections;

public class GameTimeOutControl : MonoBehaviour {
	
	private float time;
	private const float ANIMATIONTIME =  0.5f;
	
	private const float OVERRIME = 3f;

	public SpriteRenderer spriteRenderer;
		
	
	public virtual void  Start (){
		if(GameData.getResultMsg().getResultInfo().getResult() == 0)//失败
		{
			spriteRenderer.sprite = (Sprite) Resources.Load("level_fail",typeof(Sprite));
		}else{//score
			int star = GameData.getResultMsg().getResultInfo().getStar();
			spriteRenderer.sprite = (Sprite) Resources.Load("level_"+star+"_star_desc",typeof(Sprite));
		}
		
		
		StartCoroutine(Animate(transform,ANIMATIONTIME,ANIMATIONTIME));
	}
	
	// Update is called once per frame
	public virtual void  Update (){		
		time += Time.deltaTime;
		if( time>OVERRIME )
		{
			Object.Destroy(gameObject);
		}	
	}
	
	
	private IEnumerator  Animate ( Transform button ,   float scaleFactor ,   float time  )
	{
		Vector3 originalScale = button.localScale;
		float rate = 1.0f/time;
		
		float t = 0;
		float d = 0;
		// d trails t by one frame, so the first frame uses sin 0; with scaleFactor 0.5 the scale
		// peaks near 1.5 times the original when d reaches 90 degrees and falls back as d nears
		// 180, then the exact original is restored after the loop.
		while (t<1.0f){
			t += Time.deltaTime*rate;
			button.localScale = originalScale + originalScale*(scaleFactor*Mathf.Sin(d*Mathf.Deg2Rad));
			d = 180*t;
			yield return new WaitForEndOfFrame();
		}
		button.localScale = originalScale;
		
	}
}
