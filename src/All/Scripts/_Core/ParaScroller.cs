using UnityEngine;

public class ParaScroller : MonoBehaviour {
   
	public float scrollSpeed;
    public Vector3 scrollDir;
    public float tileSizeZ;
    private Vector3 startPosition;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Wraps into [0, tileSizeZ), so the object slides and then jumps back: speed 2, tile 10,
		// time 6 gives 2.
		float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
		transform.position = startPosition + scrollDir * newPosition;
	}
}
