/*
 * Spins the object about the negative z axis at 100 degrees per second, independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class RotationAnimation : MonoBehaviour
{
    public RotationAnimation()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(Vector3.back * ((float) 100) * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
