/*
 * Reports a hit only on the frame the key goes down.
 */
using UnityEngine;

abstract public class InputPressed : InputBehavior {
	public KeyCode key;

	override public bool HandleKey(){		
		return Input.GetKeyDown(key);
	}

	abstract public override void HandleEvent();
}
