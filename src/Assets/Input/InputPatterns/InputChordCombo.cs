/*
 * Detects a sequence of chords, each a set of keys held together, where each chord must come
 * within resetTime of the last. It registers with InputManager on Start.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

abstract public class InputChordCombo: InputBehavior {
	public KeyCode[][] ChordComboKeys;
	public float resetTime = 1f;

	private Queue<KeyCode[]> ChordComboQueue;
	private float lastKeyTime;
	
	abstract public void SetChords();
	
	void Start(){
		InputManager.main.AddEvent(this);
		// SetChords must fill ChordComboKeys before ResetQueue copies it.
		SetChords();
		ChordComboQueue = new Queue<KeyCode[]>();
		ResetQueue();
	}
	
	private void ResetQueue(){
		lastKeyTime = 0;
		ChordComboQueue.Clear();
		foreach(KeyCode[] chord in ChordComboKeys){
			ChordComboQueue.Enqueue(chord);
		}
	}

	private bool limit = false;
	
	/// <summary>
	/// limit makes a held chord count once: after a hit, some key of the chord must be let go
	/// before that chord can match again.
	/// </summary>
	private bool HandleChord(KeyCode[] chord){
		if(limit){
			foreach (KeyCode chordKey in chord) {
				if(!Input.GetKey(chordKey)){
					limit = false;
					return false;
				}
			}
			return false;
		}
		else {
			foreach (KeyCode chordKey in chord) {
				if(!Input.GetKey(chordKey)){
					return false;
				}
			}
			limit = true;
			return true;
		}

	}

	
	override public bool HandleKey(){

		// lastKeyTime 0 means nothing has matched yet, so the first chord has no deadline;
		// resetTime 0 turns the timeout off.
		if((Time.time - lastKeyTime > resetTime && lastKeyTime != 0) && resetTime != 0){
			Debug.Log("RESET");
			ResetQueue();
			return false;
		}

	    if(HandleChord(ChordComboQueue.Peek())){
			Debug.Log ("HIT");
			ChordComboQueue.Dequeue();
			if (ChordComboQueue.Count == 0){
				Debug.Log("DONE");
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
