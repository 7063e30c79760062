/*
 * Tests how InputManager dispatches key patterns to behaviours. Each pattern subclass only counts
 * its HandleEvent calls, so a test sets the keys, runs frames with chosen keys held and compares
 * the counts. ChordCombo supplies its chord list from SetChords rather than from a field.
 */
using UnityEngine;
using Xunit;

public class Pressed : InputPressed { public int count; public override void HandleEvent() { count++; } }
public class Released : InputReleased { public int count; public override void HandleEvent() { count++; } }
public class Held : InputHeld { public int count; public override void HandleEvent() { count++; } }
public class Chord : InputChord { public int count; public override void HandleEvent() { count++; } }
public class ChordOnce : InputChordOnce { public int count; public override void HandleEvent() { count++; } }
public class Combo : InputCombo { public int count; public override void HandleEvent() { count++; } }

public class ChordCombo : InputChordCombo
{
    public int count;
    /// <summary>
    /// Chord A+B, followed by C.
    /// </summary>
    public override void SetChords() { ChordComboKeys = new[] { new[] { KeyCode.A, KeyCode.B }, new[] { KeyCode.C } }; }
    public override void HandleEvent() { count++; }
}

public class InputTests : SceneTest
{
    readonly GameObject patterns;

    public InputTests()
    {
        Make("input").AddComponent<InputManager>();
        patterns = Make("patterns");
    }

    [Fact]
    public void ManagerDispatchesEachPatternOnItsFrames()
    {
        Pressed pressed = patterns.AddComponent<Pressed>();
        Released released = patterns.AddComponent<Released>();
        Held held = patterns.AddComponent<Held>();
        Chord chord = patterns.AddComponent<Chord>();
        ChordOnce once = patterns.AddComponent<ChordOnce>();
        Combo combo = patterns.AddComponent<Combo>();
        ChordCombo chordCombo = patterns.AddComponent<ChordCombo>();
        pressed.key = released.key = held.key = KeyCode.A;
        chord.chordKeys = once.chordKeys = new[] { KeyCode.A, KeyCode.B };
        combo.ComboKeys = new[] { KeyCode.A, KeyCode.B };

        // Five frames: A, then A+B twice, then nothing, then C. A goes down once, comes up once
        // and is held for three frames. A+B is held for two frames, but the once-chord fires one
        // time. A then B completes the combo, and A+B then C completes the chord combo.
        Run(1, KeyCode.A);
        Run(2, KeyCode.A, KeyCode.B);
        Run(1);
        Run(1, KeyCode.C);

        Assert.Equal(new[] { 1, 1, 3, 2, 1, 1, 1 },
            new[] { pressed.count, released.count, held.count, chord.count, once.count, combo.count, chordCombo.count });
    }

    [Fact]
    public void DisabledOrDestroyedBehaviourIsNotAsked()
    {
        Pressed pressed = patterns.AddComponent<Pressed>();
        pressed.key = KeyCode.A;
        Run(1);

        pressed.enabled = false;
        Run(1, KeyCode.A);
        Run(1);
        pressed.enabled = true;
        Run(1, KeyCode.A);
        Run(1);
        Object.Destroy(pressed);
        Run(1);
        Run(1, KeyCode.A);

        // Only the press made while the behaviour was enabled counts; presses while it was
        // disabled or after it was destroyed add nothing.
        Assert.Equal(1, pressed.count);
    }

    [Fact]
    public void ChordOnceFiresOncePerPressAndSlowCombosStartOver()
    {
        ChordOnce once = patterns.AddComponent<ChordOnce>();
        once.chordKeys = new[] { KeyCode.A, KeyCode.B };
        Combo combo = patterns.AddComponent<Combo>();
        combo.ComboKeys = new[] { KeyCode.A, KeyCode.B };

        Run(1, KeyCode.A);
        // Forty idle frames between A and B are too slow, so the combo starts over.
        Run(40);
        Run(1, KeyCode.B);
        Assert.Equal(0, combo.count);
        Run(1, KeyCode.A);
        Run(1, KeyCode.B);
        Assert.Equal(1, combo.count);

        Run(3, KeyCode.A, KeyCode.B);
        Run(1);
        // Holding A+B for three frames fires the once-chord one time; the release frame lets the
        // second hold fire again.
        Run(3, KeyCode.A, KeyCode.B);
        Assert.Equal(2, once.count);
    }
}
