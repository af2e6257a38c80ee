/*
 * On OnClick, pushes player1's 2D body up with a force of 800.
 */
using System;
using UnityEngine;

[Serializable]
public class StartGame : MonoBehaviour
{
	public Transform player1;
	
	 public void OnClick () {
		player1.rigidbody2D.AddForce(new Vector2(0,800)); 
    }
}
