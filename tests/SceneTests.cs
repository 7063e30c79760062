/*
 * Tests the remaining scene scripts: 3D walking with a follower and a moving camera, an easing 2D
 * camera, a wrapping parallax layer with a turning moon, a level manager that outlives loads, and
 * mesh slicing. Each test builds only the objects a script needs, runs frames and reads positions,
 * animator flags or components.
 */
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest
{
    [Fact]
    public void CharacterWalksAndTurnsTheFollowerKeepsUpAndTheCameraMoves()
    {
        GameObject hero = Make("hero");
        hero.AddComponent<CharacterController>();
        Animator animator = hero.AddComponent<Animator>();
        hero.AddComponent<CharacterControl3D>();
        GameObject camera = Make("camera");
        camera.AddComponent<cameraLiikkuu>();
        GameObject target = Make("target");
        target.transform.position = new Vector3(6, 0, 0);
        GameObject follower = Make("follower");
        follower.AddComponent<CharacterController>();
        Animator followerAnimator = follower.AddComponent<Animator>();
        FollowTarget3d follow = follower.AddComponent<FollowTarget3d>();
        follow.target = target.transform;
        Run(1);

        Run(10, KeyCode.W);
        // Ten frames of W move the hero 2 units along z, six units per second.
        Assert.Equal(2, hero.transform.position.z, 3);
        Assert.True(animator.GetBool("isMoving"));
        Assert.InRange(follower.transform.position.magnitude, 0.9f, 1);
        Assert.True(followerAnimator.GetBool("isMoving"));
        // Eighteen frames of D turn the hero without walking, so isMoving is false and the next W
        // walks along x.
        Run(18, KeyCode.D);
        Assert.False(animator.GetBool("isMoving"));
        Run(10, KeyCode.W);
        Assert.Equal(2, hero.transform.position.x, 2);
        Assert.Equal(2, hero.transform.position.z, 2);
        Assert.Equal(0.6f, camera.transform.position.x, 3);
        Assert.Equal(20 / 30f, camera.transform.position.z, 3);

        Run(150);
        Vector3 toTarget = target.transform.position - follower.transform.position;
        // The follower stops between 1 and 2 units from the target, facing it within 0.05.
        Assert.InRange(toTarget.magnitude, 1, 2);
        Assert.Equal(1, follow.speed);
        Assert.False(followerAnimator.GetBool("isMoving"));
        Assert.InRange((follower.transform.TransformDirection(Vector3.forward) - toTarget.normalized).magnitude, 0, 0.05f);
    }

    [Fact]
    public void CameraEasesTowardItsTargetKeepingItsDepth()
    {
        GameObject target = Make("target");
        target.transform.position = new Vector3(4, 2, 0);
        GameObject camera = Make("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        SmoothFollow2DC follow = camera.AddComponent<SmoothFollow2DC>();
        follow.target = target;
        follow.smoothTime = 0.3f;

        Run(5);
        // With smoothTime 0.3, five frames leave the camera part way; sixty frames reach the
        // target's x and y while z stays at -10.
        Assert.InRange(camera.transform.position.x, 0.5f, 3.5f);
        Run(60);
        Assert.Equal(4, camera.transform.position.x, 2);
        Assert.Equal(2, camera.transform.position.y, 2);
        Assert.Equal(-10, camera.transform.position.z);
    }

    [Fact]
    public void LayerScrollsWrappedAndTheMoonTurns()
    {
        GameObject layer = Make("layer");
        layer.transform.position = new Vector3(1, 0, 0);
        ParaScroller scroller = layer.AddComponent<ParaScroller>();
        scroller.scrollSpeed = 2;
        scroller.scrollDir = Vector3.forward;
        scroller.tileSizeZ = 3;
        GameObject moon = Make("moon");
        moon.AddComponent<kuuPyoriiTesti>();
        Run(60);

        Assert.Equal(1, layer.transform.position.x);
        // Two seconds at speed 2 cover 4 units along z, which wraps by the tile size 3 to 1; x is
        // left at 1.
        Assert.Equal(1, layer.transform.position.z, 3);
        // For a turn about z, the quaternion's z is the sine of half the angle, so the moon has
        // turned -4.1 degrees in two seconds.
        Assert.Equal(System.Math.Sin(-4.1 / 2 * System.Math.PI / 180), moon.transform.rotation.z, 4);
    }

    [Fact]
    public void ManagerSurvivesTheLevelItLoads()
    {
        GameManager manager = Make("manager").AddComponent<GameManager>();
        GameObject scenery = Make("scenery");
        scenery.AddComponent<Collider>();
        Run(1);
        Assert.Same(manager, GameManager.main);

        // An additive load keeps the scenery. A normal load removes it, sets loadedLevel to 1 and
        // leaves the manager in place.
        manager.SendMessage("LoadLevelAdditive", 1);
        Run(1);
        Assert.NotNull(scenery.GetComponent<Collider>());
        manager.SendMessage("LoadLevel", 1);
        Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(scenery.GetComponent<Collider>());
        Assert.NotNull(manager.gameObject.GetComponent<GameManager>());
    }

    [Fact]
    public void SliceCutsATriangleAndDestroysTheObject()
    {
        GameObject sliced = Make("sliced");
        sliced.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) } };
        SliceMeshTest slice = sliced.AddComponent<SliceMeshTest>();
        Run(1);

        // Ten slices of the triangle end with the slicing component destroyed after a frame.
        for (int i = 0; i < 10; i++) slice.SendMessage("Slice");
        Run(1);
        Assert.Null(sliced.GetComponent<SliceMeshTest>());
    }
}
