/*
 * Picks a random theme index and applies its texture to this renderer and its colour to the
 * camera.
 */
using System;
using UnityEngine;

[Serializable]
public class AssignBg : MonoBehaviour
{
    public Texture[] bg;
    public Color[] ranga;
    public Camera bagha; 
    public int matnum; 
	
	// Use this for initialization
	 public void Start () {
        // Integer Range excludes 4, so both arrays need at least four entries.
        matnum = UnityEngine.Random.Range(0, 4);
		renderer.material.mainTexture = bg[matnum];
        bagha.backgroundColor = ranga[matnum]; 
	}
	
	
  
}
