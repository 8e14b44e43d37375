/*
 * Drives the level reward screen: each frame it animates the lights, counts the static score up on
 * screen and handles the payment step that follows. One second in, the shown number climbs through
 * fifths of score every 0.1s and then holds the full value. After five seconds it adds score to
 * the player's gold once. It then either grants the level reward directly when BuyGoldLevel is 1
 * or requests pay point 17, after which Update polls XyGamePay.payState.
 */
using UnityEngine;

[System.Serializable]
public class RewardResultControl : MonoBehaviour {
    public GameObject bgLight;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;

    public Sprite[] resultScoreNum;
    public GameObject[] resultScoreObj;

    /// <summary>
    /// Public and static, so it can be set from outside; doScoreAnim reads it every frame and also
    /// adds it to gold.
    /// </summary>
    public static int score;

    /// <summary>
    /// lightsTime drives the two-second cycle of doLightsAnim, and lightTime drives the one-second
    /// cycle of doLightChangeAnim.
    /// </summary>
    private float lightsTime;
    private float lightTime;
    private int payState;
    /// <summary>
    /// True from the moment the gold is added until a payState of 2 or 3 is seen.
    /// </summary>
    private bool onPayProcess;
    private float scoreTime;
    /// <summary>
    /// Guards the one-time gold award and the payment request that follows it.
    /// </summary>
    private bool addGold;

    public virtual void Start() {
        // A random offset in 0 to 1, so the three-light cycle starts at a random point within its
        // first phase.
        this.lightsTime = Random.Range(0f, 1f);
    }

