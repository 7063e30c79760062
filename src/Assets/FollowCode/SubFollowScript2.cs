/*
 * Makes each spawned copy walk along x toward a leader object and flip its scale to face the way
 * it walks. Each new copy records itself as lastSub, so copies chain behind one another.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class SubFollowScript2 : MonoBehaviour {

	public static GameObject lastSub;
	GameObject parent;
	public float speed = 4f;
	public float gravity = 20f;
	bool facingRight = true;
	float followTreshold;
	
	void Start() {
		// A random stopping gap in [0,1] gives each copy its own distance, so copies don't pile
		// onto one x.
		followTreshold = Random.value;
		// Start runs after Instantiate returns, so whenever an earlier copy exists, it replaces
		// any leader given by SetParent right after spawning.
		if(lastSub != null) {
			parent = lastSub;
		}
		lastSub = this.gameObject;
	}

	public void SetParent(GameObject p) {
		parent = p;
	}
	
	void Update() {
		Vector2 moveDirection = Vector2.zero;
		
		if(Mathf.Abs(transform.position.x - parent.transform.position.x) > followTreshold) {

			if(transform.position.x > parent.transform.position.x) {
				moveDirection = transform.TransformDirection(-1, 0, 0);
				if (!facingRight) {
					facingRight = !facingRight;
					Vector2 scale = gameObject.transform.localScale;
					scale.x *= -1;
					gameObject.transform.localScale = scale;
				}
		    }
			else if(transform.position.x < parent.transform.position.x) {
				moveDirection = transform.TransformDirection(1, 0, 0);
				if (facingRight) {
					facingRight = !facingRight;
					Vector2 scale = gameObject.transform.localScale;
					scale.x *= -1;
					gameObject.transform.localScale = scale;
				}
			}
		}
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		moveDirection *= speed;
		moveDirection.y = -gravity;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
