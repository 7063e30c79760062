/*
 * Abstract end-of-level hook that GameManager calls before loading; Level0Ender does nothing.
 */
using UnityEngine;

abstract public class LevelEnder {

    abstract public void EndLevel();

}

public class Level0Ender : LevelEnder
{

    override public void EndLevel()
    {
    }
}
