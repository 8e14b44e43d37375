/*
 * Pulses levelHaloBig's scale every frame in a repeating two-second cycle that first shrinks it
 * and then grows it.
 */
using UnityEngine;

[System.Serializable]
public class RewardLevelAminControl : MonoBehaviour {
    private float time;
    public float startSpeed = 1;
    public GameObject levelHaloBig;

    private float changeTime;

    public virtual void Start() { }

    private void showCurrentLevel() {
        changeTime += Time.deltaTime;
        (levelHaloBig.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = Resources.Load("level_halo_bg", typeof(Sprite)) as Sprite;
        // In the first second the scale falls from 1.5 to 0.5 (changeTime 0.3 gives 1.2). In the
        // second it grows from 0.5 back to 1.5 (1.7 gives 1.2). Past 2 the timer resets and the
        // scale does not change that frame.
        if (changeTime <= 1) {
            Vector3 tmpTransX = levelHaloBig.transform.localScale;
            tmpTransX.x = 1.5f - changeTime;
            levelHaloBig.transform.localScale = tmpTransX;

            Vector3 tmpTransY = levelHaloBig.transform.localScale;
            tmpTransY.y = 1.5f - changeTime;
            levelHaloBig.transform.localScale = tmpTransY;
        } else if (changeTime <= 2) {
            Vector3 tmpTransX = levelHaloBig.transform.localScale;
            tmpTransX.x = changeTime - 0.5f;
            levelHaloBig.transform.localScale = tmpTransX;

            Vector3 tmpTransY = levelHaloBig.transform.localScale;
            tmpTransY.y = changeTime - 0.5f;
            levelHaloBig.transform.localScale = tmpTransY;
        } else {
            changeTime = 0;
        }
    }

    public virtual void Update() {
        showCurrentLevel();
    }
    public virtual void Main() { }
}
