using UnityEngine;

/// <summary>
/// Loading relay: switches to LevelResultScene once LevelResultScene reports full stream progress.
/// </summary>
[System.Serializable]
public class ResultLoadControl : MonoBehaviour {
    public virtual void Start() { }

    public virtual void Update() {
        if (Application.GetStreamProgressForLevel("LevelResultScene") == 1) Application.LoadLevel("LevelResultScene");
    }
    public virtual void Main() { }
}
