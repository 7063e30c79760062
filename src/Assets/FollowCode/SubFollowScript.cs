/*
 * Chains followers together. On Start, each instance takes the previously started one as its
 * parent and becomes the new lastSub, and SetParent can replace that parent. When the instance is
 * farther along x than a random threshold between 0 and 1, it moves toward its parent and flips
 * its x scale to face that way. A fixed downward speed is applied on every frame.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class SubFollowScript : MonoBehaviour {
    public static GameObject lastSub;
    public float speed = 4;
    public float gravity = 20;

    GameObject parent;
    float followTreshold;
    bool facingRight = true;

	void Start () {
        followTreshold = Random.value;
        if(lastSub != null)
        { parent = lastSub; }

        lastSub = gameObject;
	
	}

    public void SetParent(GameObject p)
    {
        parent = p;
    }
	void Update () {
        Vector2 dir = new Vector2();
        float dist = Mathf.Abs(transform.position.x - parent.transform.position.x);

        if (dist > followTreshold)
        {
            if (transform.position.x > parent.transform.position.x)
            {
                dir = transform.TransformDirection(-1, 0, 0);

                if (facingRight == false)
                {
                    facingRight = !facingRight;
                    Vector2 theScale = gameObject.transform.localScale;
                    theScale.x *= -1;
                    gameObject.transform.localScale = theScale;
                }
            }
            else if (transform.position.x < parent.transform.position.x)
            {
                dir = transform.TransformDirection(1, 0, 0);
                if (facingRight == true)
                {
                    facingRight = !facingRight;
                    Vector2 theScale = gameObject.transform.localScale;
                    theScale.x *= -1;
                    gameObject.transform.localScale = theScale;
                }
            }
        }

        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController)); 

        dir *= speed;

        // y is overwritten rather than accumulated, so the fall speed stays constant at gravity
        // units per second instead of accelerating.
        dir.y = -gravity;
        controller.Move(dir * Time.deltaTime);
    }



   
}
