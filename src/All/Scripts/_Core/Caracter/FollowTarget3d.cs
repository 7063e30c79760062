/*
 * Moves a CharacterController toward target and turns to face it. While grounded, the distance
 * picks the motion: beyond 3 units it moves forward at speed 3, between 2 and 3 units at speed 1,
 * and at 2 units or closer it does not move forward. The Animator's isMoving flag tracks this.
 * Gravity builds up on the kept move vector every frame, and the rotation eases toward the target
 * with Slerp.
 */
using UnityEngine;

public class FollowTarget3d : MonoBehaviour {

	public Transform target;
	public float speed = 3.0F;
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
			// Every branch that moves forward also sets speed, so the inspector value of speed
			// never affects movement.
			if((target.position - this.transform.position).magnitude > 3.0f){
				speed = 3.0f;
				moveDirection = new Vector3(0 , 0, 1);
			}else if((target.position - this.transform.position).magnitude > 2.0f){
				moveDirection = new Vector3(0 , 0, 1);
				speed = 1.0f;
			}else if((target.position - this.transform.position).magnitude > 1.0f){
				moveDirection = new Vector3(0 , 0, 0);
				speed = 1.0f;
			}else{
				moveDirection = new Vector3(0 , 0, 0);
			}
			
				
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
        	if(moveDirection.magnitude > 0 || moveDirection.magnitude < 0) {
                anim.SetBool("isMoving", true);
            }else{
                if(anim.GetBool("isMoving"))anim.SetBool("isMoving", false);
            }   
			

		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);


		Quaternion targRotation = Quaternion.LookRotation((target.position - this.transform.position).normalized);
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, targRotation, Time.deltaTime * 2.0f);
	}
}
