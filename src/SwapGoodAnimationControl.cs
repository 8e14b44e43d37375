/*
 * Plays one half-sine scale pulse over 0.3 s, reaching 1.5 times the original size at the
 * midpoint, then destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class SwapGoodAnimationControl : MonoBehaviour
{
    [NonSerialized]
    private const float ANIMATIONTIME = 0.3f;

    public SwapGoodAnimationControl()
    {
    }

    public virtual void Start()
    {
        StartCoroutine_Auto(Animate(transform, 0.5f, ANIMATIONTIME));
    }

    public virtual void Update()
    {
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
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }

        // The object is destroyed at the end of the pulse instead of being restored to its
        // original scale, so Update needs no timer.
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
