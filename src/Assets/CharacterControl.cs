/*
 * Moves a CharacterController left and right from the Horizontal axis and applies gravity. When
 * the input changes direction, it mirrors the object by negating its x scale.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class CharacterControl : MonoBehaviour {

	public float speed = 6f;
	public float gravity = 20f;

	Vector3 moveDirection = Vector3.zero;
	public bool facingRight = false;

	void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		// Input is read only while grounded, so in the air the last horizontal velocity carries on
		// while y keeps falling faster.
		if (controller.isGrounded) {
			moveDirection = new Vector2(Input.GetAxis("Horizontal"), 0f);
			if (((moveDirection.x > 0f)&&(!facingRight)) || ((moveDirection.x < 0f)&&(facingRight))) {
				facingRight = !facingRight;
				Vector2 scale = gameObject.transform.localScale;
				scale.x *= -1;
				gameObject.transform.localScale = scale;
			}
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection*Time.deltaTime);

	}
}
