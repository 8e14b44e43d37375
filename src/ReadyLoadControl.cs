using UnityEngine;

/// <summary>
/// Loading relay: switches to LevelReadyScene once LevelReadyScene reports full stream progress.
/// </summary>
[System.Serializable]
public class ReadyLoadControl : MonoBehaviour {
    public virtual void Start() { }

    public virtual void Update() {
        if (Application.GetStreamProgressForLevel("LevelReadyScene") == 1) Application.LoadLevel("LevelReadyScene");
    }
    public virtual void Main() { }
}
