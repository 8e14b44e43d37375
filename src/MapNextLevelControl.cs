/*
 * Draws a level number as digit sprites in levelCount and marks star slots in levelStars with the
 * level_star_small sprite, using the star count from a GrowingInfo built for that level.
 * fillLevelInfo does the whole job, and Start and Update are empty.
 */
using UnityEngine;



[System.Serializable]
public partial class MapNextLevelControl : MonoBehaviour
{
    //图片对象
    public GameObject[] levelCount;
    public GameObject[] levelStars;


    public Sprite[] levelNums;

    void Start()
    {
 
    }

    void Update()
    {
        
    }

   
    public virtual void fillLevelInfo(int level)
    {
        //设置关卡
        if (level <= 9)
        {

            // Levels 0 to 9 fill only slot 0; level 14 would put levelNums[1] and levelNums[4] in
            // slots 0 and 1.
            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level];
        }
        else
        {
            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level / 10];
            levelCount[1].GetComponent<SpriteRenderer>().sprite = levelNums[level % 10];
        }
        GrowingInfo grow = new GrowingInfo(level);
        // Star counts of 1, 2 or 3 fill that many slots starting at index 0; other values leave
        // them unchanged.
        int star = grow.getStar();

        //显示星星
        if (star == 1)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
        }
        else if (star == 2)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[1].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
        }
        else if (star == 3)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[1].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[2].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
        }

    }  

    public virtual void Main() { }
}
