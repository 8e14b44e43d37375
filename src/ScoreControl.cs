/*
 * Start and the static showScoreInfo and hideScoreInfo have empty bodies, so calling them has no
 * effect.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreControl : MonoBehaviour
{
    public ScoreControl()
    {
    }

    public virtual void Start()
    {
    }

    public static void showScoreInfo()
    {
    }

    public static void hideScoreInfo()
    {
    }

    public virtual void Main()
    {
    }
}
