/*
 * Drives a CharacterController from input every frame. While grounded, the vertical axis sets
 * speed along the facing, the horizontal axis turns the character, and the Animator's isMoving
 * flag follows whether there is motion. Gravity is subtracted from the kept move vector every
 * frame, so in the air the character keeps its last grounded horizontal velocity.
 */
using UnityEngine;

public class CharacterControl3D : MonoBehaviour {

	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	private Vector3 moveDirection = Vector3.zero;
    private Animator anim;
	void Start(){
		anim = GetComponent<Animator>();
	}
	void Update() {
		CharacterController controller = GetComponent<CharacterController>();
		if (controller.isGrounded) {
            moveDirection = new Vector3(0 , 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
        	if(moveDirection.magnitude > 0 || moveDirection.magnitude < 0) {
                anim.SetBool("isMoving", true);
            }else{
                if(anim.GetBool("isMoving"))anim.SetBool("isMoving", false);
            }   
			if(Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Horizontal") < 0)
			{
			    transform.Rotate(Vector3.up, Time.deltaTime * Input.GetAxis("Horizontal") * 150.0f);

			}   

		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
