using UnityEngine;

/// <summary>
/// Loading relay: switches to LevelResultScene once ResultLoadScene reports full stream progress.
/// </summary>
[System.Serializable]
public class ResultLoadControl : MonoBehaviour {
    public virtual void Start() { }

    public virtual void Update() {
        if (Application.GetStreamProgressForLevel("ResultLoadScene") == 1) Application.LoadLevel("LevelResultScene");
    }
    public virtual void Main() { }
}
