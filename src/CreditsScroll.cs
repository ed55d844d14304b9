using UnityEngine;

public class CreditsScroll : MonoBehaviour {
	
	private static Color TRANSPARENT = new Color(0,0,0,0);
	private const float FADE_MARGIN = 2f;
	/// <summary>
	/// Credits fade out over the 2 units above 8 and fade in over the 2 units below -4.
	/// </summary>
	private const float UPPER_BOUND = 8f;
	private const float LOWER_BOUND = -4f;

	//scroll up works like so:

	// appended to the scrolling content is a transform which has opacity of 1, consistent with the color of the fonts. once this transform is at 6 on the y-axis, we stop it.

	public Transform lastCredit;

	Color textColor;
	Vector3 origPos;

	void Awake() {
		// Saved once so each OnEnable restarts the scroll from the same place.
		origPos = transform.position; //saving one original position

		// Index 0 is the root transform itself, so index 1 is its first descendant, used as the
		// text colour.
		Component text = transform.GetComponentsInChildren(typeof(Transform))[1];
		textColor = text.renderer.material.color;
	}

	void OnEnable() {
		//try to reinit this thing.
		transform.position = origPos;
		foreach(Transform child in transform) {
			child.renderer.material.color = TRANSPARENT;
			BoxCollider col = child.GetComponent(typeof(BoxCollider)) as BoxCollider;
			if(col != null) {
				// Colliders stay off until the credit scrolls into view, so hidden links cannot be
				// tapped.
				col.enabled = false;
			}
		}
	}

	void Update() {
		// Scrolling stops once the last credit reaches y 6.
		if(lastCredit.position.y < 6.0f) {
			transform.Translate(0,2f*Time.deltaTime,0);
			
			foreach(Transform credit in transform) {
				//deal with the fadeouts
				if(!(credit.position.y > LOWER_BOUND-FADE_MARGIN && credit.position.y < LOWER_BOUND)) {
					if(!(credit.position.y > UPPER_BOUND && credit.position.y < UPPER_BOUND+FADE_MARGIN)) {
						continue;
					}
				}
				
				float ratioFromUpper = credit.position.y-UPPER_BOUND;
				float ratioFromLower = LOWER_BOUND-credit.position.y;
				
				// Only one distance is positive inside a fade band, for example at y 9 the ratio 1
				// gives alpha 0.5.
				float ratio = Mathf.Max(ratioFromUpper,ratioFromLower);
				
				credit.renderer.material.color = new Color(textColor.r,textColor.g,textColor.b,1.0f-ratio/FADE_MARGIN);

				if(credit.position.y < LOWER_BOUND) {
					//uninteractive elements become interactive
					BoxCollider col = credit.GetComponent(typeof(BoxCollider)) as BoxCollider;
					if(col) {
						col.enabled = true;
					}
				}
			}
		}
	}
}
