/*
 * Holds one global list of input patterns, and every frame it calls HandleEvent on each pattern
 * whose HandleKey reports a hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour {

	public static InputManager main;
	private static List<InputBehavior> eventList;
	
	/// <summary>
	/// Awake runs before the scene's Start calls, so patterns that register in Start find main
	/// ready.
	/// </summary>
	void Awake(){
		main = this;
		eventList = new List<InputBehavior>();

	}
	
	public void AddEvent(InputBehavior e){
		eventList.Add(e);
	}
	
	
	public void DeleteEvent(InputBehavior e){
		eventList.Remove(e);
	}
	
	void Update(){
		foreach(InputBehavior e in eventList){
			if(e.HandleKey()){
				e.HandleEvent();
			}
		}
	}

}
