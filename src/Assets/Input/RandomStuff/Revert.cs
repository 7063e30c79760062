/*
 * While its key is held, tells this object's TimeReverse to reverse on every frame.
 */
using UnityEngine;

[RequireComponent (typeof (TimeReverse))]
public class Revert : InputHeld {

	public override void HandleEvent ()
	{
		TimeReverse TR = (TimeReverse )gameObject.GetComponent(typeof(TimeReverse));
		TR.StartReversing(true);
	}
}
