/*
 * Runs the payment screen. On start it opens a cloud overlay, and it fills the expenses text once
 * the cloud reports it is shown. Taps on named buttons become actions. Each tap plays a sound and
 * starts a short scale pulse that blocks further input until the pulse ends. Amount buttons
 * request payment points 1 to 5 after a delay; the back button closes the cloud toward MapScene
 * and clears the text afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PayControl : MonoBehaviour {
    public GUIText expenses;

    /// <summary>
    /// btnAnimate sets this to Touching while a button pulses, and input is scanned only while it
    /// is UnTouching.
    /// </summary>
    private TouchState touchState = TouchState.UnTouching;
    private GameObject cloudObj;
    private CloudContorl cloudScript;

    /// <summary>
    /// Makes fillExpensesInfo run once, on the first frame that cloudShow is true.
    /// </summary>
    private bool showInfo = true;

    public virtual void Start() {
        openCloud();
    }

    private void openCloud() {
        cloudObj = Instantiate(Resources.Load<GameObject>("prefabs/CloudLoad"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        cloudScript = cloudObj.GetComponent("CloudContorl") as CloudContorl;
        cloudScript.openCloud();
    }

    private void fillExpensesInfo() {
        int testMsg = PlayerPrefs.GetInt("playExpenses");
        TextUtil.TextAdaptive(expenses, 36);
    }

    public virtual void Update() {
        if (cloudScript != null) {
            if (cloudScript.cloudShow) {
                if (showInfo) {
                    showInfo = false;
                    fillExpensesInfo();
                }
            }
        }
        dealInput();
    }

    private void dealInput() {
        Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        wp.z = 0;
        // A zero direction with a 0.1 distance turns this into a hit test at the pointer's world
        // position.
        RaycastHit2D hit = Physics2D.Raycast(wp, new Vector2(0, 0), 0.1f);
        if (touchState == TouchState.UnTouching) ScanForInput(hit);
    }

    private bool ScanForInput(RaycastHit2D hit) {
        PayControl self = this;
        if (Input.GetMouseButtonDown(0) && hit.collider != null) {
            if (hit.transform.name == "pay_back_btn") {
                StartCoroutine(self.backPressed(hit.transform));
                return true;
            } else if (hit.transform.name == "pay_btn_2_yuan") {
                // Buttons map to pay points in order: 2 yuan to 1, 4 to 2, 6 to 3, 8 to 4 and 10
                // to 5.
                StartCoroutine(self.payBtnPressed(hit.transform, 1));
                return true;
            } else if (hit.transform.name == "pay_btn_4_yuan") {
                StartCoroutine(self.payBtnPressed(hit.transform, 2));
                return true;
            } else if (hit.transform.name == "pay_btn_6_yuan") {
                StartCoroutine(self.payBtnPressed(hit.transform, 3));
                return true;
            } else if (hit.transform.name == "pay_btn_8_yuan") {
                StartCoroutine(self.payBtnPressed(hit.transform, 4));
                return true;
            } else if (hit.transform.name == "pay_btn_10_yuan") {
                StartCoroutine(self.payBtnPressed(hit.transform, 5));
                return true;
            }
        }
        return false;
    }

    private IEnumerator payBtnPressed(Transform button, int payPoint) {
        SoundManager.getInstance().Play("pop");
        StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
        // The 0.3s wait outlasts the 0.2s pulse, so the button is back at its original scale
        // before pay is called.
        yield return new WaitForSeconds(0.3f);
        GameData.getPayInstance().pay(payPoint);
    }

    private IEnumerator backPressed(Transform button) {
        SoundManager.getInstance().Play("pop");
        StartCoroutine(btnAnimate(button, 0.1f, 0.2f));
        // The cloud starts closing at once, while the text is only cleared 1.2s later.
        cloudScript.closeCloud("MapScene");
        yield return new WaitForSeconds(1.2f);
        expenses.text = string.Empty;
    }

    private IEnumerator btnAnimate(Transform button, float scaleFactor, float animateTime) {
        // StartCoroutine runs this method up to its first yield immediately, so input is blocked
        // from the same frame the tap is handled.
        touchState = TouchState.Touching;
        Vector3 originalScale = button.localScale;
        float rate = 1f / animateTime;
        float t = 0;
        float d = 0;

        while (t < 1f) {
            t += Time.deltaTime * rate;
            // With scaleFactor 0.1, the scale peaks at 1.1x when d reaches 90, which is halfway
            // through animateTime.
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }

        button.localScale = originalScale;
        touchState = TouchState.UnTouching;
    }
    public virtual void Main() { }
}
