/*
 * Tests two puzzle gates: a pair of levers that both need a player standing on them, and a booth
 * that opens once enough minions are inside. The constructor wires the shared gate and both levers
 * to one LeverTriggers object. Each test then sends trigger messages straight to the objects and
 * runs a frame before it checks which components were destroyed.
 */
using UnityEngine;
using Xunit;

public class GateTests : SceneTest
{
    readonly GameObject gate, lever1, lever2;
    readonly LeverTriggers levers;

    public GateTests()
    {
        gate = Make("gate");
        gate.AddComponent<Collider>();
        levers = Make("levers").AddComponent<LeverTriggers>();
        lever1 = Make("lever 1");
        lever1.AddComponent<LeverTrigger1>().mainTrigger = levers;
        lever2 = Make("lever 2");
        lever2.AddComponent<LeverTrigger2>().mainTrigger = levers;
        levers.LeverTrigger1 = lever1;
        levers.LeverTrigger2 = lever2;
        levers.gate = gate;
    }

    /// <summary>
    /// Makes a collider whose object carries the given tag, because the triggers react differently
    /// to players and minions.
    /// </summary>
    static Collider Body(string tag) => Make(tag, tag).AddComponent<Collider>();

    [Fact]
    public void StandingOnBothLeversDestroysTheGateTheLeversAndTheirTrigger()
    {
        Run(1);
        lever1.SendMessage("OnTriggerStay", Body("Player"));
        lever2.SendMessage("OnTriggerStay", Body("Player2"));
        Run(1);

        Assert.Null(gate.GetComponent<Collider>());
        Assert.Null(lever1.GetComponent<LeverTrigger1>());
        Assert.Null(lever2.GetComponent<LeverTrigger2>());
        Assert.Null(levers.gameObject.GetComponent<LeverTriggers>());
    }

    [Fact]
    public void LeverLeftFirstClearsAndOtherTagsChangeNothing()
    {
        Collider player = Body("Player"), minion = Body("minion");
        lever1.SendMessage("OnTriggerStay", player);
        // Leaving lever 1 clears it, and a minion on it does not set it again, so lever 2 alone
        // leaves the gate shut.
        lever1.SendMessage("OnTriggerExit", player);
        lever1.SendMessage("OnTriggerStay", minion);
        lever2.SendMessage("OnTriggerStay", player);
        Run(1);
        Assert.NotNull(gate.GetComponent<Collider>());

        lever1.SendMessage("OnTriggerStay", player);
        // An exit by a minion must not clear lever 2.
        lever2.SendMessage("OnTriggerExit", minion);
        Run(1);
        Assert.Null(gate.GetComponent<Collider>());
    }

    [Fact]
    public void TwentyMinionsInsideOpenTheBooth()
    {
        BoothValuetization booth = Make("booth").AddComponent<BoothValuetization>();
        booth.gate = gate;
        Collider minion = Body("minion");
        for (int i = 0; i < 20; i++) booth.SendMessage("OnTriggerEnter", minion);
        Run(1);

        Assert.Null(gate.GetComponent<Collider>());
        Assert.Null(booth.gameObject.GetComponent<BoothValuetization>());
    }

    [Fact]
    public void BoothCountsExitsAndOnlyMinions()
    {
        BoothValuetization booth = Make("booth").AddComponent<BoothValuetization>();
        booth.gate = gate;
        Collider minion = Body("minion"), player = Body("Player");
        // Iteration 10 sends the player, so only 19 minions enter. One minion leaving brings the
        // count to 18, the player leaving is ignored, and the next entry makes 19, one short of
        // 20.
        for (int i = 0; i < 20; i++) booth.SendMessage("OnTriggerEnter", i == 10 ? player : minion);
        booth.SendMessage("OnTriggerExit", minion);
        booth.SendMessage("OnTriggerExit", player);
        booth.SendMessage("OnTriggerEnter", minion);
        Run(1);
        Assert.NotNull(gate.GetComponent<Collider>());

        booth.SendMessage("OnTriggerEnter", minion);
        Run(1);
        Assert.Null(gate.GetComponent<Collider>());
    }
}
