/*
 * Drives the Wukong hint character: it sets its speech text, keeps that text at a chosen position,
 * flips the figure, and slides it between two points. Call initText before the first OnGUI pass,
 * because OnGUI rewrites the text position every pass from the stored value. Start move as a
 * coroutine.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class LevelTipWukongTalkControl : MonoBehaviour {
	public GameObject wukongPic ;
	public GameObject wukongTalkBox ;
	public GUIText sayText ;
	/// <summary>
	/// Set by initText. Until then it is the zero vector, so OnGUI moves the text to the origin.
	/// </summary>
	private Vector3 positionForText;
	// Use this for initialization
	public virtual void Start () {	
	}
	
	// Update is called once per frame
	public virtual void Update () {	
	}
	
	/// <summary>
	/// After changing the rotation, it moves the speech text to x = -0.09 and leaves its y and z as
	/// they were.
	/// </summary>
	public virtual void changeWukongRotation(){
		Quaternion rotation = transform.rotation;
		rotation.y = 180;
		transform.rotation = rotation;
		Vector3 textPosition = sayText.transform.position;
		textPosition.x = -0.09F;
		sayText.transform.position = textPosition;
	}
	
	public virtual void initText(string talk,Vector3 position ){
		positionForText = position;
		sayText.text = talk;
		TextUtil.TextAdaptive(sayText,24);
	}
	
	/// <summary>
	/// Runs on every GUI pass, so any other change to sayText's position is overwritten with
	/// positionForText.
	/// </summary>
	public virtual void OnGUI(){
		sayText.transform.position = positionForText;
	}
	
	/// <summary>
	/// First idles for waitTime seconds by summing frame times. Progress then advances by
	/// deltaTime/time, so with time = 0.5 the rate is 2 and the slide ends in about half a second.
	/// The final assignment snaps to endPos, because progress usually passes 1.0 on its last frame.
	/// </summary>
	public virtual IEnumerator move(Vector3 startPos,Vector3 endPos, float time, float waitTime)
	{
		float tempTime = 0;
		if(waitTime>0){
			while(tempTime<waitTime){
				tempTime += Time.deltaTime;
				yield return null;
			}
		}
		tempTime = 0;
		float rate = 1/time;
		while(tempTime<1.0)
		{
			tempTime += Time.deltaTime*rate;
			transform.position = Vector3.Lerp(startPos, endPos, Tween.easeInBack(0, 1, tempTime));
			yield return null;
		}
		transform.position = endPos;
	}
}
