/*
 * Once both lever triggers report a player in the same frame, destroys both trigger objects, the
 * gate and this component.
 */
using UnityEngine;

public class LeverTriggers : MonoBehaviour {

	public GameObject LeverTrigger1;

	public GameObject LeverTrigger2;

	public GameObject gate;

	public bool firstPopulated = false;

	public bool otherPopulated = false;

	void Update () {
		if (firstPopulated && otherPopulated){ 
			Destroy (LeverTrigger1);
			Destroy (LeverTrigger2);
			Destroy (gate);
			Destroy (this);
		}
	}
}
