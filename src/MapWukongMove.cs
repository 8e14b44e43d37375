/*
 * Caches the object's Animator on Start and fires its Jump trigger when moveEnd is called.
 */
using UnityEngine;


[System.Serializable]
public partial class MapWukongMove : MonoBehaviour
{

    public Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public virtual void moveEnd()
    {
        animator.SetTrigger("Jump");
    }

  
    public virtual void Main() { }
}
