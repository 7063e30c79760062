/*
 * Sets firstPopulated while a Player or Player2 stays in this trigger, and clears it when one
 * leaves.
 */
using UnityEngine;

public class LeverTrigger1 : MonoBehaviour {

	public LeverTriggers mainTrigger;

	void OnTriggerStay(Collider other) {
		if (other.tag == "Player" || other.tag == "Player2"){
			mainTrigger.firstPopulated = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "Player" || other.tag == "Player2"){
			mainTrigger.firstPopulated = false;
		}
	}
}
