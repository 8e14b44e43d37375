/*
 * Plays a welcome animation once the static dropNow flag is true. From 0.5 s, three clouds slide
 * left at 2 units per second; once the back cloud passes x = -1.4, the word object falls along a
 * cubic curve. When the word reaches y = -0.8, it waits half a second, moves down 0.1 more, and
 * the broken-earth object appears 1 unit below it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WelcomeAnimControl : MonoBehaviour {
    public GameObject earthBroke;

    public float speed = 1.0f;

    public GameObject cloudAfter;
    public GameObject cloudLeft;
    public GameObject cloudRight;

    public GameObject xyWord;

    float time;
    public static bool dropNow = false;
    /// <summary>
    /// Static, so once the drop finishes it stays false for every instance of this component.
    /// </summary>
    static bool drop = true;
    bool showXm = false;

	// Use this for initialization
	public void Start () {
        earthBroke.SetActive(false);

    }
	
	// Update is called once per frame
	public void Update () {
        // A new coroutine starts every frame; its body runs at once up to the first yield, so each
        // call advances the animation by one frame. The time argument is replaced inside by the
        // field value.
        StartCoroutine(dropAnim(time));
    }

    public IEnumerator dropAnim(float time) {
        if (dropNow)
        {
            // Elapsed time builds up in the field, so all the coroutine calls share one clock that
            // starts counting when dropNow first becomes true.
            this.time += Time.deltaTime;
            time = this.time;
            if (time >= 0.5f)
            {
                // Each cloud moves left 2 units per second from its own start; e.g. at 1.5 s the
                // back cloud is at 2.25 - 2 = 0.25.
                var cloudAfterX = 2.25f - (time-0.5f)*2;
                cloudAfter.transform.position = new Vector3(cloudAfterX, cloudAfter.transform.position.y, cloudAfter.transform.position.z);

                var cloudLeftX = -1.96f - (time - 0.5f) * 2;
                cloudLeft.transform.position = new Vector3(cloudLeftX, cloudLeft.transform.position.y, cloudLeft.transform.position.z);

                var cloudRightX = 1.55f - (time - 0.5f) * 2;
                cloudRight.transform.position = new Vector3(cloudRightX, cloudRight.transform.position.y, cloudRight.transform.position.z);

                if (drop) {
                    // The cloud test first passes near t = 2.325 s, when 2.25 - 2(t - 0.5) reaches
                    // -1.4, so the fall begins close to y = 3.2.
                    if (cloudAfter.transform.position.x <= -1.4f && xyWord.transform.position.y > -0.8f) {
                        // y equals 3.2 at 2.32 s and drops with the cube of the time since then;
                        // at 2.52 s it is 3.2 - 0.008 × 100 = 2.4.
                        float y = 3.2f - (time - 2.32f) * (time - 2.32f) * (time - 2.32f) * 100;
                        xyWord.transform.position = new Vector3(xyWord.transform.position.x, y, xyWord.transform.position.z);
                    }

                    if (xyWord.transform.position.y <= -0.8f)
                    {
                        // drop is cleared before the yield, so coroutines started in later frames
                        // skip this block and the finishing steps run once.
                        drop = false;
                        yield return new WaitForSeconds(0.5f);

                        var xyWordY = xyWord.transform.position.y - 0.1f;
                        xyWord.transform.position = new Vector3(xyWord.transform.position.x, xyWordY, xyWord.transform.position.z);
                        var earthBrokeY = xyWord.transform.position.y - 1;
                        earthBroke.transform.position = new Vector3(earthBroke.transform.position.x, earthBrokeY, earthBroke.transform.position.z);
                        earthBroke.SetActive(true);
                        showXm = true;

                    }
                }

            }
        }
       
    }

    void showXmWord() {

    }
}
