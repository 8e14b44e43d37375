/*
 * Shows sprites from jcdps on this object's SpriteRenderer, one every 0.06 seconds, and destroys
 * the object after 0.48 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class JcdpAnmationControl : MonoBehaviour
{
	[NonSerialized]
	private const float needChangeTime = 0.06f;
	
	[NonSerialized]
	private const float overTime = 0.48f;

	public Sprite[] jcdps;

	private SpriteRenderer jcdpRenderer;
	private float time;

	public void Start()
	{
		jcdpRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		jcdpRenderer.sprite = jcdps[0];
	}

	public void Update()
	{
		time += Time.deltaTime;
		if (time > overTime)
		{
			Destroy(gameObject);
			return;
		}
		// For example, 0.2 / 0.06 = 3.33, which shows jcdps[3]; jcdps must hold eight sprites.
		int index = (int) (time / needChangeTime);
		if (index < 8)
		{
			jcdpRenderer.sprite = jcdps[index];
		}
	}

	public void Main()
	{
	}
}
