/*
 * Destroys this object once it drops offset units below the main camera, then sends GetSignal to
 * the object named Player.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroySky : MonoBehaviour
{
   public float offset;
    public GameObject player; 

    public void Update ()
    {
        if(transform.position.y < Camera.mainCamera.transform.position.y-offset)
        {
            Destroy(gameObject);
            player = GameObject.Find("Player");
            player.transform.SendMessage("GetSignal");

        }
    }
}
