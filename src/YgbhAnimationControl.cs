/*
 * Animates its sprite in. It scales from 0 to 1 over one second, then switches to the ygbh_2 and
 * ygbh_3 frames 0.1 s apart. It then moves to y = -1.2, grows from 1 to about 3 in roughly 0.2 s,
 * and destroys its own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YgbhAnimationControl : MonoBehaviour {
    private SpriteRenderer ygbhRenderer;

    // Use this for initialization
    public void Start () {
        // Cached here because scaleObject, started on the next line, swaps sprites through it.
        ygbhRenderer = GetComponent<SpriteRenderer>();
        StartCoroutine(scaleObject(0, 1, 1f));
    }

    public IEnumerator scaleObject(float start, float end, float time) {
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0f) {
            // i is the fraction done and can pass 1 on the last frame, so the final scale may
            // slightly exceed end.
            i += Time.deltaTime * rate;
            transform.localScale = new Vector3(start + (end - start) * i, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, start + (end - start) * i, transform.localScale.z);
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        ygbhRenderer.sprite = (Sprite)Resources.Load("ygbh_2", typeof(Sprite));
        yield return new WaitForSeconds(0.1f);
        ygbhRenderer.sprite = (Sprite)Resources.Load("ygbh_3", typeof(Sprite));

        transform.position = new Vector3(transform.position.x, -1.2f, transform.position.z);

        i = 0.0f;
        // A rate of 5 makes this phase last about 0.2 s; scale follows 1 + 2i, so it ends near 3.
        rate = 5;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            transform.localScale = new Vector3(1 + 2 * i, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, 1 + 2 * i, transform.localScale.z);
            yield return null;
        }
    

        // Destroying the GameObject also ends this coroutine, so nothing runs after it.
        Destroy(this.gameObject);
    }
}
