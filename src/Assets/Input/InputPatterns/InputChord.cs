/*
 * Reports a hit on every frame in which all chordKeys are held at once; an empty array always
 * counts as a hit.
 */
using UnityEngine;

abstract public class InputChord: InputBehavior {
	public KeyCode[] chordKeys;

	override public bool HandleKey(){
		foreach (KeyCode chordKey in chordKeys) {
			if(!Input.GetKey(chordKey)){
				return false;
			}
		}
		
		return true;
	}

	abstract public override void HandleEvent ();
}
