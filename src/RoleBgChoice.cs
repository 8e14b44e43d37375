using System;
using UnityEngine;

[Serializable]
public class RoleBgChoice : MonoBehaviour
{
    [NonSerialized]
    public static GameObject[] notChoiceRoles;
    private int count;
    private float time;
    private bool animStarted;

    public RoleBgChoice()
    {
    }

    public virtual void Start()
    {
        // The three backgrounds are looked up by scene name; any missing one leaves a null entry
        // here.
        notChoiceRoles = new GameObject[3] {GameObject.Find("level_ready_role_p1_bg"),GameObject.Find("level_ready_role_p2_bg"),GameObject.Find("level_ready_role_p3_bg")};
    }

    public virtual void Update()
    {
        // The coroutine is started once, on the first frame with a non-empty array, so one
        // coroutine alone advances the shared time counter.
        if (!animStarted && notChoiceRoles != null && notChoiceRoles.Length > 0)
        {
            animStarted = true;
            StartCoroutine_Auto(changeAnim(notChoiceRoles));
        }

    }

    private System.Collections.IEnumerator changeAnim(GameObject[] roles)
    {
        // Each role plays one cycle in turn: notChoiceAnim moves count on at the end of a cycle,
        // and the loop ends after the last role.
        while (count < roles.Length)
        {
            notChoiceAnim(roles[count]);
            yield return null;
        }
    }

    /// <summary>
    /// Steps through a looping wobble keyed on the accumulated time, in 1/12 s bands: 1x1, 1.1x1,
    /// 1.2x1, 1.2x1.1, 1.1x1.2, 1.1x1.1. Past 1.2 s the cycle ends: the time starts again and count
    /// moves on to the next role.
    /// </summary>
    private void notChoiceAnim(GameObject role)
    {
        time += Time.deltaTime;
        Vector3 scale;
        if (time < 0.083333336f)
        {
            scale = role.transform.localScale;
            scale.x = 1;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1;
            role.transform.localScale = scale;
        }
        else if (time < 0.16666667f)
        {
            scale = role.transform.localScale;
            scale.x = 1.1f;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1;
            role.transform.localScale = scale;
        }
        else if (time < 0.25f)
        {
            scale = role.transform.localScale;
            scale.x = 1.2f;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1;
            role.transform.localScale = scale;
        }
        else if (time < 0.33333334f)
        {
            scale = role.transform.localScale;
            scale.x = 1.2f;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1.1f;
            role.transform.localScale = scale;
        }
        else if (time < 0.41666666f)
        {
            scale = role.transform.localScale;
            scale.x = 1.1f;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1.2f;
            role.transform.localScale = scale;
        }
        else if (time < 0.5f)
        {
            scale = role.transform.localScale;
            scale.x = 1.1f;
            role.transform.localScale = scale;
            scale = role.transform.localScale;
            scale.y = 1.1f;
            role.transform.localScale = scale;
        }
        else if (time > 1.2f)
        {
            time = 0;
            count++;
        }

    }

    public virtual void Main()
    {
    }
}
