/*
 * Every frame, turns off 2D physics collisions between the two configured layers.
 */
using System;
using UnityEngine;

[Serializable]
public class IgnoreCollTag : MonoBehaviour
{
	public int layer1;
	public int layer2;
	 public void Update () {
		Physics2D.IgnoreLayerCollision(layer1,layer2);
	}
	
}
