/*
 * Base for menu scripts: Start looks up the shared CurrentConfig on the persistent holder and
 * leaves it null when the holder is absent.
 */
using UnityEngine;

public abstract class GenericAction : MonoBehaviour {

	[HideInInspector]
	public CurrentConfig currentConfig;
	
	public void Start() {
		GameObject holder = GameObject.Find("CurrentConfigHolder");
		if(holder != null) {
			currentConfig = holder.GetComponent<CurrentConfig>();
		}
	}
}
