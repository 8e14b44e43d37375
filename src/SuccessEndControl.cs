/*
 * Pulses the object's scale as a half-sine, growing to at most 1.5 times its original size and
 * back. It then removes the object once Update's own timer passes OVERRIME.
 */
using System;
using UnityEngine;

[Serializable]
public class SuccessEndControl : MonoBehaviour
{
    [NonSerialized]
    private const float ANIMATIONTIME = 0.5f;
    [NonSerialized]
    private const float OVERRIME = 1f;
    private float time;

    public SuccessEndControl()
    {
    }

    /// <summary>
    /// The same half-sine pulse over ANIMATIONTIME (0.5 s), destroyed after 1 s.
    /// </summary>
    public virtual void Start()
    {
        StartCoroutine_Auto(Animate(transform, 0.5f, ANIMATIONTIME));
    }

    public virtual void Update()
    {
        time += Time.deltaTime;
        if (time > OVERRIME)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

    }

    private System.Collections.IEnumerator Animate(Transform button, float scaleFactor, float time)
    {
        // The original scale is captured once, so every frame scales from it and not from the
        // previous frame, and it is written back at the end.
        Vector3 originalScale = button.localScale;
        float rate = 1f / time;
        float t = 0;
        float d = 0;
        while (t < 1f)
        {
            t += Time.deltaTime * rate;
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }

        button.localScale = originalScale;
    }

    public virtual void Main()
    {
    }
}
