// Stand-in for the ad networks: no ad is fetched or shown; what would show is printed.
using UnityEngine;

public static class AdNetwork {
	public static void Chartboost_Interstitial_Show() {
		if (PlayerPrefs.GetInt("removeAds") != 1)
			Debug.Log("Interstitial ad");
	}

	public static string moreAppsLink() {
		return "http://studio.example/moreapps.html";
	}

	public static void hideAdmob() {
		Debug.Log("Banner ad hidden");
	}
}
