/*
 * Tests player mechanics: switching the camera projection, scaling by key within limits and zones,
 * spawning followers, falling and walking, and the second player following and dividing. Rig
 * builds the shared scene, and Template makes an inactive object with a CharacterController and
 * one follower script for the spawner to copy. SceneTest clears ScaleCustom.isworking and both
 * lastSub fields, so each test starts with no scale running and no previous follower.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    /// <summary>The input manager, the main camera and a player with a shrink key (Q) and an enlarge key (E).</summary>
    static GameObject Rig()
    {
        Make("input").AddComponent<InputManager>();
        GameObject camera = Make("camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMatrixBlender>();
        camera.AddComponent<PerspectiveSwitcher>();
        GameObject player = Make("player", "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterControl>();
        player.AddComponent<ScaleCustom>();
        player.AddComponent<ScalePressed>().key = KeyCode.Q;
        ScalePressed enlarge = player.AddComponent<ScalePressed>();
        enlarge.key = KeyCode.E;
        enlarge.scaleMultiplier = 1.4f;
        return player;
    }

    static GameObject Template<T>() where T : Component, new()
    {
        GameObject template = Make("follower");
        template.SetActive(false);
        template.AddComponent<CharacterController>();
        template.AddComponent<T>();
        return template;
    }

    [Fact]
    public void PerspectiveKeyBlendsTheProjectionAndBack()
    {
        Rig();
        Camera camera = Camera.main;
        camera.gameObject.AddComponent<TestScript>().key = KeyCode.P;
        Run(1);
        // With Unity's column-major indexing, element 15 is m33 and element 11 is m32. m33 is 1
        // for an orthographic projection, while a perspective projection has m32 of -1 and m33 of
        // 0.
        Assert.Equal(1, camera.projectionMatrix[15]);

        Run(1, KeyCode.P);
        // Eleven frames after the press the blend is part way. Twenty-three frames bring it to a
        // full perspective matrix, and twenty-three frames after the second press bring it back.
        Run(10);
        Assert.InRange(camera.projectionMatrix[15], 0.1f, 0.9f);
        Run(12);
        Assert.Equal(-1, camera.projectionMatrix[11]);
        Assert.Equal(0, camera.projectionMatrix[15]);

        Run(1, KeyCode.P);
        Run(22);
        Assert.Equal(1, camera.projectionMatrix[15]);
    }

    [Fact]
    public void ScaleKeyScalesThePlayerAndTheCamera()
    {
        GameObject player = Rig();
        CharacterControl control = player.GetComponent<CharacterControl>();
        Run(1);
        Run(1, KeyCode.E);
        // Control is switched off while the scale runs; the loop waits up to 30 frames for it to
        // come back.
        Assert.False(control.enabled);
        for (int i = 0; i < 30 && !control.enabled; i++) Run(1);

        Assert.Equal(1.4f, player.transform.localScale.y, 3);
        // 1.4 is the enlarge key's multiplier, and the y of 0.2 is half of the 0.4 growth.
        Assert.Equal(0.2f, player.transform.position.y, 3);
        Assert.Equal(7f, Camera.main.orthographicSize, 3);
        Assert.False(ScaleCustom.isworking);
    }

    [Fact]
    public void NoScaleStartsWhileOneRunsOrPastTheLimits()
    {
        GameObject player = Rig();
        Run(1);
        Run(1, KeyCode.E);
        Run(1);
        // Q pressed while the enlarge is still running is ignored, so the scale ends at 1.4.
        Run(1, KeyCode.Q);
        Run(30);
        Assert.Equal(1.4f, player.transform.localScale.y, 3);

        // At scale 2 enlarging is refused, and at 0.5 shrinking is refused; the camera size stays
        // 7 throughout.
        player.transform.localScale = new Vector3(2, 2, 2);
        Run(1, KeyCode.E);
        Run(30);
        Assert.Equal(2, player.transform.localScale.y);
        player.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Run(1, KeyCode.Q);
        Run(30);
        Assert.Equal(0.5f, player.transform.localScale.y);
        Assert.Equal(7f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void ZonesDisableTheirScaleKeyWhileThePlayerIsInside()
    {
        GameObject player = Rig();
        Collider body = player.GetComponent<CharacterController>();
        // keys[0] is the shrink key Q and keys[1] is the enlarge key E, in the order Rig added
        // them.
        ScalePressed[] keys = body.GetComponents<ScalePressed>();
        GameObject shrinkZone = Make("shrink zone");
        shrinkZone.AddComponent<ToggleShrinkViaBox>();
        GameObject enlargeZone = Make("enlarge zone");
        enlargeZone.AddComponent<ToggleEnlargeViaBox>();
        Run(1);

        shrinkZone.SendMessage("OnTriggerEnter", body);
        // The enlarge zone ignores a minion, so E stays enabled.
        enlargeZone.SendMessage("OnTriggerEnter", Make("minion", "minion").AddComponent<Collider>());
        Run(1, KeyCode.Q);
        Assert.False(ScaleCustom.isworking);
        Assert.True(keys[1].enabled);

        shrinkZone.SendMessage("OnTriggerExit", body);
        enlargeZone.SendMessage("OnTriggerEnter", body);
        Assert.False(keys[1].enabled);
        Run(1);
        Run(1, KeyCode.Q);
        Assert.True(ScaleCustom.isworking);
    }

    [Fact]
    public void EachSpawnedFollowerFollowsTheOneBeforeIt()
    {
        Make("input").AddComponent<InputManager>();
        GameObject player = Make("player", "Player");
        GameObject player2 = Make("player2", "Player2");
        player.transform.position = player2.transform.position = new Vector3(0, 2, 0);
        MultiplyPressed spawner = player.AddComponent<MultiplyPressed>();
        spawner.key = KeyCode.M;
        spawner.prefab = Template<SubFollowScript>();
        spawner.prefab2 = Template<SubFollowScript2>();
        spawner.player2 = player2;

        Run(1, KeyCode.M);
        Run(1);
        GameObject first = SubFollowScript.lastSub, first2 = SubFollowScript2.lastSub;
        player.transform.position = player2.transform.position = new Vector3(4, 2, 0);
        Run(10);
        // After ten frames each follower has covered a third of the 4 units to its player. The
        // second follower stays at y 0, and the first one faces the other way.
        Assert.Equal(4 / 3f, first.transform.position.x, 3);
        Assert.Equal(4 / 3f, first2.transform.position.x, 3);
        Assert.Equal(0, first2.transform.position.y);
        Assert.Equal(-1, first.transform.localScale.x);

        // With the first followers disabled, the next ones must follow them, which puts them
        // between 1 and 2.5 rather than near 4.
        first.GetComponent<SubFollowScript>().enabled = false;
        first2.GetComponent<SubFollowScript2>().enabled = false;
        Run(1, KeyCode.M);
        Run(40);
        Assert.InRange(SubFollowScript.lastSub.transform.position.x, 1, 2.5f);
        Assert.InRange(SubFollowScript2.lastSub.transform.position.x, 1, 2.5f);
    }

    [Fact]
    public void PlayerFallsToTheGroundAndWalksFlippingItsFacing()
    {
        GameObject player = Make("player", "Player");
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterControl>();
        Run(15);
        // Fifteen frames bring the player down from y 1 to the ground at 0.
        Assert.Equal(0, player.transform.position.y);

        Run(15, KeyCode.D);
        // Fifteen frames of D cover 3 units, six per second, and flip the x scale to -1. Five
        // frames of A cover 1 unit back and restore the scale to 1.
        Assert.Equal(3, player.transform.position.x, 3);
        Assert.Equal(-1, player.transform.localScale.x);
        Run(5, KeyCode.A);
        Assert.Equal(2, player.transform.position.x, 3);
        Assert.Equal(1, player.transform.localScale.x);
    }

    [Fact]
    public void SecondPlayerFollowsUnlessTheDivideKeyIsHeld()
    {
        Make("input").AddComponent<InputManager>();
        GameObject player = Make("player", "Player");
        player.transform.position = new Vector3(5, 0, 0);
        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterControl>();
        GameObject player2 = Make("player2", "Player2");
        player2.AddComponent<CharacterController>();
        player2.AddComponent<Player2Movement>().player = player;
        DivideHeld held = player.AddComponent<DivideHeld>();
        DivideRel released = player.AddComponent<DivideRel>();
        held.key = released.key = KeyCode.Z;
        held.player1 = released.player1 = player;
        held.player2 = released.player2 = player2;

        // The second player starts at 0 and eases toward the player at x 5: it is near 4 after 20
        // frames and within 0.3 after 100 more.
        Run(20);
        Assert.InRange(player2.transform.position.x, 3.9f, 4.2f);
        Run(100);
        float eased = player2.transform.position.x;
        Assert.InRange(eased, 4.7f, 5);

        Run(10, KeyCode.Z);
        // Holding Z for ten frames moves the second player 2 units back from where it rested;
        // after release it closes in again.
        Assert.Equal(eased - 2, player2.transform.position.x, 3);
        Run(20);
        Assert.InRange(player2.transform.position.x, 4, 5);
    }
}
