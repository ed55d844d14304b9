using UnityEngine;

public abstract class ClickableGenericAction : GenericAction {

	public abstract void ExecuteAction();

	/// <summary>
	/// Runs the action when the first touch begins on this button's collider.
	/// </summary>
	public void Update() {
		if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began) {
			BoxCollider col = GetComponent(typeof(BoxCollider)) as BoxCollider;
			RaycastHit hit;
			if(col.Raycast(Camera.main.ScreenPointToRay(Input.touches[0].position),out hit,Mathf.Infinity)) {
				ExecuteAction();
			}
		}
	}
}
