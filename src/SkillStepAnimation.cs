using System;
using UnityEngine;

[Serializable]
public class SkillStepAnimation : MonoBehaviour
{
    private float countdownTime;
    [NonSerialized]
    private const float needChangeTime = 0.1f;
    [NonSerialized]
    private const float overTime = 0.4f;
    [NonSerialized]
    private const int BOMBFRAME = 4;
    public Sprite[] bombs;
    public SpriteRenderer bombRenderer;

    public SkillStepAnimation()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Loops four 0.1 s frames over a 0.4 s cycle; reaching exactly 0.4 gives index 4, which the
    /// bound check skips.
    /// </summary>
    public virtual void Update()
    {
        countdownTime = (countdownTime) + (Time.deltaTime);
        if (!(countdownTime <= overTime))
        {
            countdownTime = 0;
        }

        int num = (int) ((countdownTime) / (needChangeTime));
        if (num < 4)
        {
            bombRenderer.sprite = bombs[num];
        }

    }

    public virtual void Main()
    {
    }
}
