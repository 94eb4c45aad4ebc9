// Stand-in for the ad service: no ads are shown; it prints that they are turned off.
using UnityEngine;

public static class AdvertisementHandler {
	public static void DisableAds() {
		Debug.Log("Ads: disabled");
	}
}
