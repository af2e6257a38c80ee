using System;
using UnityEngine;

[Serializable]
public class CallAdsAgain : MonoBehaviour
{

	// Use this for initialization
	 public void Start () {
	    // Same banner as CallAds. PlayerControl destroys the banner before loading Scene2.
	    AdMobAndroid.createBanner(
				"ca-app-pub-0000000000000000/0000000000",
				AdMobAndroidAd.SMART_BANNER,
				AdMobAdPlacement.BOTTOM_CENTER);
     
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
