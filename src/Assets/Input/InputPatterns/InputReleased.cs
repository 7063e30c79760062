/*
 * Reports a hit only on the frame the key is released.
 */
using UnityEngine;

abstract public class InputReleased : InputBehavior {
	public KeyCode key;
	
	override public bool HandleKey(){		
		return Input.GetKeyUp(key);
	}
	
	abstract public override void HandleEvent();
}
