/*
 * Draws a level number as digit sprites and marks up to three star slots, using the star count
 * that GrowingInfo returns for that level. fillLevelInfo does this at once and records the level
 * in levelCurrent. showPassAnim is a coroutine that draws the same number and stars, then after
 * 2.5 seconds spawns a LevelBombPre prefab at each marked star, 0.4 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public partial class MapCurrentLevelControl : MonoBehaviour
{

    //图片对象
    public GameObject[] levelCount;
    /// <summary>
    /// Star count n writes indexes 0 to n - 1, so three stars need at least three entries.
    /// </summary>
    public GameObject[] levelStars;


    /// <summary>
    /// Indexed by digit value, so it needs entries for digits 0 to 9.
    /// </summary>
    public Sprite[] levelNums;

    //当前关卡
    int levelCurrent;


    void Start()
    {

    }


    void Update()
    {

    }

    /*
     * 设置关卡通过动画
     */
    public virtual IEnumerator showPassAnim(int level)
    {
        //设置关卡
        if (level <= 9)
        {

            // Single-digit levels use only levelCount[0]; levelCount[1] keeps whatever it showed
            // before.
            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level];
        }
        else
        {
            // Two-digit example: level 23 puts levelNums[2] in slot 0 and levelNums[3] in slot 1.
            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level / 10];
            levelCount[1].GetComponent<SpriteRenderer>().sprite = levelNums[level % 10];
        }

        //显示星星
        GrowingInfo grow = new GrowingInfo(level);
        // A star count outside 1 to 3 changes no star sprite and spawns nothing.
        int star = grow.getStar();
        if (star == 1)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            // When the method is started with StartCoroutine, the code before this first yield
            // runs at once, so the digits and stars appear immediately and only the prefab spawns
            // wait.
            yield return new WaitForSeconds(2.5f);
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[0].transform.position, Quaternion.identity);

        }
        else if (star == 2)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[1].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            yield return new WaitForSeconds(2.5f);
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[1].transform.position, Quaternion.identity);
        }
        else if (star == 3)
        {
            levelStars[0].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[1].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            levelStars[2].GetComponent<SpriteRenderer>().sprite = Resources.Load("level_star_small", typeof(Sprite)) as Sprite;
            yield return new WaitForSeconds(2.5f);
            // With three stars the prefabs appear 2.5, 2.9 and 3.3 seconds after the coroutine
            // starts, each at its star's position.
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[1].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            Instantiate(Resources.Load<GameObject>("prefabs/LevelBombPre"), levelStars[2].transform.position, Quaternion.identity);
        }
    }

    public virtual void fillLevelInfo(int level)
    {
        // levelCurrent is only written here in this class.
        levelCurrent = level;
        //设置关卡
        if (level <= 9)
        {

            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level];
        }
        else
        {
            levelCount[0].GetComponent<SpriteRenderer>().sprite = levelNums[level / 10];
            levelCount[1].GetComponent<SpriteRenderer>().sprite = levelNums[level % 10];
        }
        // A new GrowingInfo is built on each call to read the star count for this level.
        GrowingInfo grow = new GrowingInfo(level);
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
