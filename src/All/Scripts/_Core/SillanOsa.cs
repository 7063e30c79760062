/*
 * Records this object's pose at intervals and can play the poses back in reverse. StartRecording
 * resets three parallel lists and stores the current pose. While recording, Update adds a pose
 * with its elapsed time whenever more than recordRate has passed, until maxStackSize entries are
 * stored. While reversing, Update takes the newest pose and lerps to it, then calls StopReversing
 * once the lists are empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SillanOsa : MonoBehaviour {

	bool recording = false;
	bool reversing = false;
	bool keep = true;
	float lastRecordTime = 0f;
	public float recordRate = 0.1f;
	public int maxStackSize = 1024;
	


	/// <summary>
	/// The three lists are added to and removed from together at the front, so their first nodes
	/// are always the newest pose and its time step.
	/// </summary>
	private LinkedList<Vector3> positionStack;
	private LinkedList<Quaternion> quaternionStack;
	private LinkedList<float> timeStepStack;


	// Use this for initialization
	void Start () {
		positionStack = new LinkedList<Vector3> ();
		quaternionStack = new LinkedList<Quaternion> ();
		timeStepStack = new LinkedList<float> ();
	}
	
	// Update is called once per frame
	public void Update () {
		if (reversing) {
			if(positionStack.Count != 0)
			{
				// The next pose is taken only after its stored time step has passed since the
				// previous one was taken.
				if(Time.time - lastRecordTime > timeStepStack.First.Value)
				{
					LerpToTranslation(positionStack.First.Value, quaternionStack.First.Value, timeStepStack.First.Value);
					positionStack.RemoveFirst();
					quaternionStack.RemoveFirst();
					timeStepStack.RemoveFirst();
					lastRecordTime = Time.time;
					
					
				}
			}else{
				positionStack.Clear();
				quaternionStack.Clear();
				timeStepStack.Clear();
				
				StopReversing();
			}
			
			
			
			
		} else if (recording) {
			// With the defaults of 0.1 seconds and 1024 entries, this stops after roughly 102
			// seconds or more of motion.
			if(positionStack.Count >= maxStackSize)
			{
				StopRecording();
			    
			}else{
				float timeSinceLastRecord = Time.time - lastRecordTime;
				if(timeSinceLastRecord > recordRate)
				{
					positionStack.AddFirst(this.gameObject.transform.position);
					quaternionStack.AddFirst(this.gameObject.transform.rotation);
					timeStepStack.AddFirst(timeSinceLastRecord);
					
					
					lastRecordTime = Time.time;
				}
			}
			
			
			
		}
	}
	public void StartRecording ()
	{
		recording = true;
		positionStack.Clear ();
		quaternionStack.Clear ();
		timeStepStack.Clear ();
		positionStack.AddFirst (this.gameObject.transform.position);
		quaternionStack.AddFirst (this.gameObject.transform.rotation);
		// The starting pose has no earlier sample to measure from, so recordRate is stored as its
		// time step.
		timeStepStack.AddFirst (recordRate);
		lastRecordTime = Time.time;
	}
	
	public void StopRecording ()
	{
		recording = false;
	}
	
	public void StartReversing (bool keep = true) {
		if (!reversing) {
			
			if(!keep)
			{
				this.keep = false;
			}
			if(positionStack.Count != 0)
			{
				// Nothing happens when the lists are empty, and reversing then stays false.
				this.gameObject.rigidbody.isKinematic = true;
				LerpToTranslation(positionStack.First.Value, quaternionStack.First.Value, timeStepStack.First.Value);
				positionStack.RemoveFirst();
				quaternionStack.RemoveFirst();
				timeStepStack.RemoveFirst();
				lastRecordTime = Time.time;
				
				
				this.reversing = true;
				this.recording = false;
			}
			
			
			
		}
	}
	
	public void StopReversing () {
		if(!keep)
		{
			keep = true;
		}
		positionStack.Clear();
		quaternionStack.Clear();
		timeStepStack.Clear();
		this.gameObject.rigidbody.isKinematic = true;
		
		reversing = false;
	}
	
	IEnumerator LerpFromTo(Transform from, Vector3 toPos, Quaternion toRot, float duration) {
		float timeStart = Time.time;
		while (Time.time - timeStart < duration) {	
			// from is this same transform, which moves on every iteration, so each step lerps from
			// the current position and the motion eases out rather than running linearly.
			this.gameObject.transform.position = Vector3.Lerp (from.position, toPos, (Time.time - timeStart) / duration);
			this.gameObject.transform.rotation = Quaternion.Lerp (from.rotation, toRot, (Time.time - timeStart) / duration); 
			yield return new WaitForSeconds(0.0f);
		}
	}
	
	public Coroutine LerpToTranslation(Vector3 toPos, Quaternion toRot, float duration) {
		// Stopping the earlier coroutines keeps a single lerp running, so a new pose cuts off any
		// unfinished one.
		StopAllCoroutines ();
		return StartCoroutine(LerpFromTo(this.gameObject.transform, toPos, toRot, duration));
	}
}
