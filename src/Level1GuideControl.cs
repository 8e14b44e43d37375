using UnityEngine;

/// <summary>
/// Guide object that removes itself after 2 seconds and lets the 60-second board (BoardControl) start.
/// </summary>
[System.Serializable]
public class Level1GuideCOntrol : MonoBehaviour
{
    [System.NonSerialized]
	private const float overTime = 2.0f;

	private float time = 0;

	public Level1GuideCOntrol()
	{
	}

	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		time += Time.deltaTime;
		if(time>overTime){
			BoardControl.gameState = GameState.WaitingPlaying;
			DestroyObject(gameObject);
		}
	}
}
