using System;
using System.Collections.Generic;
using Boo;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Slides the object from left to right over and over, 0.4 s a pass, and destroys it two seconds
/// after its first Update.
/// </summary>
[Serializable]
public class BMWAnimationControl : MonoBehaviour
{
    private float time;
    private const float overTime = 2f;
    public BMWAnimationControl()
    { }
    public virtual void Start()
    {
        UnityEngine.Vector3 startPos = new UnityEngine.Vector3(-3.2f, -0.6f, 0);
        UnityEngine.Vector3 endPos = new UnityEngine.Vector3(3.2f, -0.6f, 0);
        // Each slide across 6.4 units takes 0.4 s, so it runs five times before the 2 s removal.
        StartCoroutine(moveObject(startPos, endPos, .4f));
    }
    public virtual void Update()
    {
        time += UnityEngine.Time.deltaTime;
        if (time > overTime)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual System.Collections.IEnumerator moveObject(Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        // rate converts seconds into progress per second; time 0.4 gives 2.5.
        float rate = 1f / time;
        while (i < 1)
        {
            i += UnityEngine.Time.deltaTime * rate;
            this.transform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);
            if (i >= 1)
            {
                // Subtracting one keeps i below 1, so the loop continues and the slide repeats
                // until the object is destroyed.
                i--;
            }
            yield return null;
        }
    }
    public virtual void Main()
    { }
}
