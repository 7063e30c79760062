/*
 * Builds orthographic and perspective matrices from the screen aspect and starts the camera
 * orthographic. Every switch or zoom goes through CameraMatrixBlender so it animates. The instance
 * publishes itself as main.
 */
using UnityEngine;

[RequireComponent(typeof(CameraMatrixBlender))]
public class PerspectiveSwitcher : MonoBehaviour {

	public static PerspectiveSwitcher main;

	public float fov = 60f;
	public float near = 0.3f;
	public float far = 1000f;
	public float orthographicSize = 50f;
	public float duration = 1f;

	Matrix4x4 ortho, perspective;
	float aspect;
	CameraMatrixBlender blender;
	bool orthoOn;
	
	void Start(){
		main = this;
		aspect = (float)Screen.width/Screen.height;
		// Half-height is orthographicSize and half-width is that times the aspect; at 16:9 with
		// size 50, the view spans about ±88.9 by ±50.
		ortho = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize*aspect, -orthographicSize, orthographicSize, near, far);
		perspective = Matrix4x4.Perspective(fov, aspect, near, far);
		camera.projectionMatrix = ortho;
		orthoOn = true;
		blender = (CameraMatrixBlender) GetComponent(typeof(CameraMatrixBlender));
	}

	public void MultiplyOrtho(float multiplier, float resizeDuration){
		// The ortho matrix is rebuilt from the scaled field, so a later toggle back returns to the
		// zoomed view.
		main.camera.orthographicSize = main.camera.orthographicSize * multiplier;
		orthographicSize *= multiplier;
		ortho = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize*aspect, -orthographicSize, orthographicSize, near, far);
		blender.BlendToMatrix(ortho, resizeDuration);
	}

	public void TogglePerspective () {
		orthoOn = !orthoOn;
		if (orthoOn) {
			blender.BlendToMatrix(ortho, duration);
		}
		else {
			blender.BlendToMatrix(perspective, duration);
		}
		
	}

	
	public void TogglePerspective (float duration) {
		// Stores the duration, so the no-argument overload uses it from then on.
		this.duration = duration;
		orthoOn = !orthoOn;
		if (orthoOn) {
			blender.BlendToMatrix(ortho, duration);

		}
		else {
			blender.BlendToMatrix(perspective, duration);
		}
		
	}
}
