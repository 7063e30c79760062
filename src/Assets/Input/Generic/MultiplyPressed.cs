/*
 * On key press, spawns one prefab at this object and another at player2, and gives each new copy a
 * leader.
 */
using UnityEngine;

public class MultiplyPressed : InputPressed {

	public GameObject prefab;
	public GameObject prefab2;
	public GameObject player2;

public override void HandleEvent ()
	{
		GameObject obj = (GameObject)Instantiate(prefab, gameObject.transform.position, gameObject.transform.rotation);
		SubFollowScript referenceToScript = obj.GetComponent<SubFollowScript>();
		referenceToScript.SetParent(gameObject);

		GameObject obj2 = (GameObject)Instantiate(prefab2, player2.transform.position, player2.transform.rotation);
		// This copy's Start runs later, and it swaps this leader for the previous copy when one
		// exists.
		SubFollowScript2 referenceToScriptT = obj2.GetComponent<SubFollowScript2>();
		referenceToScriptT.SetParent(player2.gameObject);
	}
}
