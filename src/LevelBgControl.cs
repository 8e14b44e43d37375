/*
 * Sets the object's sprite on Start to the background for the player's target level. The target
 * level id is looked up in the game's level info, and ImageManager turns that level's id into the
 * Resources path.
 */
using UnityEngine;

[System.Serializable]
public class LevelBgControl : MonoBehaviour
{
    public LevelBgControl()
    {
    }

    // Use this for initialization
    public virtual void Start()
    {
        SpriteRenderer spriteRenderer = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
        int targetLevelId = GameData.getPlayerMsg().getPlayerInfo().getTargetLevelId();
        spriteRenderer.sprite = (Sprite)Resources.Load(ImageManager.getLevelBgImg(GameData.getGameMsg().getLevelInfo(targetLevelId).getId()), typeof(Sprite));
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
