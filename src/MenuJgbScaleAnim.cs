/*
 * Public methods hide or show the component's own game object and set the static
 * MenuTouchControl.animEnd flag; Start and Update are empty.
 */
using UnityEngine;


[System.Serializable]
public partial class MenuJgbScaleAnim : MonoBehaviour
{
    void Start()
    {
  
    }

    void Update()
    {
        
    }

    //动画开始
    public virtual void animStart()
    {
        gameObject.SetActive(false);
    }

    public virtual void animShow()
    {
        gameObject.SetActive(true);
    }
    public virtual void animEnd()
    {
        MenuTouchControl.animEnd = true;
    }
   
    public virtual void Main() { }
}
