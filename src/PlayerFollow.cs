/*
 * Keeps this object offset units above the player's height, bobbing by a sine of amplitude 1. It
 * shifts the object sideways by move every frame and wraps it from below x -13 to x 13.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFollow : MonoBehaviour
{
    public Transform player; 
    public bool start; 
    public int offset;
    public float sinvalue;
    public float move; 
	
	// Update is called once per frame
	 public void Update () {
	// With sinvalue 2, one bob takes about 3.14 seconds.
	var newPos = player.position.y + offset + Mathf.Sin(Time.time  * sinvalue);
        transform.position = new Vector3(transform.position.x, newPos, transform.position.z);
        transform.position = new Vector3(transform.position.x + move, transform.position.y, transform.position.z);

        if(transform.position.x < -13)
        {
            transform.position = new Vector3(13, transform.position.y, transform.position.z); 
        }
    }
	
	
	 public void IHaveStarted () {
		start = true; 
    }
}
