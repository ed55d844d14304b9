/*
 * Disables the compass, keeps the screen awake, creates one persistent CurrentConfigHolder if none
 * exists, and stores the build type for prefs and ads.
 */
using UnityEngine;

public class CurrentConfigScript : MonoBehaviour {

	void Awake() {
		Debug.Log("DISABLING COMPASS");
		Input.compass.enabled = false;

		Debug.Log("PREVENTING SLEEP");
		Screen.sleepTimeout = -1;

		// The check stops a reload of this scene from adding a second holder.
		if(GameObject.Find("CurrentConfigHolder") == null) {
			GameObject cch = new GameObject("CurrentConfigHolder");
			cch.AddComponent("CurrentConfig");
			DontDestroyOnLoad(cch);
		}

		Debug.Log("BuildType is "+CurrentConfig.BUILD_TYPE);
		PlayerPrefs.SetString("BuildType",CurrentConfig.BUILD_TYPE.ToString());

		AdvertiseController.SetBuildTypePreference(CurrentConfig.BUILD_TYPE.ToString());
	}
}
