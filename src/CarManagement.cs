/*
 * Shows the car chosen in the shared config on the menu. It enables only the matching model and
 * plate, gives the model a ghost material when the car is unavailable or locked, and fills the
 * property and notice texts. OnEnable re-runs Start to fetch the config, then finds the buttons
 * before the display methods use them. ChooseCarAction calls the public methods again after each
 * change of car.
 */
using UnityEngine;

public class CarManagement : ContentManagement {
	public Material[] ghostMaterials;

	// Use this for initialization
	void OnEnable () {
		// Calling Start here fetches currentConfig again on every enable, so the methods below
		// read the current config.
		Start();
		
		SetupButtons();
		ShowCorrectCar();
		ShowCarProperties();
		ShowCorrectButtons();
	}

	public void ShowCorrectCar() {
		//show the right car

		foreach (Transform car in transform.FindChild("CarModels")) {
			//yeah, this is devoid of any algorithmity. (that means, doesn't use any)
			if(car.name == currentConfig.car.ToString()) {
				car.renderer.enabled = true;
				if(!Car.isAvailable(currentConfig)) {
					// The brand's numeric enum value minus one indexes ghostMaterials, so the
					// first material belongs to the brand whose value is 1; unavailable and locked
					// cars get the same material.
					car.renderer.material = ghostMaterials[(int) System.Enum.Parse(typeof(CarBrand),car.name)-1];
				} else if(Car.isLocked(currentConfig)) {
					car.renderer.material = ghostMaterials[(int) System.Enum.Parse(typeof(CarBrand),car.name)-1];
				}
			} else {
				car.renderer.enabled = false;
			}
		}
		
		foreach (Transform plate in transform.FindChild("CarPlates")) {
			
			// Only the plate named "Plate" followed by the car name stays visible.
			plate.renderer.enabled = (plate.name == "Plate"+currentConfig.car.ToString());
		}
	}

	public void ShowCarProperties() {
		bool locked = Car.isLocked(currentConfig);
		bool unavail = !Car.isAvailable(currentConfig);
		if(transform.FindChild("CarProperties")) {
			foreach(Transform t in transform.FindChild("CarProperties")) {
				TextMesh text = t.GetComponent(typeof(TextMesh)) as TextMesh;
				
				//handle each property
				switch(t.name) {
				case "PropMassText":
					text.text = "Mass: "+Car.getMassProperty(currentConfig.car);
					// The text is written first and then blanked, so a locked or unavailable car
					// shows no stats.
					if(locked || unavail) {
						text.text = string.Empty;
					}
					break;
				case "PropPowerText":
					text.text = "Power: "+Car.getPowerProperty(currentConfig.car);
					if(locked || unavail) {
						text.text = string.Empty;
					}
					break;
				case "PropGripText":
					text.text = "Grip: "+Car.getGripProperty(currentConfig.car);
					if(locked || unavail) {
						text.text = string.Empty;
					}
					break;
				case "PropTopSpeedText":
					text.text = "Top speed: "+Car.getTopSpeedProperty(currentConfig.car);
					if(locked || unavail) {
						text.text = string.Empty;
					}
					break;
				case "UnaccessibleText":
					// The notice is empty for an accessible car, and a car that is both locked and
					// unavailable gets the combined message.
					if(!locked && !unavail) {
						text.text = string.Empty;
					} else if(locked && unavail) {
						text.text = "This car is not available. Purchase\nthe full game and win\nthe Tournament to get it.";
					} else if(locked) {
						text.text = "This car is currently locked.\nWin the Tournament to unlock it.";
					} else if(unavail) {
						text.text = "This car is not available.\nPurchase the full game to get it.";
					}
					break;
				}
			}
		}
	}
}
