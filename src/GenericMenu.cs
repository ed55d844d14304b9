/*
 * Adds the component named by actionName at start, and reloads the first scene while Menu is held.
 */
using UnityEngine;

public class GenericMenu : MonoBehaviour {
	public string actionName;

	void Start() {
		gameObject.AddComponent(actionName);
	}

	void FixedUpdate () {
		if((Input.GetKey(KeyCode.Menu))) {
			Application.LoadLevel(0);
		}
	}
}
