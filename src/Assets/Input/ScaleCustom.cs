/*
 * Animates this object's scale and position together toward targets over a duration.
 * CharacterControl is turned off until the animation ends.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Slerp on path
/// </summary>

public class ScaleCustom: MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every ScaleCustom; ScalePressed reads it to refuse a new scale
	/// while one is running.
	/// </summary>
	public static bool isworking;

	IEnumerator SlerpFromTo (Transform currentTransform, Vector3 toPosition, Vector3 toScale, float duration) {

		float startTime = Time.time;
		while (Time.time - startTime < duration) {
			// currentTransform is this object's live transform, so each frame starts from last
			// frame's result and the motion eases instead of running linearly.
			gameObject.transform.position =  Vector3.Slerp( currentTransform.position, toPosition, (Time.time-startTime)/duration);
			gameObject.transform.localScale =  Vector3.Slerp( currentTransform.localScale, toScale, (Time.time-startTime)/duration);
			
			yield return 1;
		}
		CharacterControl controlScript = (CharacterControl) GetComponent(typeof(CharacterControl));
		controlScript.enabled = true;
		isworking = false;
	}

	public Coroutine SlerpScale (Vector3 toScale, float duration) {
		CharacterController chr = GetComponent<CharacterController>();
		// Example: y scale going from 1 to 0.7 with radius 0.5 moves y by -0.15.
		float heightDif = (-transform.localScale.y + toScale.y)*chr.radius;
		Vector3 toPosition = this.gameObject.transform.position;
		toPosition.y += heightDif;

		CharacterControl controlScript = (CharacterControl) GetComponent(typeof(CharacterControl));
		controlScript.enabled = false;
		isworking = true;

		return StartCoroutine(SlerpFromTo(this.gameObject.transform, toPosition, toScale, duration));
	}
}
