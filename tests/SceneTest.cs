using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time 0, with the scripts' static state cleared.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        // Engine.Reset clears the scene, but static fields outlive a test, so these are reset here
        // or the next test inherits them.
        Engine.Reset();
        ScaleCustom.isworking = false;
        SubFollowScript.lastSub = null;
        SubFollowScript2.lastSub = null;
    }

    /// <summary>Runs frames of 1/30 s with the given keys held.</summary>
    protected static void Run(int frames, params KeyCode[] held)
    {
        // Fixed 1/30 s steps make frame counts exact times: 30 frames is one second.
        for (int i = 0; i < frames; i++) Engine.Frame(1 / 30f, held);
    }

    /// <summary>What the action writes to the console.</summary>
    protected static string Log(System.Action action)
    {
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        try { action(); }
        finally { System.Console.SetOut(console); }
        return log.ToString();
    }

    protected static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };
}
