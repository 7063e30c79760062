/*
 * When its key is released, takes player2 out of splitting mode.
 */
using UnityEngine;

public class DivideRel : InputReleased {

	public GameObject player1;
	public GameObject player2;
	public override void HandleEvent ()
	{
		player2.GetComponent<Player2Movement>().splitting = false;
	}
}
