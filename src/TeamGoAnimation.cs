using System;
using UnityEngine;

[Serializable]
public class TeamGoAnimation : MonoBehaviour
{
    [NonSerialized]
    private const float needChangeTime = 0.2f;
    [NonSerialized]
    private float overTime = 0.6f;
    public Sprite[] sprites;
    private SpriteRenderer teamRenderer;
    private float time;

    public TeamGoAnimation()
    {
    }

    public virtual void changeSpeed()
    {
    }

    public virtual void Start()
    {
        teamRenderer = (SpriteRenderer) GetComponent(typeof (SpriteRenderer));
        teamRenderer.sprite = sprites[0];
        // The cycle length follows the sprite count, e.g. 3 sprites give 0.6 s. Each instance
        // keeps its own.
        overTime = needChangeTime * sprites.Length;
    }

    public virtual void Update()
    {
        time += Time.deltaTime;
        if (time > overTime)
        {
            time = 0;
        }

        // frame = time / 0.2 s; the check drops the one frame where time equals the cycle end
        // exactly.
        int frame = (int) (time / needChangeTime);
        if (frame < sprites.Length)
        {
            teamRenderer.sprite = sprites[frame];
        }

    }

    public virtual void Main()
    {
    }
}
