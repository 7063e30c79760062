using UnityEngine;

public class cameraLiikkuu : MonoBehaviour {
	private Transform t;
	private Vector3 move;
	// Use this for initialization
	void Start () {
		t = transform;

	}
	
	// Update is called once per frame
	void Update () {
	//amerajen liikkuvuus WASD:llä

		move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		// Full axis input moves one unit per second along local axes.
		move *= Time.deltaTime;
		t.Translate(move);
	}
}
