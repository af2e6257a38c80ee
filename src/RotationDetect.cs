using System;
using UnityEngine;

[Serializable]
public class RotationDetect : MonoBehaviour
{
   	
   public  int i = 1; 
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
        
        // Logs and counts the frames where the rotation about z exceeds 350 degrees.
        if(transform.eulerAngles.z > 350)
        {
           print("yes: " + i);
            i++; 
        }
        
	}
}
