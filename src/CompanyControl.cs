/*
 * Counts elapsed seconds each frame and, once more than two seconds have passed, loads the scene
 * named MenuScene.
 */
using UnityEngine;

[System.Serializable]
public partial class CompanyControl : MonoBehaviour
{
    private float time = 0f;

    void Start()
    {
 
    }
    void Update()
    {
        time += Time.deltaTime;
        if (time > 2f)
        {
            Application.LoadLevel("MenuScene");
        }
    }
   
    public virtual void Main() { }
}
