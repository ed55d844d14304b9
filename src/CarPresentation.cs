using UnityEngine;

public class CarPresentation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//move the mesh over by the x value of center of the mesh

		MeshFilter meshFilter = transform.GetComponent(typeof(MeshFilter)) as MeshFilter;

		// Shifts the vertices so the mesh centre sits at x 0, which makes the turntable rotation
		// spin in place.
		Bounds b = meshFilter.mesh.bounds;
		Vector3 d = new Vector3(-1*b.center.x,0,0);

		Vector3[] vert = meshFilter.mesh.vertices;

		for(int i=0;i<vert.Length;++i) {
			vert[i] += d;
		}

		meshFilter.mesh.vertices = vert;
	}
	
	// Update is called once per frame
	void Update () {
		//car presentation
		transform.Rotate(Vector3.forward,20*Time.deltaTime);
	}
}
