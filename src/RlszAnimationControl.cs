/*
 * Plays a one-shot scale sequence on this object's sprite and then removes the object. Start
 * caches the SpriteRenderer and runs scaleObject, which only ever sets x and y of the local scale.
 * Its phases run in order: 3 to 2 over 0.7 s, then 2 to 1, then a swap to the resource "rlsz_2",
 * then 1 to 2, then Destroy.
 */
using System;
using UnityEngine;

[Serializable]
public class RlszAnimationControl : MonoBehaviour
{
    private SpriteRenderer rlszRenderer;

    public RlszAnimationControl()
    {
    }

    public virtual void Start()
    {
        rlszRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
        StartCoroutine_Auto(scaleObject(3f, 2f, 0.7f));
    }

    public virtual System.Collections.IEnumerator scaleObject(float start, float end, float time)
    {
        float i = 0;
        float rate = 1f / time;
        Vector3 scale;
        while (i < 1f)
        {
            // i can pass 1 on the last frame, so the scale can overshoot slightly, e.g. i = 1.05
            // gives 3 + (2 - 3) * 1.05 = 1.95.
            i += Time.deltaTime * rate;
            scale = transform.localScale;
            scale.x = start + (end - start) * i;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.y = start + (end - start) * i;
            transform.localScale = scale;
            yield return null;
        }

        i = 0;
        // A fixed rate of 5 gives about 0.2 s; this phase ignores start and end and always runs
        // from 2 down to 1.
        rate = 5f;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            scale = transform.localScale;
            scale.x = 2f - 1f * i;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.y = 2f - 1f * i;
            transform.localScale = scale;
            yield return null;
        }

        rlszRenderer.sprite = (UnityEngine.Sprite) Resources.Load("rlsz_2", typeof (Sprite));
        i = 0;
        // A rate of 10 makes the regrowth to 2 last about 0.1 s before the object is destroyed.
        rate = 10f;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            scale = transform.localScale;
            scale.x = 1f + 1f * i;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.y = 1f + 1f * i;
            transform.localScale = scale;
            yield return null;
        }

        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
