/*
 * Shows a price as digit sprites. initPriceNum splits the number into decimal digits and sets each
 * slot's sprite from priceSprite, indexed by digit value, left to right starting at priceNum0.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillPriceControl : MonoBehaviour
{
    public GameObject priceNum0;
    public GameObject priceNum1;
    public GameObject priceNum2;
    public GameObject priceNum3;
    public Sprite[] priceSprite;

    public SkillPriceControl()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void initPriceNum(int price)
    {
        // Four-digit prices fill all four slots, e.g. 1250 gives 1, 2, 5, 0; three-digit prices
        // fill the first three and leave priceNum3 as it was; prices below 100 change nothing.
        if (price >= 1000)
        {
            ((SpriteRenderer) priceNum0.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price / 1000];
            ((SpriteRenderer) priceNum1.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price % 1000 / 100];
            ((SpriteRenderer) priceNum2.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price % 1000 % 100 / 10];
            ((SpriteRenderer) priceNum3.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price % 1000 % 100 % 10];
        }
        else if (price >= 100)
        {
            ((SpriteRenderer) priceNum0.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price / 100];
            ((SpriteRenderer) priceNum1.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price % 100 / 10];
            ((SpriteRenderer) priceNum2.GetComponent(typeof (SpriteRenderer))).sprite = priceSprite[price % 100 % 10];
        }
    }

    public virtual void Main()
    {
    }
}
