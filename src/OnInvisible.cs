/*
 * Destroys this object once it sits more than offset units below the main camera's y.
 */
using System;
using UnityEngine;

[Serializable]
public class OnInvisible : MonoBehaviour
{
    public float offset;
    public GameObject player;

    
   public void Update () {
        if (transform.position.y < Camera.mainCamera.transform.position.y - offset)
        { 
            Destroy(gameObject); 
        }
    }
}
