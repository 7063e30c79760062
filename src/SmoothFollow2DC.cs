/*
 * Eases this object's x and y toward target each frame with SmoothDamp, keeping its own z.
 */
using UnityEngine;

public class SmoothFollow2DC : MonoBehaviour
{

	public GameObject target;
	public float smoothTime;
	/// <summary>
	/// Holds SmoothDamp's per-axis speed between frames, so it must persist.
	/// </summary>
	private Vector2 velocity;

	void Start ()
	{
	}

	void Update ()
	{
		float newXPosition = Mathf.SmoothDamp (transform.position.x, target.transform.position.x, ref velocity.x, smoothTime);
		float newYPosition = Mathf.SmoothDamp (transform.position.y, target.transform.position.y, ref velocity.y, smoothTime);
		transform.position = new Vector3 (newXPosition, newYPosition, transform.position.z);
	}
}
