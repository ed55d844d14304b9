using UnityEngine;

public abstract class GenericAction : MonoBehaviour {

	[HideInInspector]
	public CurrentConfig currentConfig;
	
	/// <summary>
	/// currentConfig stays null when no CurrentConfigHolder exists, and subclasses dereference it
	/// without checking.
	/// </summary>
	public void Start() {
		GameObject gameObject = GameObject.Find("CurrentConfigHolder");
		if(gameObject != null) {
			currentConfig = gameObject.GetComponent<CurrentConfig>();
		}
	}
}
