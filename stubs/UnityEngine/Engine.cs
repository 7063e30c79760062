// Stand-in for the Unity engine: the frame loop that Unity runs (Engine is the stand-in's own, not Unity API),
// time, keyboard input, the console, random numbers, the screen and levels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<Object> kept = new HashSet<Object>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        public static void Frame(float deltaTime, params KeyCode[] held)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.Hold(held);
            List<MonoBehaviour> behaviours = scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.started)) Send(behaviour, "Update");
            foreach (Coroutine coroutine in routines.ToList().Where(c => routines.Contains(c) && c.frame < frame && Time.time >= c.until)) Step(coroutine);
            List<Object> destroying = destroyed.ToList();
            destroyed.Clear();
            foreach (Object obj in destroying) Remove(obj);
        }

        public static void Reset()
        {
            scene.Clear();
            kept.Clear();
            destroyed.Clear();
            routines.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.Hold();
            Input.Hold(); // no key held now or in the last frame
            Application.loadedLevel = 0;
        }

        internal static void Wake(Component component)
        {
            if (!scene.Contains(component.gameObject)) return;
            Send(component, "Awake");
            Send(component, "OnEnable");
        }

        internal static void Send(Component target, string message, object value = null)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message);
                if (method == null) continue;
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                return;
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            routines.Remove(coroutine);
            if (!coroutine.routine.MoveNext()) return;
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.until = wait == null ? 0 : Time.time + wait.seconds;
            coroutine.frame = frame;
            routines.Add(coroutine);
        }

        static void Remove(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            foreach (Component component in gameObject != null ? gameObject.components.ToList() : new List<Component> { (Component)obj })
            {
                if (!component.gameObject.components.Contains(component)) continue;
                if (component is MonoBehaviour behaviour)
                {
                    if (behaviour.enabled) Send(behaviour, "OnDisable");
                    Send(behaviour, "OnDestroy");
                    routines.RemoveAll(c => c.owner == behaviour);
                }
                component.gameObject.components.Remove(component);
            }
            scene.Remove(gameObject);
            kept.Remove(gameObject);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

        internal static void Hold(params KeyCode[] keys)
        {
            last = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

        public static bool GetKeyUp(KeyCode key) => last.Contains(key) && !held.Contains(key);

        /// <summary>
        /// Gives exactly -1, 0 or 1 from the keys held this frame, with no smoothing, and treats
        /// every name other than "Horizontal" as the vertical axis. Unity instead eases its default
        /// keyboard axes toward their value and throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode plus, KeyCode plusArrow, KeyCode minus, KeyCode minusArrow) =>
            (GetKey(plus) || GetKey(plusArrow) ? 1 : 0) - (GetKey(minus) || GetKey(minusArrow) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 600;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Loads nothing and changes no state, unlike Unity, which adds the level's objects to the
        /// scene.
        /// </summary>
        public static void LoadLevelAdditive(int index) { }

        /// <summary>
        /// Only records the index and destroys the objects not kept; no objects of the new level
        /// are created, unlike Unity, which builds the loaded level's scene.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            foreach (GameObject obj in Engine.scene.Where(o => !Engine.kept.Contains(o))) Object.Destroy(obj);
        }
    }
}
