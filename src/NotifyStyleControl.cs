/*
 * Loops the notifys frames continuously: nine frames of 0.08s each over a 0.72s cycle.
 */
using UnityEngine;

[System.Serializable]
public class NotifyStyleControl : MonoBehaviour {
    private const float needChangeTime = 0.08f;
    private const float overTime = 0.72f;
    public Sprite[] notifys;
    private SpriteRenderer notifyRenderer;

    private float time;

    public virtual void Start() {
        notifyRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        notifyRenderer.sprite = notifys[0];
    }

    public virtual void Update() {
        time += Time.deltaTime;
        if (time > overTime) {
            // Wraps time back into the cycle and skips this frame's sprite update; the next frame
            // resumes from the wrapped time.
            time -= overTime;
            return;
        }
        int step = (int)(time / needChangeTime);
        if (step < 9) {
            notifyRenderer.sprite = notifys[step];
        }
    }

    public virtual void Main() { }
}