    public virtual void Update() {
        doLightChangeAnim();
        doScoreAnim();
        doLightsAnim();
        if (onPayProcess) {
            // Any state other than 2 or 3 leaves onPayProcess set, so the check repeats next
            // frame.
            if (XyGamePay.payState == 2) {
                print("pay success");
                onPayProcess = false;
                Application.LoadLevel("JewelScene");
            } else if (XyGamePay.payState == 3) {
                onPayProcess = false;
                XyGameMsgImpl.setAlreadyRewardLevel(GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId());
                GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId());
                Application.LoadLevel("JewelScene");
            }
        }
    }

    private void doLightsAnim() {
        lightsTime += Time.deltaTime;
        // In each two-second cycle one light moves at a time: light1 during the first second,
        // light2 until 1.5s and light3 until 2s, after which the cycle restarts.
        if (lightsTime < 1f) {
            Quaternion tmpRot = light1.transform.rotation;
            tmpRot.z = lightTime;
            light1.transform.rotation = tmpRot;
        } else if (lightsTime < 1.5f) {
            Quaternion tmpRot = light2.transform.rotation;
            tmpRot.z = lightTime - 0.5f;
            light2.transform.rotation = tmpRot;
        } else if (lightsTime < 2f) {
            Quaternion tmpRot = light3.transform.rotation;
            tmpRot.z = lightTime - 1;
            light3.transform.rotation = tmpRot;
        } else {
            lightsTime = 0;
        }
    }

    private void doLightChangeAnim() {
        lightTime += Time.deltaTime;
        // Once lightTime passes one second it wraps to 0, and the rotation's z component is set
        // back to 0.
        if (lightTime >1) {
            lightTime = 0;
            Quaternion tmpRot = bgLight.transform.rotation;
            tmpRot.z = 0;
            bgLight.transform.rotation = tmpRot;
        } else {
            Quaternion tmpRot = bgLight.transform.rotation;
            tmpRot.z = lightTime;
            bgLight.transform.rotation = tmpRot;
        }
    }

    private void doScoreAnim() {
        scoreTime += Time.deltaTime;
        // Nothing is drawn during the first second.
        if (scoreTime < 1f) return;
        // Each 0.1s step shows one more fifth using integer division. For score 1234 the screen
        // shows 246, 492, 738 and 984, then 1234 from 1.4s on.
        if (scoreTime < 1.1f) {
            initResultScore(score / 5);
        } else if (scoreTime < 1.2f) {
            initResultScore(score / 5 * 2);
        } else if (scoreTime < 1.3f) {
            initResultScore(score / 5 * 3);
        } else if (scoreTime < 1.4f) {
            initResultScore(score / 5 * 4);
        } else {
            initResultScore(score);
            // This block runs once, on the first frame after five seconds, while the full number
            // keeps being redrawn every frame.
            if (scoreTime > 5 && !addGold) {
                addGold = true;
                GameData.getPlayerMsg().getPlayerInfo().setGold(GameData.getPlayerMsg().getPlayerInfo().getGold() + score);
                onPayProcess = true;
                // A BuyGoldLevel of 1 skips payment: the flag is cleared and the level reward is
                // recorded before JewelScene loads.
                if (PlayerPrefs.GetInt("BuyGoldLevel") == 1) {
                    PlayerPrefs.SetInt("BuyGoldLevel", 0);
                    XyGameMsgImpl.setAlreadyRewardLevel(GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId());
                    GameData.getPlayerMsg().getPlayerInfo().setTargetLevelId(GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId());
                    Application.LoadLevel("JewelScene");
                } else {
                    // Otherwise pay point 17 is requested, and Update waits for its payState.
                    GameData.getPayInstance().pay(17);
                }
            }
        }
    }

    /// <summary>
    /// Splits the value into decimal digits across fixed slots; index 10 in resultScoreNum is a
    /// separator glyph. Slot positions differ by magnitude, so slots set by a larger earlier value
    /// are not cleared. Below 100 the leading digit goes in slot 3, e.g. 50 gives slots 3, 2 = 5, 0.
    /// </summary>
    private void initResultScore(int score) {
        // Seven-digit layout: separators go in slots 3 and 7, millions in slot 8, the thousands
        // group in slots 6, 5, 4 and the last three digits in 2, 1, 0. For 1,234,567, slot 8 gets
        // 1, slots 6 5 4 get 2 3 4 and slots 2 1 0 get 5 6 7. The leading index stays within 0–9
        // only for scores under 10,000,000.
        if (score / 1000000 >= 1) {
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[10];
            (resultScoreObj[7].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[10];
            (resultScoreObj[8].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 1000000];
            (resultScoreObj[6].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000) / 100000];
            (resultScoreObj[5].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000 % 100000) / 10000];
            (resultScoreObj[4].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000 % 100000 % 10000) / 1000];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000 % 100000 % 10000 % 1000) / 100];
            (resultScoreObj[1].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000 % 100000 % 10000 % 1000 % 100) / 10];
            (resultScoreObj[0].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000000 % 100000 % 10000 % 1000 % 100 % 10)];
        } else if (score / 100000 >= 1) {
            // Six-digit layout: the separator goes in slot 3, the first three digits in slots 6,
            // 5, 4 and the last three in 2, 1, 0. For 123,456, slots 6 5 4 get 1 2 3 and slots 2 1
            // 0 get 4 5 6.
            print("score/100000");
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[10];
            (resultScoreObj[6].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 100000];
            (resultScoreObj[5].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100000) / 10000];
            (resultScoreObj[4].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100000 % 10000) / 1000];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100000 % 10000 % 1000) / 100];
            (resultScoreObj[1].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100000 % 10000 % 1000 % 100) / 10];
            (resultScoreObj[0].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100000 % 10000 % 1000 % 100 % 10)];
        } else if (score / 10000 >= 1) {
            // Five-digit layout: the separator goes in slot 3, the first two digits in slots 5, 4
            // and the last three in 2, 1, 0. For 12,345, slots 5 4 get 1 2 and slots 2 1 0 get 3 4
            // 5.
            print("score/10000");
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[10];
            (resultScoreObj[5].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 10000];
            (resultScoreObj[4].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 10000) / 1000];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 10000 % 1000) / 100];
            (resultScoreObj[1].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 10000 % 1000 % 100) / 10];
            (resultScoreObj[0].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 10000 % 1000 % 100 % 10)];
        } else if (score / 1000 >= 1) {
            // The four-digit layout uses different slots: thousands in slot 5, the separator in
            // slot 4 and the last three digits in 3, 2, 1. For 1,234, slot 5 gets 1 and slots 3 2
            // 1 get 2 3 4.
            print("score/1000");
            (resultScoreObj[4].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[10];
            (resultScoreObj[5].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 1000];
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000) / 100];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000 % 100) / 10];
            (resultScoreObj[1].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 1000 % 100 % 10)];
        } else if (score / 100 >= 1) {
            (resultScoreObj[4].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 100];
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100) / 10];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[(score % 100 % 10)];
        } else if (score / 10 >= 1) {
            (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score / 10];
            (resultScoreObj[2].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score % 10];
        } else (resultScoreObj[3].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = resultScoreNum[score];
    }

    public virtual void Main() { }
}
