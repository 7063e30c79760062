using UnityEngine;

public class DivideHeld : InputHeld {

	public GameObject player1;
	public GameObject player2;
	public override void HandleEvent ()
	{
		Player2Movement temp = player2.GetComponent<Player2Movement>();
		temp.splitting = true;
	}
}
