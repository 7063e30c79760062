// Stand-in for the Unity engine: objects, components and their messages, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj) { Engine.destroyed.Add(obj); }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static void DontDestroyOnLoad(Object target) { Engine.kept.Add(target is Component c ? c.gameObject : target); }

        /// <summary>
        /// Casts to GameObject, so a component original throws. Even an inactive original gives an
        /// active copy, with Awake and OnEnable sent at once. Unity accepts components and keeps
        /// the copy inactive.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone shares reference-type fields such as lists with the original,
                // where Unity copies serialized arrays and lists.
                Component clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.Attach(clone);
            }
            foreach (Component c in copy.components) Engine.Wake(c);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public HideFlags hideFlags { get; set; }
        public Transform transform { get; }
        public GameObject gameObject => this;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Wake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Only adds or removes the object from the scene list and sends no OnEnable, OnDisable or
        /// Awake, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            Engine.scene.Remove(this);
            if (value) Engine.scene.Add(this);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T[] GetComponents<T>() where T : Component => gameObject.components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() { Engine.routines.RemoveAll(c => c.owner == this); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // A null value throws here and the old parent keeps this child, unlike Unity,
                // where null detaches the child from its old parent.
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 axis, float angle) { rotation *= Quaternion.AngleAxis(angle, axis); }
    }
}
