/*
 * Turns a left click on the object named about_back into a short pulse-scale animation and, after
 * 0.2 seconds, a load of MapScene. Each frame Update ray-tests the cursor position, and menuState
 * blocks new clicks while a press is being handled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public partial class AboutControl : MonoBehaviour
{
    public LayerMask mask = -1;

    private TouchState menuState;
    private RaycastHit2D hit;
    private Vector3 inputPos;


    public AboutControl()
    {
        menuState = TouchState.UnTouching;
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
        // A zero-direction ray of length 0.1 acts as a point test at the cursor; z is set to 0
        // first so the point lies on the 2D plane.
        hit = Physics2D.Raycast(inputPos, Vector2.zero, 0.1f, mask.value);
        if (menuState == TouchState.UnTouching)
            ScanForInput();
    }

    private void ScanForInput()
    {
        if (Input.GetMouseButtonDown(0) && hit.collider != null &&
            hit.transform.name == "about_back")
            StartCoroutine(backPressed(hit.transform));
    }

    private IEnumerator backPressed(Transform button)
    {
        menuState = TouchState.Touching;
        StartCoroutine(Animate(button, 0.1f, 0.2f));
        yield return new WaitForSeconds(0.2f);
        menuState = TouchState.UnTouching;
        Application.LoadLevel("MapScene");
    }

    private IEnumerator Animate(Transform button, float scaleFactor, float time)
    {
        menuState = TouchState.Touching;
        Vector3 originalScale = button.localScale;
        float rate = 1f / time;
        float t = 0;
        float d = 0;
        while (t < 1)
        {
            t += Time.deltaTime * rate;
            // Scale is the original times 1 + 0.1·sin(d), peaking at 1.1 when d = 90 (t = 0.5 for
            // a 0.2 s run, rate 5); d uses the previous frame's t, and the line after the loop
            // restores the original scale.
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }
        button.localScale = originalScale;
        menuState = TouchState.UnTouching;
    }
   
    public virtual void Main() { }
}
