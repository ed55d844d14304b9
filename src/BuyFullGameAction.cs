/*
 * Opens the store page for the full build when this control is clicked.
 */
using UnityEngine;

public class BuyFullGameAction : ClickableGenericAction {
	
	public override void ExecuteAction() {
		Application.OpenURL("market://details?id=pl.brasavo.cardust.full");
	}
	
}
