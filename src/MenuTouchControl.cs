/*
 * Drives the title menu. On start it resets its shared static flags, sets up game and payment data
 * and applies saved audio settings. Each frame it then reacts to two public static flags that
 * other code can set. While changePicTime is true it shows Jgb1 and swaps the wuKong sprite; when
 * animEnd turns true it starts a one-second delayed cloud transition toward MapScene.
 * changeBgAlpha fades cloudBg in and loads MapLoadScene once alpha reaches 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuTouchControl : MonoBehaviour {
    private float time;
    public GameObject wuKong;
    public GameObject Jgb1;
    public GameObject cloudBg;
    private GameObject cloudObj;
    private CloudContorl cloudScript;

    private bool firstLight = true;
    public static bool changePicTime = false;
    public static bool animEnd = false;

    public virtual void Start() {
        // Static fields keep their values across scene loads, so both flags are cleared here to
        // stop a return to the menu from reusing the previous run's state.
        animEnd = false;
        changePicTime = false;
        initGameMsg();
        initVoiceSet();
        Jgb1.SetActive(false);
        Color tmpColor = cloudBg.renderer.material.color;
        // cloudBg starts fully transparent and only becomes visible through changeBgAlpha.
        tmpColor.a = 0;
        cloudBg.renderer.material.color = tmpColor;
    }

    public virtual void Update() {
        changeWukongPic();
        if (firstLight) {
            SoundWordManager.getInstance().Play("lightning");
            firstLight = false;
        }
        if (animEnd) {
            // The flag is cleared before the coroutine starts, so one signal starts exactly one
            // transition.
            animEnd = false;
            StartCoroutine_Auto(gotoMap());
        }
    }

    private void changeWukongPic() {
        // While the flag stays true, the sprite is loaded and assigned again on every frame.
        if (changePicTime) {
            Jgb1.SetActive(true);
            (wuKong.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = Resources.Load("menu_wk_2", typeof(Sprite)) as Sprite;
        }
    }

    private IEnumerator gotoMap() {
        yield return new WaitForSeconds(1);
        cloudObj = Instantiate(Resources.Load<GameObject>("prefabs/CloudLoad"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        cloudScript = cloudObj.GetComponent("CloudContorl") as CloudContorl;
        cloudScript.closeCloud("MapScene");
    }

    public virtual void changeBgAlpha(float alpha) {
        // At 1 or more the fade is complete, so the scene changes instead of setting alpha; a
        // value of 0.4 just sets alpha to 0.4.
        if (alpha >= 1) {
            Application.LoadLevel("MapLoadScene");
            return;
        }
        Color tmpColor = cloudBg.renderer.material.color;
        tmpColor.a = alpha;
        cloudBg.renderer.material.color = tmpColor;
    }

    private void initGameMsg() {
        GameData.init(new XyPlayerMsgImpl(), new XyGameMsgImpl(), new XyResultMsgImpl());
        GameData.init(new XyGamePay());
        GameData.getPlayerMsg().initPlayer();
        XyGamePay.doLogin();
    }

    private void initVoiceSet() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved setting the music is
        // stopped and disabled.
        if (PlayerPrefs.GetInt("BgVoice") == 1) {
            if (AudioManager.getInstance() != null) {
                AudioManager.getInstance().Play("welcome_music");
                AudioManager.getInstance().setAllowPlay(true);
            }
        } else {
            if (AudioManager.getInstance() != null) {
                AudioManager.getInstance().Stop();
                AudioManager.getInstance().setAllowPlay(false);
            }
        }
        // The same default applies here: sound effects are enabled only when SoundVoice is saved
        // as exactly 1.
        if (PlayerPrefs.GetInt("SoundVoice") != 1) {
            if (SoundManager.getInstance() != null) {
                SoundManager.getInstance().Clean();
                SoundManager.getInstance().setAllowPlay(false);
            }
        } else {
            if (SoundManager.getInstance() != null) SoundManager.getInstance().setAllowPlay(true);
        }
    }

    public virtual void Main() { }
}
