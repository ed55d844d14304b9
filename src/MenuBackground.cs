using UnityEngine;

/// <summary>
/// Handles the hardware keys on menus every frame and ignores them while a menu action is running.
/// </summary>
public class MenuBackground : GenericAction {
	void Update () {
		HandleKeys();
	}

	public void HandleKeys() {
		if(!currentConfig.executingMenuAction) {
			if(Input.GetKeyDown(KeyCode.Menu)) {
				Application.LoadLevel(0);
			}
			if(Input.GetKeyDown(KeyCode.Escape)) {
				GameObject returnButton = GameObject.FindGameObjectWithTag("menu_return");

				if(returnButton != null) {
					// The flag is set before the return action so that further presses are
					// ignored; with no return button, Escape quits only where ButtonOff exists.
					currentConfig.executingMenuAction = true;
					(returnButton.GetComponent(typeof(MenuShiftAction)) as MenuShiftAction).ExecuteAction();
				} else if(GameObject.Find("ButtonOff") != null) {
					Application.Quit();
				}
			}
		}
	}
}
