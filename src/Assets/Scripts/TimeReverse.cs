/*
 * Records an object's pose and then plays it back in reverse. While recording, Update adds the
 * position, rotation and the time since the previous sample to the front of three parallel lists,
 * at most once per recordRate seconds. StartReversing makes the rigidbody kinematic. Update then
 * takes samples newest first and eases toward each one over its stored time step, so playback
 * roughly follows the recorded timing. When the lists run out, StopReversing restores physics, and
 * nothing more is recorded until StartRecording is called again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeReverse : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        positionStack = new LinkedList<Vector3>();
        quaternionStack = new LinkedList<Quaternion>();
        timeStepStack = new LinkedList<float>();

        StartRecording();
    }

    private bool recording = false;
    private bool reversing = false;
    private bool keep = true;

    private float lastRecordTime = 0.0f;
    public float recordRate = 0.1f;

    public int maxStackSize = 1024;

    /// <summary>
    /// The three lists stay the same length and order, because every add or remove touches all
    /// three, so position i in each describes the same sample.
    /// </summary>
    private LinkedList<Vector3> positionStack;
    private LinkedList<Quaternion> quaternionStack;
    private LinkedList<float> timeStepStack;

    // Update is called once per frame
    public void Update()
    {
        if (reversing)
        {
            if (positionStack.Count != 0)
            {
                float delta_time = Time.time - lastRecordTime;
                // Holds each sample for the step stored with it before moving on; a sample
                // recorded 0.12 s after its predecessor is held for more than 0.12 s.
                if (delta_time > timeStepStack.First.Value)
                {
                    LerpToTranslation(positionStack.First.Value, quaternionStack.First.Value, timeStepStack.First.Value);
                    positionStack.RemoveFirst();
                    quaternionStack.RemoveFirst();
                    timeStepStack.RemoveFirst();
                    lastRecordTime = Time.time;
                }
            }
            else
            {
                positionStack.Clear();
                quaternionStack.Clear();
                timeStepStack.Clear();
                StopReversing();
            }
        }
        else
        {
            if (recording)
            {
                // Drops the oldest sample, at the back, before a possible add, so the lists stop
                // growing once they are full.
                if (positionStack.Count >= maxStackSize)
                {
                    positionStack.RemoveLast();
                    quaternionStack.RemoveLast();
                    timeStepStack.RemoveLast();
                }

                float delta_time = Time.time - lastRecordTime;
                if (delta_time > recordRate)
                {
                    positionStack.AddFirst(gameObject.transform.position);
                    quaternionStack.AddFirst(gameObject.transform.rotation);
                    // Stores the measured gap rather than recordRate; with recordRate 0.1 and a
                    // frame landing 0.13 s after the last sample, 0.13 is stored.
                    timeStepStack.AddFirst(delta_time);
                    lastRecordTime = Time.time;
                }
            }
        }
    }

    public void StartRecording()
    {
        recording = true;
        positionStack.Clear();
        quaternionStack.Clear();
        timeStepStack.Clear();

        positionStack.AddFirst(gameObject.transform.position);
        quaternionStack.AddFirst(gameObject.transform.rotation);
        // The first sample has no predecessor, so recordRate is used as its step.
        timeStepStack.AddFirst(recordRate);

        lastRecordTime = Time.time;
    }

    public void StopRecording()
    {
        recording = false;
    }

    public void StartReversing(bool keep = true)
    {
        if (!reversing)
        {
            if (!keep)
            {
                this.keep = false;
            }

            if (positionStack.Count != 0)
            {
                // Kinematic keeps physics from moving the body while the coroutine sets its pose.
                gameObject.rigidbody.isKinematic = true;
                // The newest sample is taken here straight away, so the object starts moving back
                // on this call rather than on the next Update.
                LerpToTranslation(positionStack.First.Value, quaternionStack.First.Value, timeStepStack.First.Value);
                positionStack.RemoveFirst();
                quaternionStack.RemoveFirst();
                timeStepStack.RemoveFirst();
                lastRecordTime = Time.time;
                reversing = true;
                recording = false;
            }
        }
    }

    public void StopReversing()
    {
        if (!keep)
        {
            keep = true;
        }

        positionStack.Clear();
        quaternionStack.Clear();
        timeStepStack.Clear();
        gameObject.rigidbody.isKinematic = false;
        reversing = false;
    }

    #region Lerping

    System.Collections.IEnumerator LerpFromTo(Transform from, Vector3 toPos, Quaternion toRot, float duration)
    {
        float startTime = Time.time;

        while (Time.time - startTime < duration)
        {
            //Set our position as a fraction of the distance between the markers.
            gameObject.transform.position = Vector3.Lerp(from.position, toPos, (Time.time - startTime) / duration);
            // from is this object's own transform, so each frame interpolates from the current
            // pose by a growing fraction and covers part of the remaining gap; a duration of zero
            // skips the loop entirely.
            gameObject.transform.rotation = Quaternion.Lerp(from.rotation, toRot, (Time.time - startTime) / duration);
            yield return 1;
        }
    }

    public Coroutine LerpToTranslation(Vector3 toPos, Quaternion toRot, float duration)
    {
        // Stopping every coroutine on this component ends any lerp still running, so only the
        // newest target is approached.
        StopAllCoroutines();
        return StartCoroutine(LerpFromTo(gameObject.transform, toPos, toRot, duration));
    }
    #endregion
}
