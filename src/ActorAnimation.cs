/*
 * Plays a looping squash-and-stretch pulse on the object's x and y scale. A counter advances each
 * frame and is checked against six bands of 1/12 each, which together cover the first 0.5 of the
 * counter; each band sets one fixed scale. Between 0.5 and 4 no band matches, so the last band's
 * scale of (1, 1) holds. Past 4 the counter resets to 0 and the cycle starts again.
 */
using System;
using Boo;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class ActorAnimation : MonoBehaviour
{
    private float time;
    public float startSpeed = 1f;
    public virtual void Start()
    {
        // Starting at a random point in [0, 4) puts copies created together out of step; a start
        // above 0.5 first waits out the rest period.
        time = UnityEngine.Random.Range(0, 4f);
    }
    public virtual void Update()
    {
        // startSpeed scales each frame's step, so 2 plays the pulse twice as fast.
        time += UnityEngine.Time.deltaTime * startSpeed;
        UnityEngine.Vector3 scale;
        // Each band is .5/6, about 0.083, wide; for example, a counter of 0.2 falls in the third
        // band (0.167 to 0.25) and gives x 1.1, y 0.9. The z scale is left as it is.
        if (time < .5f / 6f)
        {
            scale = this.transform.localScale;
            scale.x = .9f;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = .9f;
            this.transform.localScale = scale;
            return;
        }

        if (time >= .5f / 6f && time < .5f / 6f * 2)
        {
            scale = this.transform.localScale;
            scale.x = 1;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = .9f;
            this.transform.localScale = scale;
            return;
        }

        if (time >= .5f / 6f * 2 && time < .5f / 6f * 3)
        {
            scale = this.transform.localScale;
            scale.x = 1.1f;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = .9f;
            this.transform.localScale = scale;
            return;
        }

        if (time >= .5f / 6f * 3 && time < .5f / 6f * 4)
        {
            scale = this.transform.localScale;
            scale.x = 1.1f;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = 1;
            this.transform.localScale = scale;
            return;
        }


        if (time >= .5f / 6f * 4 && time < .5f / 6f * 5)
        {
            scale = this.transform.localScale;
            scale.x = 1;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = 1.1f;
            this.transform.localScale = scale;
            return;
        }

        if (time >= .5f / 6f * 5 && time < (.5f / 6f * 6f))
        {
            scale = this.transform.localScale;
            scale.x = 1;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = 1;
            this.transform.localScale = scale;
            return;
        }

        // A counter of exactly 4 matches no branch and waits one more frame; the reset applies the
        // first band's scale straight away.
        if (time > 4f)
        {
            scale = this.transform.localScale;
            scale.x = .9f;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = .9f;
            this.transform.localScale = scale;
            time = 0;
        }
    }
    public virtual void Main()
    { }
}
