/*
 * Cycles the lap count between 1 and 4 in either direction on click.
 */
using UnityEngine;

public class LapsNumberAction : ClickableGenericAction {

	public bool fwd = true;

	public override void ExecuteAction() {
		if(fwd) {
			// For example, 4 becomes (4%4)+1 = 1, and 2 becomes 3.
			currentConfig.lapsNumber = (currentConfig.lapsNumber%4)+1;
		} else {
			--currentConfig.lapsNumber;
			if(currentConfig.lapsNumber == 0) {
				currentConfig.lapsNumber = 4;
			}
		}
	}
}
