/*
 * Counts objects tagged "minion" inside this trigger, and once 20 are inside together it destroys
 * the gate and this component.
 */
using UnityEngine;

public class BoothValuetization : MonoBehaviour {
	int boothVisitors = 0;

	public GameObject gate;

	void OnTriggerEnter(Collider other) {
		if (other.tag == "minion"){
			boothVisitors += 1;
			if (boothVisitors >= 20) {
				Open ();
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "minion") {
			boothVisitors -= 1;
		}
	}

	void Open(){
		Destroy (gate);
		Destroy (this);
	}
}
