/*
 * Drives the on-screen sprite of one board piece. Start loads the shared animation frames once,
 * then picks the piece image and overlay from the attached Monster. Update then either loops the
 * special-combination overlay or, once removal is requested, plays the explosion frames and
 * destroys the object. initMonsterItem or setMonster must supply a Monster before Start runs,
 * because updateAllUiInfo reads it there.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MonsterItem:MonoBehaviour

{
	private bool waitRemove = false;
	private float countdownTime ;	

	//爆炸特效 
	[NonSerialized] 
	private const float needChangeTime = 0.06f; 
	[NonSerialized] 
	private const float overTime = 0.36f;
	[NonSerialized] 
	private const int BOMBFRAME = 6; 
	/// <summary>
	/// These static frame arrays are shared by every instance and filled by the first Start that
	/// finds them null.
	/// </summary>
	[NonSerialized] 
	public static Sprite[]	 BOMBS;
	
	[NonSerialized] 
	public static Sprite[]	 ICEBOMBS;
	
	[NonSerialized] 
	private const int CHAINFRAME = 4;	
	
	[NonSerialized] 
	public static Sprite[]	 CHAIN_4_COL;
	[NonSerialized] 
	public static Sprite[]	 CHAIN_4_ROW;
	[NonSerialized] 
	public static Sprite[]	 CHAIN_5;
	[NonSerialized] 
	public static Sprite[]	 CHAIN_LORT;
	
	private Sprite[]	 superSprite ;	
	/// <summary>
	/// The overlay plays CHAINFRAME frames at 0.15 s each and restarts after 0.6 s, so one loop
	/// shows all four frames.
	/// </summary>
	private float superCountFream = 0.15f;
	private float superCountFreamOver = 0.6f;	
	private float superCount ;

	private Monster monster;
	private SpriteRenderer typeSpriteRenderer ;
	private SpriteRenderer topRenderer ;
	public MonsterItem ()
	{		
	}

	public virtual void Start()
	{
		if (BOMBS == null)
		{
			BOMBS = new Sprite[BOMBFRAME]; 
			for (int i = 0; i < BOMBFRAME; i++)		
			BOMBS[i] = (Sprite)Resources.Load(ImageManager.getBombDir(i), typeof(Sprite));
		}
		if (ICEBOMBS == null)
		{
			ICEBOMBS = new Sprite[BOMBFRAME]; 
			for (int i = 0; i < BOMBFRAME; i++)		
			ICEBOMBS[i] = (Sprite)Resources.Load(ImageManager.getIceBombDir(i), typeof(Sprite));
		}
		// Only CHAIN_4_COL is tested, so all four chain arrays are loaded together in this block.
		if (CHAIN_4_COL == null)
		{
			CHAIN_4_COL = new Sprite[CHAINFRAME]; 
			CHAIN_4_ROW = new Sprite[CHAINFRAME]; 
			CHAIN_5 = new Sprite[CHAINFRAME]; 
			CHAIN_LORT = new Sprite[CHAINFRAME]; 
			for (int i = 0; i < CHAINFRAME; i++)
			{
				CHAIN_4_COL[i] = (Sprite)Resources.Load("imgs/chaintype/4_col/" + i, typeof(Sprite));
				CHAIN_4_ROW[i] = (Sprite)Resources.Load("imgs/chaintype/4_row/" + i, typeof(Sprite));
				CHAIN_5[i] = (Sprite)Resources.Load("imgs/chaintype/5/" + i, typeof(Sprite));
				CHAIN_LORT[i] = (Sprite)Resources.Load("imgs/chaintype/lort/" + i, typeof(Sprite));
			}
		}
		

		if (typeSpriteRenderer == null)
			typeSpriteRenderer = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));		
		// GetComponentInChildren checks the object itself first, so the lookup starts from this
		// Transform and finds a direct child named topRender.
		if (topRenderer == null)
			topRenderer = (SpriteRenderer)((Transform)gameObject.GetComponentInChildren(typeof(Transform))).Find("topRender").GetComponent (typeof(SpriteRenderer));	
				
		updateAllUiInfo ();
	}

	public virtual void  Update()
	{
		if (waitRemove)
		{	
			topRenderer.sprite = null;
			superSprite = null;
			superCount = 0;
			removeAnimation ();						
		}
		else
			superAnimation();
					
	} 



	public virtual void  removeAnimation()
	{
		countdownTime += Time.deltaTime; 
		
		// Destroy takes effect at the end of the frame, so the index below is still computed once
		// more. Past 0.36 s it is 6 or more, and the bounds check skips it.
		if (countdownTime > overTime)
		{
			UnityEngine.Object.Destroy(gameObject);
		}		
		// Each frame lasts 0.06 s, so at countdownTime 0.13 the index is 2, which shows the third
		// of six frames.
		int currIndex = (int)((countdownTime) / needChangeTime);
		if (currIndex < BOMBFRAME) {
			//Check if ice boonb
			
			if (monster != null && monster.getType () == Monster.TYPE_ICE) {
				typeSpriteRenderer.sprite = ICEBOMBS [currIndex];
			} else {
				typeSpriteRenderer.sprite = BOMBS [currIndex];
			}
		}
	}
	
	
	public virtual void  superAnimation()
	{				
				
		if (superSprite == null) return;
		
		superCount += Time.deltaTime; 
			
		// At exactly 0.6 s the index would be 4, outside the four frames, so the bounds check
		// below keeps the previous sprite.
		if (superCount > superCountFreamOver)
			superCount = 0;			
		int currIndex = (int)((superCount) / superCountFream);
			
		if (currIndex < CHAINFRAME)
			topRenderer.sprite = superSprite[currIndex];					
				
	}
	
	/*
	 * 初始化
	 */
	public virtual void  initMonsterItem(Monster monsterInfo)
	{			
		waitRemove = false;		
		monster = monsterInfo;
	}

	public virtual void  setMonster(Monster monsterInfo)
	{			
		monster = monsterInfo;
	}

	public virtual Monster getMonster()
	{		
		return monster;
	}

	public virtual void setTypeSpriteRenderer(SpriteRenderer typeSpriteRendererInfo)
	{
		typeSpriteRenderer = typeSpriteRendererInfo;
	}

	public virtual void  updateAllUiInfo()
	{			 
		typeSpriteRenderer.sprite = (Sprite)Resources.Load(ImageManager.getMonsterDir(monster.getType ()), typeof(Sprite));
		// A nonzero protection level wins: the overlay shows the protection sprite and the
		// special-kind branches are skipped.
		if (monster.getProtectedLevel() != 0)
			topRenderer.sprite = (Sprite)Resources.Load("protected_level_1", typeof(Sprite));
		else
			if (monster.getSuperType() == 0)
			{	
				topRenderer.sprite = null;
				superSprite = null;
				superCount = 0;
			}else if (monster.getSuperType() == ChainType.LorT)
			{
				// Each special kind shows its first frame at once and hands the whole array to
				// superAnimation for looping. A special kind that matches no branch leaves the
				// overlay as it was.
				topRenderer.sprite = CHAIN_LORT[0];
				superSprite = CHAIN_LORT;				
			}else if (monster.getSuperType() == ChainType.FourOnRow)
			{
				topRenderer.sprite = CHAIN_4_ROW[0];
				superSprite = CHAIN_4_ROW;	
			}else if (monster.getSuperType() == ChainType.FourOnCol)
			{
				topRenderer.sprite = CHAIN_4_COL[0];
				superSprite = CHAIN_4_COL;	
			}else if (monster.getSuperType() == ChainType.Five)
			{
				topRenderer.sprite = CHAIN_5[0];
				superSprite = CHAIN_5;	
			}					
	}	
	
	public virtual Transform getTransform()
	{
		return transform;
	}

	
	
	public virtual IEnumerator move(Vector3 startPos, Vector3 endPos, float time, float waitTime)
    { 
        //wait seconds
		float i = 0;	
		if (waitTime > 0)
			while (i < waitTime)
			{ 
				i = i + Time.deltaTime; 
				yield return null;
			}

		i = 0;
        //Move an object; 
        float rate = 1.0f / time;   
        // i grows by the fraction of time elapsed and can pass 1 on the last step, so the final
        // assignment puts the object exactly on endPos.
        while (i < 1.0f)
        {   
            i += Time.deltaTime * rate;  
            transform.position = Vector3.Lerp(startPos, endPos , i); 
            yield return null;   
        }   
        transform.position = endPos; 

    } 
   	/// <summary>
   	/// Scales how far the later bounces of easeOutBounce dip below the end point.
   	/// </summary>
   	int bounceDepth = 1;
	public virtual IEnumerator moveOnEaseOutBounce(Vector3 startPos, Vector3 endPos, float time , float waitTime)
    { 
        //wait seconds
		float i = 0;	
		if (waitTime > 0)
			while (i < waitTime)
			{ 
				i = i + Time.deltaTime; 
				yield return null;
			}

		i = 0;
        //Move an object;  
        float rate = 1.0f / time;   
        while (i < 1.0f)
        {   
            i += Time.deltaTime * rate;                  
            transform.position = Vector3.Lerp(startPos, endPos , easeOutBounce(0, 1, i)); 
            yield return null;   
        }   
        transform.position = endPos; 
    } 
	
     private float easeOutBounce(float start , float end , float value)   
     {   
     	value /= 1f;   
      	end -= start;   
      	float r ;  
		// The first segment covers values below about 0.727 and uses a quarter of the usual curve,
		// so it reaches 1 at its end: 7.5625 × (2 / 2.75)² = 4, and 4 divided by 4 gives 1.
		if (value < (2 / 2.75f))
		{
		   r = (end * (7.5625f * value * value)) / 4 + start;

		}
		else if (value < (2.5f / 2.75f))
		{
			value -= (2.25f / 2.75f);
			// At the middle of this segment value is 0, so r = 1 - bounceDepth + bounceDepth ×
			// 0.9375, which is 0.9375 for bounceDepth 1. At both segment edges the bracket equals
			// 1, so r returns to end.
			r = end - bounceDepth + bounceDepth * (7.5625f * (value) * value + .9375f) + start;
		}
		else
		{
			value -= (2.625f / 2.75f);
			// The last, smaller dip bottoms out at 0.984375 at value 2.625 / 2.75 and is back at 1
			// when value reaches 1.
			r =end - bounceDepth + bounceDepth * (7.5625f * (value) * value + .984375f) + start;
		}
		return r;
   } 

	public virtual void  removeMeByAnimation(Vector3 startPos,Vector3 endPos)
	{	
		// Repeated calls are ignored once removal has started. When the start and end positions
		// differ, the piece slides over 0.16 s while the six explosion frames play.
		if (!waitRemove)
		{
			waitRemove = true;  
			topRenderer.sprite = null;
			if (startPos != endPos)
				StartCoroutine_Auto(move(startPos, endPos, 0.16f, 0));			
		}
	
	}

	public virtual System.Collections.IEnumerator removeMeMeByAnimation(Vector3 startPos)
	{	
		
		StartCoroutine_Auto(scaleAnimate(this.gameObject.transform, 0.3f));
		
		yield return new WaitForSeconds (0.3f);			
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual System.Collections.IEnumerator leaveMeByAnimation(Vector3 startPos, Vector3 endPos)
	{	
		
		// Drops to y = -4 at the same x over 0.2 s, then travels to endPos over 0.3 s. Each wait
		// matches its move, so the two legs run in order before the object is destroyed.
		StartCoroutine_Auto(move(startPos, new Vector3(startPos.x, -4, 0), 0.2F, 0));
		yield return new WaitForSeconds (0.2f);
		StartCoroutine_Auto(move(new Vector3(startPos.x, -4, 0), endPos, 0.3F, 0));
		yield return new WaitForSeconds (0.3f);		
		UnityEngine.Object.Destroy(gameObject);
	}
	
	private IEnumerator scaleAnimate (Transform button, float animateTime)
    {
       
        var originalScale = button.localScale;      
        var rate = 1.0f / animateTime;   
        var t = 0.0f;     
        while (t < 1.0f)
        {        
            t += Time.deltaTime * rate;        
            button.localScale = originalScale * (1.0f - t);         
            yield return new WaitForEndOfFrame();     
        }
        button.localScale = originalScale;
    }

}
