/*
 * Plays a short line-bomb flash. It shows five sprite frames one after another and then destroys
 * its own GameObject.
 */
using UnityEngine;
[System.Serializable]
public class LineBombAnimation : MonoBehaviour {
	public Sprite[]bombs;
	public SpriteRenderer bombRenderer;
	[System.NonSerialized]
	private float needChangeTime = 0.1F;
	[System.NonSerialized]
	private float time;
	[System.NonSerialized]
	private float overTime = 0.5F;
	public bool isX;
	public LineBombAnimation(){
		isX = true;
	}
	// Use this for initialization
	public virtual void Start () {
		// When isX is false, the sprite is turned 90 degrees to draw a vertical line instead of a
		// horizontal one.
		if(!isX)
		transform.Rotate(Vector3.back * 90);
		bombRenderer= (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		bombRenderer.sprite = bombs[0];
	}
	
	// Update is called once per frame
	public virtual void Update () {
		time += Time.deltaTime;
		if(time>overTime)
			Destroy(gameObject);
		else
		{
			// Each frame lasts 0.1 s, so at time 0.23 the index is 2. The index < 5 guard keeps
			// the last frame in place until time passes 0.5 and the object is destroyed.
			int index = (int)(time/needChangeTime);
			if(index<5)
				bombRenderer.sprite = bombs[index];
		}
	}
}
