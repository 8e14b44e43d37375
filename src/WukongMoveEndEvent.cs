/*
 * The private wokongMoveEndEvent method sets the static TransitionControl.woKongMoveEnd flag to
 * true; Start and Update are empty.
 */
using UnityEngine;


[System.Serializable]
public partial class WukongMoveEndEvent : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

    private void wokongMoveEndEvent()
    {
        TransitionControl.woKongMoveEnd = true;
    }

    
    public virtual void Main() { }
}
