/*
 * Shows the lap count from the shared config and rewrites it every frame, so changes from clicks
 * elsewhere appear at once.
 */
using UnityEngine;

public class LapsNumberDisplay : GenericAction {

	TextMesh lapsNoDisplay;

	void Start () {
		base.Start();

		lapsNoDisplay = transform.GetComponent(typeof(TextMesh)) as TextMesh;
		lapsNoDisplay.text = currentConfig.lapsNumber.ToString();
	}

	void Update () {
		lapsNoDisplay.text = currentConfig.lapsNumber.ToString();
	}
}
