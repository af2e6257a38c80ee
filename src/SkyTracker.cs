using System;
using UnityEngine;

[Serializable]
public class SkyTracker : MonoBehaviour
{
    public GameObject sky1;
    public GameObject frontSky;
    public bool onlyOnce;
    private GameObject mySky;
    public GameObject[] skies; 
	
	// Use this for initialization
	 public void Start () {
		onlyOnce = true;
	}
	
	// Update is called once per frame
	public void Update () {
		
	   // Rebuilt every frame, so it holds only Sky-tagged objects that are still alive.
	   skies = GameObject.FindGameObjectsWithTag("Sky");
	}
	
	 /// <summary>
	 /// Message target that rearms onlyOnce.
	 /// </summary>
	 public void GetSignal () {
		onlyOnce = true;
	}
}
