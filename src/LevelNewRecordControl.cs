/*
 * On Start, plays the attached audio and runs a coroutine that swells the object once over 0.5 s.
 * It peaks at 1.5 times its original scale and then restores the exact original.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class LevelNewRecordControl : MonoBehaviour {

	[NonSerialized]
	private const float ANIMATIONTIME = 0.5f;

	// Use this for initialization
	public virtual void Start () {
		audio.Play();
		StartCoroutine_Auto(Animate(transform, 0.5f, ANIMATIONTIME));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	private System.Collections.IEnumerator Animate(Transform button, float scaleFactor, float time) {
		Vector3 originalScale = button.localScale;
		float rate = 1f / time;
		float t = 0f;
		float d = 0f;
		while (t < 1) {
			t += Time.deltaTime * rate;
			// d is updated after the scale is set, so it lags t by one frame. When t reaches 0.5,
			// d becomes 90 and the next frame shows the 1.5x peak.
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
			d = 180 * t;
			yield return new WaitForEndOfFrame();
		}
		// The last frame's sine is rarely exactly zero, so the scale is reset explicitly.
		button.localScale = originalScale;
	}
}
