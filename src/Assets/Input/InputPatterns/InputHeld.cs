/*
 * Reports a hit on every frame the key is held down.
 */
using UnityEngine;

abstract public class InputHeld : InputBehavior {
	public KeyCode key;

	override public bool HandleKey(){
		return Input.GetKey(key);
	}

	abstract public override void HandleEvent();
}
