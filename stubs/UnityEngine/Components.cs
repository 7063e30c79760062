// Stand-in for the Unity engine: the built-in components and assets that the scripts use. No rendering and no
// physics run here: the ground is the plane y = 0, and the host sends the trigger contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= 0;
            if (isGrounded) position.y = 0;
            transform.position = position;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;

        public void WakeUp() { }
    }

    public class PolygonCollider2D : Component
    {
        public Vector2[] points;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Stays all zero until a script sets it, unlike Unity, which derives it from the camera's
        /// settings until then.
        /// </summary>
        public Matrix4x4 projectionMatrix { get; set; }
        public float orthographicSize { get; set; } = 5;

        public static Camera main => Engine.scene.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;

        public void RecalculateBounds() { }
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class ScriptableObject : Object { }

    public enum HideFlags { None, HideInHierarchy }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped and AddComponent never reads this attribute, unlike Unity, which
        /// adds the required component too.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public sealed class HideInInspector : Attribute { }

    /// <summary>The editor's drawing is not rebuilt: each call writes what it would draw.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("DrawLine " + from + " " + to + " " + color); }

        public static void DrawWireCube(Vector3 center, Vector3 size) { Debug.Log("DrawWireCube " + center + " " + size + " " + color); }
    }
}
