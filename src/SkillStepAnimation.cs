/*
 * Loops a four-frame sprite animation on bombRenderer. Update adds frame time, wraps it after 0.4
 * s and shows one frame per 0.1 s band.
 */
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

    public virtual void Update()
    {
        countdownTime += Time.deltaTime;
        if (countdownTime > overTime)
        {
            countdownTime = 0;
        }

        // E.g. 0.25 s gives frame 2; a time of exactly 0.4 s gives 4, which is skipped and keeps
        // the last frame.
        int index = (int)(countdownTime / needChangeTime);
        if (index < BOMBFRAME)
        {
            bombRenderer.sprite = bombs[index];
        }

    }

    public virtual void Main()
    {
    }
}
