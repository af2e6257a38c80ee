using System;
using UnityEngine;

[Serializable]
public class SpawnUp : MonoBehaviour
{
    /// <summary>
    /// The value set in the Inspector overrides this default.
    /// </summary>
    public bool onlyOnce = true;
    

	// Update is called once per frame
	 public void Update () {
		if(onlyOnce)
		{
	}
	}
}
