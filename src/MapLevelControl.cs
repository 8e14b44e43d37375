/*
 * Fills in a level button on the map. It shows the level number as digit sprites and lights up
 * small star sprites for the star count stored in GrowingInfo for that level. showPassAnim does
 * the same star lighting as a coroutine, spawning a MapLevel prefab on each lit star with a gap
 * between them.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MapLevelControl : MonoBehaviour {

	/// <summary>
	/// Digit display objects. Entry 0 shows a one-digit level, or the tens digit of a two-digit
	/// level. Entry 1 shows the units digit.
	/// </summary>
	public GameObject []levelCount;
	/// <summary>
	/// Star objects. Three entries are needed, because a 3-star result indexes 0 through 2.
	/// </summary>
	public GameObject[]levelStars;
	/// <summary>
	/// Digit sprites indexed by digit value. A one-digit level indexes this array directly, so it
	/// needs entries 0 through 9.
	/// </summary>
	public Sprite[] levelNums;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// Reads the star count from a new GrowingInfo for the level. All the earned star sprites are
	/// swapped right away. Then one MapLevel prefab is spawned per star, 1.1 seconds apart, so 3
	/// stars take about 2.2 seconds. A count other than 1 to 3 changes nothing.
	/// </summary>
	IEnumerator showPassAnim(int level){
			GrowingInfo  grow = new GrowingInfo (level);
			int star = grow.getStar();	
			if(star == 1){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[0].transform .position ,Quaternion.identity);
			}else if(star ==2){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [1].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));				
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[0].transform .position ,Quaternion.identity);
				yield return new WaitForSeconds (1.1F);
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[1].transform .position ,Quaternion.identity);
			}else if(star == 3){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [1].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [2].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[0].transform .position ,Quaternion.identity);
				yield return new WaitForSeconds (1.1F);
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[1].transform .position ,Quaternion.identity);
				yield return new WaitForSeconds (1.1F);
				Instantiate (Resources.Load<GameObject>("prefabs/MapLevel"), levelStars[2].transform .position ,Quaternion.identity);
			}
	}
	
	public virtual void fillLevelInfo(int level){
		// For level 23, this shows levelNums[2] then levelNums[3]. Because level/10 also indexes
		// levelNums, with ten sprites any level above 99 would go out of range.
		if(level<=9){
			((SpriteRenderer)levelCount [0].GetComponent(typeof(SpriteRenderer))).sprite = levelNums [level];
		}else{
			((SpriteRenderer)levelCount [0].GetComponent(typeof(SpriteRenderer))).sprite = levelNums [level/10];
			((SpriteRenderer)levelCount [1].GetComponent(typeof(SpriteRenderer))).sprite = levelNums [level%10];
		}
			//取得成长信息看是否有临时的关卡信息,如果未首次通关，则不显示
			GrowingInfo  grow = new GrowingInfo (level);
			// A star count of 0, or any value outside 1 to 3, leaves the star sprites as they are.
			// So a level that has not been cleared yet shows no earned stars.
			int star = grow.getStar();	
			if(star == 1){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
			}else if(star ==2){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [1].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
			}else if(star == 3){
				((SpriteRenderer)levelStars [0].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [1].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
				((SpriteRenderer)levelStars [2].GetComponent (typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load ("level_star_small", typeof(Sprite));
			}
	}
	
	public virtual void openNewLevel(){
	}
}
