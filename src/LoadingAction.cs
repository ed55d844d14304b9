/*
 * Loads the track scene straight away: in tournament mode the track for the current phase,
 * otherwise the track chosen in the config.
 */
using UnityEngine;

public class LoadingAction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject holder = GameObject.Find("CurrentConfigHolder");
		
		CurrentConfig currentConfig = holder.GetComponent(typeof(CurrentConfig)) as CurrentConfig;
		
		if(currentConfig.gameMode == GameMode.Tournament) {
			Application.LoadLevel(TrackScript.getTrackName(Tournament.TOUR_TRACKS[currentConfig.tournament.phase]));
		} else {
			Application.LoadLevel(TrackScript.getTrackName(currentConfig.track));
		}
	}
}
