/*
 * Cycles the chosen track through a fixed order on click. The parent's TrackManagement then
 * redraws the track, its record, the buttons and the handling meter.
 */
using UnityEngine;

public class ChooseTrackAction : ClickableGenericAction {
	
	private TrackManagement trackManagementScript;

	private static Track[] TRACK_CYCLE = new Track[] {
		Track.Dockyard,
		Track.Blight,
		Track.Canyon,
		Track.Factory,
		Track.Depot,
		Track.Rockies
	};

	/// <summary>
	/// A track not in the cycle counts as index 0, so stepping forward lands on Blight.
	/// </summary>
	private int getCycleIndex {
		get {
			for(int i=0; i<TRACK_CYCLE.Length; ++i) {
				if(TRACK_CYCLE[i] == currentConfig.track) {
					return i;
				}
			}
			return 0;
		}
	}
	
	public bool fwd = true;

	void Awake () {
		trackManagementScript = transform.parent.GetComponent(typeof(TrackManagement)) as TrackManagement;
	}

	public override void ExecuteAction() {
		int noOfTracks = System.Enum.GetValues(typeof(Track)).Length;
		if(fwd) {
			currentConfig.track = TRACK_CYCLE[(getCycleIndex+1)%noOfTracks];
		} else {
			// If Track has six values, going back from Dockyard gives (0-1+6)%6 = 5, which is
			// Rockies.
			currentConfig.track = TRACK_CYCLE[(getCycleIndex-1+noOfTracks)%noOfTracks];
		}
		trackManagementScript.ShowCorrectTrack();
		trackManagementScript.ShowTrackRecordDisplay();
		
		//buttons!
		trackManagementScript.ShowCorrectButtons();

		trackManagementScript.AdjustHandlingDifficulty();
	}
}
