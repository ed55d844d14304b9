using UnityEngine;

public class HandlingDiffManagement : MonoBehaviour {
	public Transform[] diffLevelBars;

	public void AdjustHandlingDifficulty(int diffFactor) {
		//show as many bars as the difficulty factor
		for(int i=0;i<diffLevelBars.Length; ++i) {
			// Bars below diffFactor are shown, so a factor of 0 hides them all.
			if(i < diffFactor) {
				diffLevelBars[i].renderer.enabled = true;
			} else {
				diffLevelBars[i].renderer.enabled = false;
			}
		}
	}
}
