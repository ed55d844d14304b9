// Stand-ins for the ad service's and OpenFeint's controllers: they record and log what the game
// asks for; no ad is shown and nobody signs in here.
using UnityEngine;

public static class AdvertiseController {
	public static string buildTypePreference;
	public static bool bigAdShown;

	public static void SetBuildTypePreference(string buildType) {
		buildTypePreference = buildType;
		Debug.Log("Ads: build type " + buildType);
	}

	public static void ShowBigAd() {
		bigAdShown = true;
		Debug.Log("Ads: big ad asked for");
	}
}

public static class OpenFeintController {
	public static bool initialized;

	public static void InitOF() { initialized = true; }

	public static bool IsOFInitialized() { return initialized; }

	public static bool IsUserLoggedInOF() { return false; }
}
