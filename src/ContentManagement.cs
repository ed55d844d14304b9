/*
 * Base for menu screens that pick content. It finds the Go, Buy and small OF buttons and the
 * handling meter under the scene root, shows or hides the buttons depending on whether the chosen
 * car and track are available or locked, and feeds the meter a factor looked up for the track and
 * car. SetupButtons must run first, because the other two methods read the fields it fills.
 */
using UnityEngine;
  
public class ContentManagement : GenericAction {
	private Transform goButton;
	private Transform buyButton;
	private Transform ofButton;

	private HandlingDiffManagement diffManagementScript;

	public void SetupButtons() {
		goButton = transform.root.FindChild("ButtonGo");
		buyButton = transform.root.FindChild("ButtonBuy");
		ofButton = transform.root.FindChild("ButtonOFsmall");
		
		if(buyButton != null) {
			// Buy starts hidden, and ShowCorrectButtons turns it on only when the car itself is
			// unavailable.
			buyButton.gameObject.active = false;
		}

		Transform diffTrans = transform.root.FindChild("CarHandlingDiffMeter");
		if(diffTrans != null) {
			diffManagementScript = diffTrans.GetComponent(typeof(HandlingDiffManagement)) as HandlingDiffManagement;
		} else {
			diffManagementScript = null;
		}
		
	}
	
	public void ShowCorrectButtons() {
		//handle the visibility of the buttons

		bool someUnavail = !Car.isAvailable(currentConfig) || !TrackScript.isAvailable(currentConfig);
		bool carUnavail = !Car.isAvailable(currentConfig);
		bool somethingLocked = Car.isLocked(currentConfig) || TrackScript.isLocked(currentConfig);
		
		// Unavailability takes precedence over locking: nothing can be started, and Buy shows only
		// when it is the car, not the track, that is missing.
		if(someUnavail) {
			Debug.Log("Track/Car is NOT AVAILABLE!");

			if(goButton != null) {
				goButton.gameObject.active = false;
			}
			if(ofButton != null) {
				ofButton.gameObject.active = false;
			}
			if(buyButton != null && carUnavail) {
				buyButton.gameObject.active = true;
			} else if(buyButton != null) {
				buyButton.gameObject.active = false;
			}
		} else if(somethingLocked) {
			Debug.Log("Track/Car is LOCKED!");
			if(goButton != null) {
				// On the tournament menu only the car's lock matters, so a locked track still
				// leaves Go enabled there.
				if(goButton.root.name == "NewTournamentMenu" && !Car.isLocked(currentConfig)) {
					Debug.Log("Enabling Tournament as this car is not locked.");
					goButton.gameObject.active = true;
				} else {
					goButton.gameObject.active = false;
				}
			}
			if(ofButton != null) {
				ofButton.gameObject.active = false;
			}
			if(buyButton != null) {
				buyButton.gameObject.active = false;
			}
		} else {
			if(goButton != null) {
				goButton.gameObject.active = true;
			}
			if(ofButton != null) {
				ofButton.gameObject.active = true;
			}
			if(buyButton != null) {
				buyButton.gameObject.active = false;
			}
		}
	}

	public void AdjustHandlingDifficulty() {
		//handle the handling difficulty class
		if(diffManagementScript != null) {
			// The table is indexed by the track value and by the car value minus one, so car
			// values start at 1 here as well.
			int diffFactor = TrackScript.HANDLING_DIFFICULTY[(int) currentConfig.track,(int) currentConfig.car-1];
			Debug.Log("DIFF: Setting diff to "+diffFactor);
			diffManagementScript.AdjustHandlingDifficulty(diffFactor);
		}
	}
}
