/*
 * Plays the notifys frames once as a one-shot animation and then destroys its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class NotifyAnimationControl : MonoBehaviour {
    private const float needChangeTime = 0.06f;
    private const float overTime = 0.6f;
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
            Destroy(gameObject);
            return;
        }
        // The frame index advances every 0.06s, so time 0.25 gives step 4. The step < 10 guard
        // covers the instant time reaches 0.6 before the object is destroyed.
        int step = (int)(time / needChangeTime);
        if (step < 10) {
            notifyRenderer.sprite = notifys[step];
        }
    }

    public virtual void Main() { }
}
