/*
 * Tilts its sprite 40 degrees, then flies it from (3, -6) to (-1, -1) over 0.6 s. It then switches
 * to the yyc_2 frame, spins it around the point (0, -2) for 0.2 s, and destroys its GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YycAnimationControl : MonoBehaviour {
    private SpriteRenderer yycRenderer;

    // Use this for initialization
    public void Start () {
        // Turns the object 40 degrees about the z axis before it moves.
        transform.Rotate(Vector3.back * -40);

        yycRenderer = GetComponent<SpriteRenderer>();

        Vector3 start;
        Vector3 endPos;
        start = new Vector3(3f, -6f, 0);

        endPos = new Vector3(-1, -1, 0);
        StartCoroutine(moveObject(start, endPos, 0.6f));

    }

    public IEnumerator moveObject(Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // Lerp clamps i to 1, so an overshoot on the last frame still lands exactly on endPos.
            transform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }

        yycRenderer.sprite = (Sprite)Resources.Load("yyc_2", typeof(Sprite));
        // The spin is started only after the move loop ends, so the two phases never overlap.
        StartCoroutine(rotationObject(0.2f));
    }

    public IEnumerator rotationObject(float time) {
        float i = 0.0f;
        float rate = 1 / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // 400 degrees per second for about 0.2 s gives roughly 80 degrees in total around (0,
            // -2).
            transform.RotateAround(new Vector3(0f, -2, 0f), Vector3.back, 400 * Time.deltaTime);
            yield return null;
        }

        Destroy(this.gameObject);
    }
}
