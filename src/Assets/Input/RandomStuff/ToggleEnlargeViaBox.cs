/*
 * Disables the second ScalePressed on a Player while it is inside this trigger, and re-enables it
 * on exit.
 */
using UnityEngine;

public class ToggleEnlargeViaBox : MonoBehaviour 
{
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player"){			
			other.GetComponents<ScalePressed>()[1].enabled = false;
		}
	}
	
	
	void OnTriggerExit (Collider other)
	{
		if(other.tag == "Player"){
			other.GetComponents<ScalePressed>()[1].enabled = true;
		}		
	}
}
