/*
 * Remembers a single pose and time when StartRecording runs. StartReversing eases the object back
 * to that pose over as long as has passed since then; a pose recorded at 3 s and reversed at 8 s
 * gives a 5 s lerp. The rigidbody stays kinematic until LerpFromTo calls StopReversing at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeReverseLight : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Origposition = new Vector3();
        Origquaternion = new Quaternion();

        StartRecording();
    }

    private Vector3 Origposition;
    private Quaternion Origquaternion;
    private float Origtime;

    public void StartRecording()
    {
        Origposition = gameObject.transform.position;
        Origquaternion = gameObject.transform.rotation;

        Origtime = Time.time;
    }

    public void StopRecording()
    {
    }


    public void StartReversing()
    {
        gameObject.rigidbody.isKinematic = true;

        LerpToTranslation(Origposition, Origquaternion, Time.time - Origtime);
    }

    public void StopReversing()
    {
        gameObject.rigidbody.isKinematic = false;
    }

    #region Lerping

    System.Collections.IEnumerator LerpFromTo(Transform from, Vector3 toPos, Quaternion toRot, float duration)
    {
        float startTime = Time.time;

        while (Time.time - startTime < duration)
        {
            //Set our position as a fraction of the distance between the markers.
            gameObject.transform.position = Vector3.Lerp(from.position, toPos, (Time.time - startTime) / duration);
            // As with position, from is the moving transform itself, so each frame starts from the
            // current rotation.
            gameObject.transform.rotation = Quaternion.Lerp(from.rotation, toRot, (Time.time - startTime) / duration);
            yield return 1;
        }
        // Runs only when the loop finishes. A lerp cut short by StopAllCoroutines in
        // LerpToTranslation skips it and leaves the body kinematic until a later lerp ends or
        // StopReversing is called.
        StopReversing();
    }

    public Coroutine LerpToTranslation(Vector3 toPos, Quaternion toRot, float duration)
    {
        StopAllCoroutines();
        return StartCoroutine(LerpFromTo(gameObject.transform, toPos, toRot, duration));
    }
    #endregion
}
