/*
 * Tests recording and reversing of falling bodies and of a collapsing bridge. Each test moves the
 * bodies with Fall, so the recorded path is known. It then starts a reverse by key, chord or
 * direct call, and checks how far the bodies return and whether their rigidbodies are kinematic
 * during and after the reverse.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RewindTests : SceneTest
{
    /// <summary>Runs frames while the host moves the falling bodies, as Unity's physics would.</summary>
    static void Fall(int frames, Vector3 step, params GameObject[] bodies)
    {
        for (int i = 0; i < frames; i++)
        {
            foreach (GameObject body in bodies) body.transform.position += step;
            Run(1);
        }
    }

    [Fact]
    public void RevertKeyPlaysTheRecordingBackwards()
    {
        Make("input").AddComponent<InputManager>();
        GameObject body = Make("body");
        Rigidbody rigidbody = body.AddComponent<Rigidbody>();
        body.AddComponent<TimeReverse>();
        body.AddComponent<Revert>().key = KeyCode.R;
        GameObject light = Make("light body");
        Rigidbody lightRigidbody = light.AddComponent<Rigidbody>();
        light.AddComponent<TimeReverseLight>();
        Run(1);
        // Thirty steps of -0.05 put both bodies at y -1.5.
        Fall(30, new Vector3(0, -0.05f, 0), body, light);

        Run(1, KeyCode.R);
        // The light body has no key of its own and is reversed by message.
        light.SendMessage("StartReversing");
        Assert.True(rigidbody.isKinematic);
        Assert.True(lightRigidbody.isKinematic);
        // Holding R for 15 frames brings the body part way back. Thirty more frames bring it to
        // its start, where it turns non-kinematic again.
        Run(15, KeyCode.R);
        Assert.InRange(body.transform.position.y, -1.2f, -0.3f);
        Run(30, KeyCode.R);
        Assert.InRange(body.transform.position.y, -0.1f, 0);
        Assert.False(rigidbody.isKinematic);
        Assert.Equal(0, light.transform.position.y, 3);
        Assert.False(lightRigidbody.isKinematic);
    }

    [Fact]
    public void FullRecordingDropsItsOldestButABridgePieceStopsRecording()
    {
        GameObject body = Make("body");
        body.AddComponent<Rigidbody>();
        TimeReverse reverse = body.AddComponent<TimeReverse>();
        // Each recording holds only two entries.
        reverse.maxStackSize = 2;
        GameObject piece = Make("piece");
        piece.AddComponent<Rigidbody>();
        SillanOsa osa = piece.AddComponent<SillanOsa>();
        osa.maxStackSize = 2;
        Run(1);
        osa.StartRecording();
        Fall(30, new Vector3(0, -0.1f, 0), body, piece);

        reverse.StartReversing();
        osa.StartReversing();
        // The piece keeps its first two records and stops, so it returns near its start. The body
        // drops its oldest records, so after its -3 fall it can only return to between -3 and -2.
        Run(8);
        Assert.InRange(piece.transform.position.y, -0.5f, 0);
        Run(30);
        Assert.InRange(body.transform.position.y, -3, -2);
    }

    [Fact]
    public void PlayerContactCollapsesTheBridgeAndTheChordRebuildsIt()
    {
        Make("input").AddComponent<InputManager>();
        GameObject trigger = Make("trigger");
        Romahdus collapse = trigger.AddComponent<Romahdus>();
        collapse.chordKeys = new[] { KeyCode.LeftShift, KeyCode.R };
        // Five slots: three spans of 24, 12 and 12 pieces, then two single pieces, 50 pieces in
        // all.
        collapse.kikkeli = new GameObject[5];
        List<GameObject> pieces = new List<GameObject>();
        GameObject Piece(GameObject span)
        {
            GameObject piece = Make("piece");
            // Pieces start kinematic, so the collapse can be seen switching that off.
            piece.AddComponent<Rigidbody>().isKinematic = true;
            piece.AddComponent<SillanOsa>();
            if (span != null) piece.transform.parent = span.transform;
            pieces.Add(piece);
            return piece;
        }
        int[] spanSizes = { 24, 12, 12 };
        for (int k = 0; k < 3; k++)
        {
            collapse.kikkeli[k] = Make("span");
            for (int i = 0; i < spanSizes[k]; i++) Piece(collapse.kikkeli[k]);
        }
        collapse.kikkeli[3] = Piece(null);
        collapse.kikkeli[4] = Piece(null);
        Collider player = Make("player", "Player").AddComponent<Collider>();
        Run(1);

        trigger.SendMessage("OnTriggerEnter", player);
        Assert.All(pieces, p => Assert.False(p.rigidbody.isKinematic));
        Fall(20, new Vector3(0, -0.1f, 0), pieces.ToArray());
        trigger.SendMessage("OnTriggerEnter", player);

        // One frame of the LeftShift+R chord starts the rebuild; 30 frames later every piece is
        // back within 0.2 of its start and kinematic.
        Run(1, KeyCode.LeftShift, KeyCode.R);
        Run(30);
        Assert.All(pieces, p => Assert.InRange(p.transform.position.y, -0.2f, 0));
        Assert.All(pieces, p => Assert.True(p.rigidbody.isKinematic));
    }
}
