using UnityEngine;

public class MenuShiftAction : MenuChangeGenericAction {

	public Transform targetMenu;
	public MenuChangeMode shiftMode;

	// the menu to put away once the turn ends
	private Transform fromMenu;

	void Start () {
		base.Start();

		mode = shiftMode;
	}

	public override void ExecuteAction() {
		StartShifting(transform.root,targetMenu,mode);
	}

	/// <summary>
	/// Shows the target menu and turns the camera 90 degrees toward it.
	/// </summary>
	public void StartShifting(Transform from, Transform to, MenuChangeMode mode) {
		to.gameObject.SetActiveRecursively(true);
		fromMenu = from;

		float angle = (mode == MenuChangeMode.Left) ? -90f : 90f;
		target = Camera.main.transform.rotation*Quaternion.AngleAxis(angle,Vector3.up);
		change = true;
	}

	void LateUpdate () {
		if(fromMenu != null && !change) {
			fromMenu.gameObject.SetActiveRecursively(false);
			fromMenu = null;
			currentConfig.executingMenuAction = false;
		}
	}
}
