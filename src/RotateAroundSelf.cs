/*
 * Spins the object about its local up axis at a rate independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateAroundSelf : MonoBehaviour
{

   public void Update ()
    {
        transform.RotateAroundLocal(Vector3.up, Time.deltaTime * 5);
    }
}
