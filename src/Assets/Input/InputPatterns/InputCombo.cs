using System.Collections;
using UnityEngine;
using System.Collections.Generic;

abstract public class InputCombo : InputBehavior {
	public KeyCode[] ComboKeys;
	public float resetTime = 1f;

	private Queue<KeyCode> comboQueue;
	private float timeSinceLastKey;
	
	void Start(){
		InputManager.main.AddEvent(this);
		comboQueue = new Queue<KeyCode>();
		ResetQueue();
	}
	
	private void ResetQueue(){
		timeSinceLastKey = 0;
		comboQueue.Clear();
		foreach(KeyCode button in ComboKeys){
			comboQueue.Enqueue(button);
		}
	}
	
	override public bool HandleKey(){

		if((Time.time - timeSinceLastKey > resetTime && timeSinceLastKey != 0) && resetTime != 0){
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
				timeSinceLastKey = Time.time;
			}
		}
		
		return false;
	}
	
	abstract public override void HandleEvent ();
}
