/*
 * Detects the keys of ComboKeys pressed one after another in order, each within resetTime of the
 * one before, and hits on the frame the last key goes down.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

abstract public class InputCombo : InputBehavior {
	public KeyCode[] ComboKeys;
	public float resetTime = 1f;

	private Queue<KeyCode> comboQueue;
	private float lastKeyTime;
	
	void Start(){
		InputManager.main.AddEvent(this);
		comboQueue = new Queue<KeyCode>();
		ResetQueue();
	}
	
	private void ResetQueue(){
		lastKeyTime = 0;
		comboQueue.Clear();
		foreach(KeyCode button in ComboKeys){
			comboQueue.Enqueue(button);
		}
	}
	
	override public bool HandleKey(){

		// The timer starts after the first key, and resetTime 0 disables it; a wrong key doesn't
		// reset progress.
		if((Time.time - lastKeyTime > resetTime && lastKeyTime != 0) && resetTime != 0){
			ResetQueue();
			return false;
		}
		
		if(Input.GetKeyDown(comboQueue.Peek())){
			comboQueue.Dequeue();			
			if (comboQueue.Count == 0){
				ResetQueue();			
				return true;
			}
			else {
				lastKeyTime = Time.time;
			}
		}
		
		return false;
	}
	
	abstract public override void HandleEvent ();
}
