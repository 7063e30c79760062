/*
 * On key press, toggles the main camera's projection with a 0.7 second blend.
 */
using UnityEngine;

public class TestScript : InputPressed 
{
	public override void HandleEvent ()
	{
		PerspectiveSwitcher.main.TogglePerspective(0.7f);
	}
}
