/*
 * Moves a second character. Normally it follows player along x; in splitting mode it walks
 * steadily the way player faces. Either way, it flips its x scale on turning.
 */
using UnityEngine;

public class Player2Movement : MonoBehaviour {

	public GameObject player;
	public bool splitting = false;
	public float speed = 6f;
	public float gravity = 20f;
	public float smoothTime = 1f;

	Vector2 velocity;
	/// <summary>
	/// Here facingRight is set true when moving toward -x and false when moving toward +x.
	/// </summary>
	bool facingRight = true;

	void Update() {
		Vector2 moveDirection = new Vector2(0f, 0f);
		
		if (splitting == false) {
			// Farther than 1 unit, it walks at speed; between 0.3 and 1, it eases in with
			// SmoothDamp; within 0.3, it stays put.
			if(Mathf.Abs(transform.position.x - player.transform.position.x) > 1f ) {
				if(transform.position.x > player.transform.position.x) {
					moveDirection = transform.TransformDirection(-1, 0, 0);
					if (!facingRight) {
						facingRight = !facingRight;
						Vector2 scale = gameObject.transform.localScale;
						scale.x *= -1;
						gameObject.transform.localScale = scale;
					}
				}
				else if(transform.position.x < player.transform.position.x) {
					moveDirection = transform.TransformDirection(1, 0, 0);
					if (facingRight) {
						facingRight = !facingRight;
						Vector2 scale = gameObject.transform.localScale;
						scale.x *= -1;
						gameObject.transform.localScale = scale;
					}
				}
			}
			else if (Mathf.Abs(transform.position.x - player.transform.position.x) > 0.3f ){
				// SmoothDamp sets position directly, bypassing the controller, while the Move
				// below still applies gravity.
				float newPosition = Mathf.SmoothDamp(transform.position.x, player.transform.position.x,ref velocity.x , smoothTime);
				transform.position = new Vector3(newPosition, transform.position.y, transform.position.z);
			}	
		}
		else{
			CharacterControl script = player.GetComponent<CharacterControl>();
			if(script.facingRight == true) {
				if(facingRight) {
					facingRight = !facingRight;
					Vector2 scale = gameObject.transform.localScale;
					scale.x *= -1;
					gameObject.transform.localScale = scale;
				}
				moveDirection.x = 1;
			}
			else {
				if(!facingRight) {
					facingRight = !facingRight;
					Vector2 scale = gameObject.transform.localScale;
					scale.x *= -1;
					gameObject.transform.localScale = scale;
				}
				moveDirection.x = -1;
			}
		}

		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		moveDirection *= speed;
		// Vertical speed is a fixed -gravity each frame rather than accumulating.
		moveDirection.y = -gravity;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
