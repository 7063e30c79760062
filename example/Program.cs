// Does Unity's part for the game's scripts: builds the 2D scene as a Unity scene holds it, on the engine
// stand-in, then plays it from standard input. Each line names the keys held, optionally ending in a number of
// frames (1 when absent); each frame is 1/30 s. After each line it prints what the scene shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Everything is built before any input is read. Each AddComponent runs while its object is in
    /// the scene, so it gets Awake and OnEnable at once, while its fields still hold their
    /// defaults. The values assigned after it are first seen by Start, which Engine.Frame sends on
    /// the first frame.
    /// </summary>
    static void Main()
    {
        // Being created first, the two managers come first in the scene list. In each frame their
        // Start and Update calls therefore run before those of the players and the camera.
        new GameObject("InputManager").AddComponent<InputManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
        GameObject player = new GameObject("Player") { tag = "Player" };
        GameObject player2 = new GameObject("Player2") { tag = "Player2" };
        player2.transform.position = new Vector3(-1.5f, 0, 0);

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMatrixBlender>();
        camera.AddComponent<PerspectiveSwitcher>();
        SmoothFollow2DC follow = camera.AddComponent<SmoothFollow2DC>();
        follow.target = player;
        follow.smoothTime = 0.3f;
        camera.AddComponent<TestScript>().key = KeyCode.P;

        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterControl>();
        player.AddComponent<ScaleCustom>();
        ScalePressed shrink = player.AddComponent<ScalePressed>();
        shrink.key = KeyCode.Q;
        shrink.scaleMultiplier = 0.7f;
        ScalePressed enlarge = player.AddComponent<ScalePressed>();
        enlarge.key = KeyCode.E;
        enlarge.scaleMultiplier = 1.4f;
        MultiplyPressed multiply = player.AddComponent<MultiplyPressed>();
        multiply.key = KeyCode.M;
        multiply.prefab = Template<SubFollowScript>("Follower");
        multiply.prefab2 = Template<SubFollowScript2>("Follower2");
        multiply.player2 = player2;
        DivideHeld divide = player.AddComponent<DivideHeld>();
        DivideRel rejoin = player.AddComponent<DivideRel>();
        divide.key = rejoin.key = KeyCode.Z;
        divide.player1 = rejoin.player1 = player;
        divide.player2 = rejoin.player2 = player2;
        player.AddComponent<Rigidbody>();
        player.AddComponent<TimeReverse>();
        player.AddComponent<Revert>().key = KeyCode.R;

        player2.AddComponent<CharacterController>();
        player2.AddComponent<Player2Movement>().player = player;

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A trailing integer is the frame count. "D Space 10" holds D and Space for 10 frames,
            // a lone "5" holds nothing for 5 frames, and an empty line runs one frame with no
            // keys.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            // A count of 0 or below runs no frame, but the state is still printed.
            if (words.Length > 0 && int.TryParse(words[^1], out int count))
            {
                frames = count;
                words = words[..^1];
            }
            // Names must match KeyCode members exactly, including case, so "space" skips the whole
            // line without running a frame.
            string unknown = words.FirstOrDefault(word => !Enum.GetNames<KeyCode>().Contains(word));
            if (unknown != null)
            {
                Console.WriteLine("not a key: " + unknown + " (line skipped)");
                continue;
            }
            KeyCode[] held = words.Select(Enum.Parse<KeyCode>).ToArray();
            // The same keys are held for every frame of the line. Input.GetKeyDown is therefore
            // true only in the first of them, and only for keys that were not held at the end of
            // the previous line.
            for (int i = 0; i < frames; i++) Engine.Frame(1 / 30f, held);

            GameObject follower = SubFollowScript.lastSub;
            Camera view = Camera.main;
            // InvariantCulture keeps a dot as the decimal mark. The follower column is printed
            // only while the static lastSub is not null.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "t={0:F2} player={1} scale={2} player2.x={3:F2}{4} ortho={5:F2} projection[15]={6:F2}",
                Time.time, player.transform.position, player.transform.localScale, player2.transform.position.x,
                follower == null ? "" : string.Format(CultureInfo.InvariantCulture, " follower.x={0:F2}", follower.transform.position.x),
                view.orthographicSize, view.projectionMatrix[15]));
        }
    }

    /// <summary>A prefab: an inactive object that MultiplyPressed copies.</summary>
    static GameObject Template<T>(string name) where T : Component, new()
    {
        GameObject template = new GameObject(name);
        // Deactivating first takes the template out of the scene list. Engine.Wake then skips the
        // components added below, and Frame never sends them Start or Update.
        template.SetActive(false);
        template.AddComponent<CharacterController>();
        template.AddComponent<T>();
        return template;
    }
}
