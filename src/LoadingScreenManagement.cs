/*
 * On enable, the free build shows a big ad and deactivates the full content; other builds
 * deactivate the free content instead.
 */
using UnityEngine;

public class LoadingScreenManagement : MonoBehaviour {

	public Transform freeContent;
	public Transform fullContent;

	void OnEnable() {
		if(CurrentConfig.BUILD_TYPE == BuildType.Free) {
			AdvertiseController.ShowBigAd();
		}

		if(CurrentConfig.BUILD_TYPE == BuildType.Free) {
			fullContent.gameObject.SetActiveRecursively(false);
		} else {
			freeContent.gameObject.SetActiveRecursively(false);
		}
	}
}
