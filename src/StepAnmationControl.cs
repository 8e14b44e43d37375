/*
 * Pulses the object's scale once over 0.3 s and destroys the object 0.6 s after Update starts
 * counting; the coroutine and the Update timer run independently.
 */
using System;
using UnityEngine;

[Serializable]
public class StepAnmationControl : MonoBehaviour
{
    [NonSerialized]
    private const float ANIMATIONTIME = 0.3f;
    [NonSerialized]
    private const float OVERRIME = 0.6f;
    private float time;

    public StepAnmationControl()
    {
    }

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
        Vector3 originalScale = button.localScale;
        float rate = 1f / time;
        float t = 0;
        float d = 0;
        while (t < 1f)
        {
            t += Time.deltaTime * rate;
            // Scale is the original times 1 + 0.5 * sin(d). d is set after use, so it lags t by
            // one frame: the first frame uses sin 0, giving 1x, and t near 0.5 peaks near 1.5x.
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
