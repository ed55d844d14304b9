/*
 * Steps the chosen car through a fixed brand order on click. It then has the car menu redraw the
 * model, stats, buttons and handling meter, and also redraws the track display when a
 * FreeChooseTrack object sits under the same root.
 */
using UnityEngine;

public class ChooseCarAction : ClickableGenericAction {

	//need to setup the model and a description box
	private CarManagement carManagementScript;
	private TrackManagement trackManagementScript;

	private static CarBrand[] CAR_BRAND_CYCLE = new CarBrand[] {
		CarBrand.Pickup,
		CarBrand.Beetle,
		CarBrand.Ratcar,
		CarBrand.Cadillac,
		CarBrand.Bun,
		CarBrand.Interceptor
	};

	/// <summary>
	/// This is a linear search for the current car in the cycle; a car not in the list counts as
	/// index 0.
	/// </summary>
	private int getCycleIndex {
		get {
			for(int i = 0;i<CAR_BRAND_CYCLE.Length;++i) {
				if(CAR_BRAND_CYCLE[i] == currentConfig.car) {
					return i;
				}
			}
			//return 0 by default
			return 0;
		}
	}

	public bool fwd = true;

	void Awake () {
		carManagementScript = transform.parent.GetComponent(typeof(CarManagement)) as CarManagement;

		Transform trackChooser = transform.root.FindChild("FreeChooseTrack");
		if(trackChooser != null) {
			trackManagementScript = trackChooser.GetComponent(typeof(TrackManagement)) as TrackManagement;
		}
	}

	public override void ExecuteAction() {
		int noOfCarBrands = System.Enum.GetValues(typeof(CarBrand)).Length;
		if(fwd) {
			// The wrap uses the count of CarBrand values rather than the array length, so indices
			// stay inside the six-entry cycle only while that count is at most six.
			currentConfig.car = CAR_BRAND_CYCLE[(getCycleIndex+1)%noOfCarBrands];
		} else {
			currentConfig.car = CAR_BRAND_CYCLE[(getCycleIndex-1+noOfCarBrands)%noOfCarBrands];
		}
		carManagementScript.ShowCorrectCar();
		carManagementScript.ShowCarProperties();
		
		
		//for the handling difficulty
		if(trackManagementScript != null) {
			trackManagementScript.ShowCorrectTrack();
			trackManagementScript.ShowTrackRecordDisplay();
		}
		
		//buttons!
		carManagementScript.ShowCorrectButtons();

		carManagementScript.AdjustHandlingDifficulty();
	}
}
