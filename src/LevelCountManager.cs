/*
 * Shows the number of the level after the player's target level as sprites from levelTipNums
 * placed in the levelCounts slots, and sets two text fields from MapDesc entries for that level.
 * Start looks up the LevelInfo, and AfterShowCountAnimEvent relies on Start having run first.
 */
using UnityEngine;


[System.Serializable]
public partial class LevelCountManager : MonoBehaviour
{
    public Sprite[] levelTipNums;
    public GameObject[] levelCounts;

    private LevelInfo levelInfo;

    public GUIText levelDesc1;
    public GUIText levelDesc2;

    void Start()
    {
        levelInfo = GameData.getGameMsg().getLevelInfo(GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId() + 1);
        initTipLevelCount();
        
    }

    void Update()
    { 

    }

    /*
     * 初始关卡数字级数
     */ 
    private void initTipLevelCount() {
        // An id of -1 leaves every slot as it was set in the scene.
        if (levelInfo.getId() == -1)
        {
            return;
        }
        else if (levelInfo.getId() <= 10)
        {
            // Ids 1 to 10 use slots 1 to 3: id 7 gives levelTipNums[10], [6], [11].
            levelCounts[1].GetComponent<SpriteRenderer>().sprite = levelTipNums[10];
            levelCounts[2].GetComponent<SpriteRenderer>().sprite = levelTipNums[levelInfo.getId() - 1];
            levelCounts[3].GetComponent<SpriteRenderer>().sprite = levelTipNums[11];
        }
        else if (levelInfo.getId() > 10)
        {
            // Larger ids use up to five slots: id 23 gives [10], [1], [9], [2], [11]; id 20 ends
            // with [11] in slot 3 and leaves slot 4 unchanged.
            levelCounts[0].GetComponent<SpriteRenderer>().sprite = levelTipNums[10];
            levelCounts[1].GetComponent<SpriteRenderer>().sprite = levelTipNums[(levelInfo.getId() / 10 )- 1];
            levelCounts[2].GetComponent<SpriteRenderer>().sprite = levelTipNums[9];
            if (levelInfo.getId() % 10 == 0)
            {
                levelCounts[3].GetComponent<SpriteRenderer>().sprite = levelTipNums[11];
            }
            else
            {
                levelCounts[3].GetComponent<SpriteRenderer>().sprite = levelTipNums[(levelInfo.getId() % 10) - 1];
                levelCounts[4].GetComponent<SpriteRenderer>().sprite = levelTipNums[11];
            }
                
        }

    }

    private void AfterShowCountAnimEvent() {
        // Entries 1 and 2 of the description array go to the two fields, and each field is then
        // passed to TextUtil.TextAdaptive with 32.
        levelDesc1.text = MapDesc.getLevelDesc(levelInfo.getId())[1];
        levelDesc2.text = MapDesc.getLevelDesc(levelInfo.getId())[2];
        TextUtil.TextAdaptive(levelDesc1, 32);
        TextUtil.TextAdaptive(levelDesc2, 32);
    }

   
    public virtual void Main() { }
}
