/*
 * Handles the two buttons of a quit dialog by ray-testing the cursor each frame and reacting to a
 * left click. continue_btn pulses, then resets MapTestMoveControl.mask and destroys the dialog.
 * quit_btn pulses, then passes the current level id to XyGamePay.updatePlayerInfo and quits the
 * application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class QuitGameContorl : MonoBehaviour
{
    /// <summary>
    /// Static, so the layer filter is shared by every instance of this class.
    /// </summary>
    public static LayerMask mask = -1;    

    private TouchState touchState;

    private RaycastHit2D hit;
    private Vector3 inputPos;

    public QuitGameContorl()
    {
        touchState = TouchState.UnTouching;
    }


    void Start()
    {

    }

    void Update()
    {
        dealInput();
    }

    private void dealInput()
    {       
        inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        inputPos.z = 0;
        hit = Physics2D.Raycast(inputPos, Vector2.zero, 0.1f, mask);
        // A new ScanForInput coroutine starts every frame while touchState is UnTouching; without
        // a click it ends at once.
        if (touchState == TouchState.UnTouching)
            StartCoroutine(ScanForInput());
    }

    private IEnumerator ScanForInput()
    {
        if (HasInput())
            if (hit.collider != null)
                if (hit.transform.name == "continue_btn")
                {
                    // Animate sets touchState to Touching before its first yield, so no new scan
                    // starts during the following 0.2 seconds.
                    StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                    yield return new WaitForSeconds(0.3f);
                    MapTestMoveControl.mask = -1;
                    Destroy(this.gameObject);
                }
                else if (hit.transform.name == "quit_btn")
                {
                    StartCoroutine(Animate(hit.transform, 0.1f, 0.2f));
                    yield return new WaitForSeconds(0.3f);
                    XyGamePay.updatePlayerInfo(GameData.getPlayerMsg().getPlayerInfo().getCurrentLevelId());
                    Application.Quit();
                }
    }
    private bool HasInput()
    {
        return Input.GetMouseButtonDown(0);
    }

    private IEnumerator Animate(Transform button, float scaleFactor, float time)
    {
        touchState = TouchState.Touching;
        Vector3 originalScale = button.localScale;
        float rate = 1f / time;
        float t = 0;
        float d = 0;
        while (t < 1)
        {
            t += Time.deltaTime * rate;
            // The pulse follows a sine over 0 to 180 degrees: the scale peaks at 1.1 times the
            // original halfway through and is restored at the end.
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }
        button.localScale = originalScale;
        touchState = TouchState.UnTouching;
    }
   
    public virtual void Main() { }
}
