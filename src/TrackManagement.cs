using UnityEngine;

public class TrackManagement : ContentManagement {

	void OnEnable () {
		Start();

		SetupButtons();
		ShowCorrectTrack();
		ShowTrackRecordDisplay();
		ShowCorrectButtons();
	}

	public void ShowCorrectTrack() {
		foreach (Transform track in transform.FindChild("TrackModels")) {
			track.renderer.enabled = (track.name == currentConfig.track.ToString());
		}
	}

	/// <summary>
	/// The race stores the best time in seconds under the track's name followed by the car's.
	/// </summary>
	public void ShowTrackRecordDisplay() {
		TextMesh text = transform.FindChild("TrackRecordText").GetComponent(typeof(TextMesh)) as TextMesh;
		string key = currentConfig.track.ToString()+currentConfig.car.ToString();

		if(PlayerPrefs.HasKey(key)) {
			float best = PlayerPrefs.GetFloat(key);
			text.text = "Record: "+(int)(best/60)+":"+(best%60).ToString("00.00");
		} else {
			text.text = "No record yet";
		}
	}
}
