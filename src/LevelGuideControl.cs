using UnityEngine;

/// <summary>
/// Not a MonoBehaviour, so Unity never calls Start or Update on it unless other code does.
/// </summary>
[System.Serializable]
public class LevelGuideControl
{
	public LevelGuideControl()
	{
	}

	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
