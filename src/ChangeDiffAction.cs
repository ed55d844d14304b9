/*
 * Cycles the difficulty in the shared config forward or backward on click, wrapping at both ends,
 * and updates the name and explanation texts.
 */
using UnityEngine;

public class ChangeDiffAction : ClickableGenericAction {

	/// <summary>
	/// The modulo arithmetic below treats Difficulty values as 0 up to this count minus one.
	/// </summary>
	private static int noOfDiffLevels = System.Enum.GetValues(typeof(Difficulty)).Length;

	public TextMesh diffDisplay;
	public TextMesh diffExplanation;
	public bool fwd = true;

	void Start () {
		base.Start();

		diffDisplay.text = currentConfig.difficulty.ToString();
		SetExplanationText();
	}

	public override void ExecuteAction() {
		int diffFactor = (int) currentConfig.difficulty;
		if(fwd) {
			currentConfig.difficulty = (Difficulty) ( (diffFactor+1)%noOfDiffLevels );
		} else {
			// Adding the count before the modulo keeps the index non-negative; with three levels,
			// going back from 0 gives (0-1+3)%3 = 2.
			currentConfig.difficulty = (Difficulty) ( (diffFactor-1+noOfDiffLevels)%noOfDiffLevels );
		}
		diffDisplay.text = currentConfig.difficulty.ToString();
		SetExplanationText();
	}

	void SetExplanationText() {
		// Anything other than Easy and Medium gets the hardest text.
		if(currentConfig.difficulty == Difficulty.Easy) {
			diffExplanation.text = "No drift. Repositioning.\nNo obstacles. Bounds help.";
		} else if (currentConfig.difficulty == Difficulty.Medium) {
			diffExplanation.text = "Light drift. Repositioning.\nOne obstacle. Bounds help.";
		} else {
			diffExplanation.text = "Full drift. No repositioning.\nObstacles. Bounds don't help.";
		}
	}
}
