/*
 * Plays a frame animation on the object's SpriteRenderer. It switches to jgbs[i] every 0.06 s for
 * the first 8 frames, then destroys the object once more than 0.48 s have passed.
 */
using UnityEngine;
using System;

[Serializable]
public class JgbAnimationControl : MonoBehaviour {

    [NonSerialized]
    private const float needChangeTime = 0.06f;

    [NonSerialized]
    private const float overTime = 0.48f;

    public Sprite[] jgbs;

    private SpriteRenderer jgbsRenderer;

    private float time = 0f;

//  Use this for initialization
    public virtual void Start() {
        jgbsRenderer = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
        // jgbs must be non-empty here. It needs at least 8 entries, because Update indexes up to
        // 7.
        jgbsRenderer.sprite = jgbs[0];
    }

    // Update is called once per frame
    public virtual void Update() {
        time += Time.deltaTime;
        if (time > overTime) {
            DestroyObject(gameObject);
        }
        else {
            // For example, a time of 0.2 gives frame 3. At exactly 0.48 i reaches 8, which the
            // check skips.
            int i = (int)(time / needChangeTime);
            if (i < 8) {
                jgbsRenderer.sprite = jgbs[i];
            }
        }
    }
}
