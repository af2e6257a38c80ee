using System;
using UnityEngine;

[Serializable]
public class CallAds : MonoBehaviour
{

	// Use this for initialization
	 public void Start () {
	    // Creates a smart banner at bottom centre when this scene starts.
	    AdMobAndroid.createBanner(
				"ca-app-pub-0000000000000000/0000000000",
				AdMobAndroidAd.SMART_BANNER,
				AdMobAdPlacement.BOTTOM_CENTER);
     
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
