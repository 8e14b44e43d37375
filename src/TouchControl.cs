using UnityEngine;

/// <summary>
/// Empty placeholder behaviour with no per-frame work.
/// </summary>
public class TouchControl : MonoBehaviour
{

    // Use this for initialization
    public void Start ()
    {
    }
    
    // Update is called once per frame
    public void Update ()
    {
    }
}
