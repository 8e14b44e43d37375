/*
 * Cycles a SpriteRenderer through the first five sprites of horses, 0.06 s each, in a 0.3 s loop,
 * and destroys the object once 2 s of Update time have passed.
 */
using System;
using Boo;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class BMWHorseAnimationControl : MonoBehaviour
{
    private const float needChangeTime = .06f;
    private const float roundChangeTime = .3f;
    private const float overTime = 2f;
    public Sprite[] horses;
    private UnityEngine.SpriteRenderer horseRenderer;
    private float time;
    private float roundtime;
    public BMWHorseAnimationControl()
    { }
    public virtual void Start()
    {
        horseRenderer = (UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer));
        // Needs a SpriteRenderer on the object, and horses must hold at least five sprites for the
        // index below.
        horseRenderer.sprite = horses[0];
    }
    public virtual void Update()
    {
        time += UnityEngine.Time.deltaTime;
        roundtime += UnityEngine.Time.deltaTime;
        if (time > overTime)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            if (roundtime > roundChangeTime)
            {
                // Subtracting rather than zeroing keeps the overshoot, so the loop stays in time
                // whatever the frame length.
                roundtime -= roundChangeTime;
            }
            // For example, a roundtime of 0.13 gives index 2; a roundtime of exactly 0.3 gives
            // index 5, which the check skips.
            int index = (int)(roundtime / needChangeTime);
            if (index < 5)
            {
                horseRenderer.sprite = horses[index];
            }
        }
    }
    public virtual void Main()
    { }
}
