/*
 * On start, moves this object's particle renderer into the GUI sorting layer at order 100.
 */
using UnityEngine;

[System.Serializable]
public class ParticleLayerManager : MonoBehaviour {
    public virtual void Start() {
        particleSystem.renderer.sortingLayerName = "GUI";
        particleSystem.renderer.sortingOrder = 100;
    }
    public virtual void Main() { }
}
