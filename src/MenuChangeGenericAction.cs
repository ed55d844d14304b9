using UnityEngine;

/// <summary>
/// Base for menu transitions: while change is set it eases the main camera toward target, and
/// otherwise it runs the clickable base Update.
/// </summary>
public abstract class MenuChangeGenericAction : ClickableGenericAction {

	protected bool change;
	protected MenuChangeMode mode;
	protected Quaternion target;

	void Update() {
		if(change) {
			// Each frame covers a fraction of 6 times deltaTime of the remaining rotation, about
			// 0.1 at 60 fps.
			float smooth = 6f * Time.deltaTime;

			//animation
			Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation,target,smooth);
			
			if(Camera.main.transform.rotation == target) {
				Debug.Log("Transition finished.");
				change = false;
			}
		} else {
			base.Update();
		}
	}
}
