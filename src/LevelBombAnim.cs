/*
 * Plays the result_star_in sound on Start, then switches the bomb's sprite to bomb_2, bomb_4 and
 * bomb_6 over the first 0.8 seconds and deactivates the bomb once 1.1 seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public partial class LevelBombAnim : MonoBehaviour
{

    //屏幕中间炸弹
    public GameObject bomb;
    private float time = 0f;
    private bool doAnim = false;

    void Start()
    {
        SoundManager.getInstance().Play("result_star_in");
    }

    void Update()
    {
        // After the bomb is hidden, Update returns early, so the timer stops and nothing runs
        // again.
        if (doAnim == true)
        {
            return;
        }
        time += Time.deltaTime;
        //0s - 0.2s
        if (time < 0.2f)
        {
            bomb.GetComponent<SpriteRenderer>().sprite = Resources.Load("bomb_2", typeof(Sprite)) as Sprite;
        }
        //0.2s - 0.5s
        else if (time < 0.5f)
        {
            bomb.GetComponent<SpriteRenderer>().sprite = Resources.Load("bomb_4", typeof(Sprite)) as Sprite;
        }
        //0.5s - 0.8s
        else if (time < 0.8f)
        {
            bomb.GetComponent<SpriteRenderer>().sprite = Resources.Load("bomb_6", typeof(Sprite)) as Sprite;
        }
        else if (time > 1.1f)
        {
            // From 0.8 to 1.1 seconds no branch matches, so bomb_6 stays shown.
            doAnim = true;
            bomb.SetActive(false);
        }
        
    }
   
    public virtual void Main() { }
}
