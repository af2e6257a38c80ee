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
        
        // Logs and counts the frames where the rotation's z component exceeds 350.
        if(transform.rotation.z > 350)
        {
           print("yes: " + i);
            i++; 
        }
        
	}
}
