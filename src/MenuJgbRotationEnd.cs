/*
 * RotationEndEvent sets the static MenuTouchControl.changePicTime flag, then destroys its own game
 * object.
 */
using UnityEngine;

[System.Serializable]
public partial class MenuJgbRotationEnd : MonoBehaviour
{
    public virtual void RotationEndEvent()
    {
        MenuTouchControl.changePicTime = true;
        Destroy(this.gameObject);
    }
   
    public virtual void Main() { }
}
