using UnityEngine;

/// <summary>
/// Two horizontal volume sliders; each bar mesh is stretched to match the stored or touched ratio.
/// </summary>
public class AudioManagement : GenericAction {
	
	/// <summary>
	/// Touches this close to the slider's zero end snap to silence, since an exact zero is hard to
	/// hit.
	/// </summary>
	private static float OFF_MARGIN = 0.08f;

	Transform musicVolumeBar;
	Transform fxVolumeBar;

	BoxCollider musicCollider;
	BoxCollider fxCollider;

	// Use this for initialization
	void Start () {
		base.Start();

		musicVolumeBar = transform.FindChild("MusicVolumeBar");
		musicCollider = transform.FindChild("MusicVolumeCollider").GetComponent(typeof(BoxCollider)) as BoxCollider;
		
		fxVolumeBar = transform.FindChild("FXVolumeBar");
		fxCollider = transform.FindChild("FXVolumeCollider").GetComponent(typeof(BoxCollider)) as BoxCollider;

		SetToRatio(musicVolumeBar,musicCollider,currentConfig.musicVolume); //set it to the stored music volume
		SetToRatio(fxVolumeBar,fxCollider,currentConfig.fxVolume); //same as above
		audio.volume = currentConfig.fxVolume; //the sample plays at the stored effects volume
	}

	// Update is called once per frame
	void Update () {
		bool pressed = false;
		Vector3 position = Vector3.zero;
		// Only the first touch and only its Began phase set a value, so dragging does not change
		// the volume.
		if(Input.touches.Length > 0) {
			Touch t = Input.touches[0];
			if(t.phase == TouchPhase.Began) {
				position = t.position;
				pressed = true;
			}
		}

		RaycastHit hit;

		if(pressed && musicCollider.Raycast (Camera.main.ScreenPointToRay(position),out hit,Mathf.Infinity)) {
			float rbound = musicCollider.bounds.max.x;
			// The ratio grows leftward from the right edge, for example max.x 5, size 10, hit at 0
			// gives 0.5.
			float ratio = (rbound-hit.point.x)/musicCollider.bounds.size.x;

			if(ratio < OFF_MARGIN) {
				ratio = 0;
			}

			// Music goes through the camera's AudioSource, effects through their own sources, since the
			// global listener volume would lower the music too.
			Camera.main.audio.volume = ratio;
			currentConfig.musicVolume = ratio;
			
			SetToRatio(musicVolumeBar,musicCollider,ratio);

		} else if(pressed && fxCollider.Raycast (Camera.main.ScreenPointToRay(position),out hit,Mathf.Infinity)) {
			float rbound = fxCollider.bounds.max.x;
			float ratio = (rbound-hit.point.x)/fxCollider.bounds.size.x;

			if(ratio < OFF_MARGIN) {
				ratio = 0;
			}

			audio.volume = ratio;
			currentConfig.fxVolume = ratio;
			
			SetToRatio(fxVolumeBar,fxCollider,ratio);
			
			// Plays a sample sound so the new effects level can be heard.
			audio.Play();
		}
	}

	/// <summary>
	/// Assumes a quad where vertices 1 and 3 form the moving edge and vertex 0 anchors it.
	/// </summary>
	void SetToRatio(Transform bar, BoxCollider col, float ratio) {
		//vertices first
		MeshFilter meshFilter = bar.GetComponent(typeof(MeshFilter)) as MeshFilter;
		// Dividing by the bar's x scale turns the world width into local mesh units.
		float actualSize = col.bounds.size.x*ratio/bar.localScale.x;

		Vector3[] vert = meshFilter.mesh.vertices;
		
		vert[1].x = vert[0].x-actualSize;
		vert[3].x = vert[0].x-actualSize;
		
		meshFilter.mesh.vertices = vert;
		meshFilter.mesh.RecalculateBounds();

		//uvs
		Vector2[] uv = meshFilter.mesh.uv;
		// The texture span runs from 0.40 at zero to 1.0 at full, for example a ratio of 0.5 gives
		// 0.70.
		uv[1].x = 0.40f+0.60f*ratio;
		uv[3].x = 0.40f+0.60f*ratio;

		meshFilter.mesh.uv = uv;
	}

}
