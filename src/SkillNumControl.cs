/*
 * Shows a skill count in three sprite slots. A single digit goes in the middle slot num1, and a
 * two-digit count is split across the outer slots num0 and num2. initNum redraws the slots from
 * numSprites, indexed by digit value.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillNumControl : MonoBehaviour
{
    public GameObject num0;
    public GameObject num1;
    public GameObject num2;
    public Sprite[] numSprites;

    public SkillNumControl()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void initNum(int skillNum)
    {
        // All slots are cleared first, so going from two digits to one leaves no old side digits.
        // A negative count indexes out of range.
        ((SpriteRenderer) num0.GetComponent(typeof (SpriteRenderer))).sprite = null;
        ((SpriteRenderer) num1.GetComponent(typeof (SpriteRenderer))).sprite = null;
        ((SpriteRenderer) num2.GetComponent(typeof (SpriteRenderer))).sprite = null;
        // Zero shows the "game_skill_add" resource instead of a digit; 7 shows 7 in num1; 42 shows
        // 4 and 2 in the outer slots; any count of 100 or more is shown as 99.
        if (skillNum == 0)
        {
            ((SpriteRenderer) num1.GetComponent(typeof (SpriteRenderer))).sprite = (UnityEngine.Sprite) Resources.Load("game_skill_add", typeof (Sprite));
        }
        else if (skillNum < 10)
        {
            ((SpriteRenderer) num1.GetComponent(typeof (SpriteRenderer))).sprite = numSprites[skillNum];
        }
        else if (skillNum < 100)
        {
            ((SpriteRenderer) num0.GetComponent(typeof (SpriteRenderer))).sprite = numSprites[skillNum / 10];
            ((SpriteRenderer) num2.GetComponent(typeof (SpriteRenderer))).sprite = numSprites[skillNum % 10];
        }
        else
        {
            ((SpriteRenderer) num0.GetComponent(typeof (SpriteRenderer))).sprite = numSprites[9];
            ((SpriteRenderer) num2.GetComponent(typeof (SpriteRenderer))).sprite = numSprites[9];
        }
    }

    public virtual void Main()
    {
    }
}
