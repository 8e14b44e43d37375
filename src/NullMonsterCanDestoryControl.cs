/*
 * Pulses its object's scale once over half a second, waits another half second and then destroys
 * the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NullMonsterCanDestoryControl : MonoBehaviour {
    public virtual void Start() {
        StartCoroutine_Auto(Animate(transform, 0.5f, 0.5f));
    }

    private IEnumerator Animate(Transform button, float scaleFactor, float time) {
        Vector3 originalScale = button.localScale;
        float rate = 1f / time;
        float t = 0;
        float d = 0;

        while (t < 1f) {
            t += Time.deltaTime * rate;
            // Scale is the original times 1 + 0.5·sin(d), peaking at 1.5x midway. d is updated
            // after it is used, so it lags t by one frame.
            button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(d * Mathf.Deg2Rad));
            d = 180 * t;
            yield return new WaitForEndOfFrame();
        }

        button.localScale = originalScale;

        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

    public virtual void Main() { }
}
