/*
 * The first time an object tagged Player enters the trigger, this makes the listed objects
 * dynamic, wakes them and sends each a StartRecording message. The listed objects are the first 24
 * children of kikkeli[0], the first 12 children of kikkeli[1] and kikkeli[2], and kikkeli[3] and
 * kikkeli[4] themselves. HandleEvent sends StartReversing to the same set of objects.
 */
using UnityEngine;

public class Romahdus : InputChordOnce {

    bool triggeriA = true;
    public GameObject[] kikkeli;
    void OnTriggerEnter(Collider col)
    {
        // triggeriA is cleared at the end of this block, so the collapse runs only once for each
        // instance.
        if (col.gameObject.tag == "Player" && triggeriA == true)
        {
            Debug.Log("POKS");

            for (int i = 0; i < 24; i++)
            {
                kikkeli[0].transform.GetChild(i).rigidbody.isKinematic = false;
                kikkeli[0].transform.GetChild(i).rigidbody.WakeUp();
                kikkeli[0].transform.GetChild(i).SendMessage("StartRecording");
            }

            for (int i = 0; i < 12; i++)
            {
                kikkeli[1].transform.GetChild(i).rigidbody.isKinematic = false;
                kikkeli[1].transform.GetChild(i).rigidbody.WakeUp();
                kikkeli[1].transform.GetChild(i).SendMessage("StartRecording");
            }

            for (int i = 0; i < 12; i++)
            {
                kikkeli[2].transform.GetChild(i).rigidbody.isKinematic = false;
                kikkeli[2].transform.GetChild(i).rigidbody.WakeUp();
                kikkeli[2].transform.GetChild(i).SendMessage("StartRecording");
            }
            kikkeli[3].rigidbody.isKinematic = false;
            kikkeli[3].rigidbody.WakeUp();
            kikkeli[3].SendMessage("StartRecording");
            
            kikkeli[4].rigidbody.isKinematic = false;
            kikkeli[4].rigidbody.WakeUp();
            kikkeli[4].SendMessage("StartRecording");
            triggeriA = false;
        }
    }


    public override void HandleEvent()
    {
        for (int i = 0; i < 24; i++)
        {
            // SendMessage finds the method by name on the child's components, and the true
            // argument is passed as its keep parameter.
            kikkeli[0].transform.GetChild(i).SendMessage("StartReversing", true);
        }

        for (int i = 0; i < 12; i++)
        {
            kikkeli[1].transform.GetChild(i).SendMessage("StartReversing", true);
        }

        for (int i = 0; i < 12; i++)
        {
            kikkeli[2].transform.GetChild(i).SendMessage("StartReversing", true);
        }
        kikkeli[3].SendMessage("StartReversing", true);
        kikkeli[4].SendMessage("StartReversing", true);
    }
}
