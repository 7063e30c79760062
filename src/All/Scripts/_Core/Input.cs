/*
 * InputBehavior registers with InputManager.main in Start and again on each later enable, and it
 * unregisters on disable or destroy. hasInited keeps the first OnEnable, which runs before Start,
 * from registering a second time. InputChordOnce reports a key chord once per press: HandleKey
 * returns true only on the first check where all chordKeys are held, and it stays false until some
 * key is released.
 */
using UnityEngine;

public abstract class InputBehavior : MonoBehaviour {
    
    private bool hasInited = false;
    void Start()
    {
        InputManager.main.AddEvent(this);
        hasInited = true;
    }
    void OnDestroy()
    {
        InputManager.main.DeleteEvent(this);
    }
    void OnDisable()
    {
        if (hasInited)
        {
            InputManager.main.DeleteEvent(this);
        }
    }
    void OnEnable()
    {
        if (hasInited)
        {
            InputManager.main.AddEvent(this);
        }
    }

    public abstract bool HandleKey();
    public abstract void HandleEvent();

}

public abstract class InputChordOnce : InputBehavior
{
    bool limit = false;
    public KeyCode[] chordKeys;

    public override bool HandleKey()
    {
        if (limit)
        {
            foreach (KeyCode code in chordKeys)
            {
                if (!Input.GetKey(code))
                {
                    limit = false;
                    return false;
                }
            }
            return false;
        }
        else
        {
            foreach (KeyCode code in chordKeys)
            {
                if (!Input.GetKey(code))
                {
                    return false;
                }
            }
            limit = true;
            return true;
        }
    }

    public abstract override void HandleEvent();
}
