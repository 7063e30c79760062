using UnityEngine;

public class kuuPyoriiTesti : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about local z at 2.05 degrees per second in the negative direction.
		transform.Rotate(Vector3.forward, -2.05f*Time.deltaTime);
	}
}
