// Stand-in for the Unity engine: vectors, rotations, projection matrices and colours, as Unity documents them.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        /// <summary>
        /// Internal here, so game scripts cannot call Vector3.Dot or Cross, which Unity makes
        /// public.
        /// </summary>
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float lengthA = a.magnitude, lengthB = b.magnitude;
            if (lengthA < 1e-5f || lengthB < 1e-5f) return Lerp(a, b, t);
            Vector3 directionA = a.normalized, directionB = b.normalized;
            double angle = Math.Acos(Math.Clamp(Dot(directionA, directionB), -1, 1));
            float length = lengthA + (lengthB - lengthA) * t;
            if (angle < 1e-4) return directionA * length;
            double sine = Math.Sin(angle);
            Vector3 direction = directionA * (float)(Math.Sin((1 - t) * angle) / sine) + directionB * (float)(Math.Sin(t * angle) / sine);
            return direction * length;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Internal here, unlike Unity's public Quaternion.AngleAxis, so game scripts cannot call
        /// it.
        /// </summary>
        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            double half = angle * Math.PI / 360;
            float sine = (float)Math.Sin(half);
            return new Quaternion(n.x * sine, n.y * sine, n.z * sine, (float)Math.Cos(half));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            float yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Asin(Math.Clamp(f.y, -1, 1)) * 180 / Math.PI);
            return AngleAxis(yaw, Vector3.up) * AngleAxis(pitch, new Vector3(1, 0, 0));
        }

        static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        static Quaternion Blend(Quaternion a, Quaternion b, float weightA, float weightB) =>
            new Quaternion(a.x * weightA + b.x * weightB, a.y * weightA + b.y * weightB, a.z * weightA + b.z * weightB, a.w * weightA + b.w * weightB);

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            Quaternion q = Blend(a, b, 1 - t, Dot(a, b) < 0 ? -t : t);
            return Blend(q, q, 1 / (float)Math.Sqrt(Dot(q, q)), 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = Dot(a, b);
            double angle = Math.Acos(Math.Min(Math.Abs(dot), 1));
            if (angle < 1e-3) return Lerp(a, b, t);
            t = Mathf.Clamp01(t);
            double sine = Math.Sin(angle);
            return Blend(a, b, (float)(Math.Sin((1 - t) * angle) / sine), (float)((dot < 0 ? -1 : 1) * Math.Sin(t * angle) / sine));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Matrix4x4
    {
        [InlineArray(16)]
        struct Elements
        {
            float first;
        }

        Elements elements;

        public float this[int index]
        {
            get => elements[index];
            set => elements[index] = value;
        }

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            Matrix4x4 m = new Matrix4x4();
            m[0] = 2 / (right - left);
            m[5] = 2 / (top - bottom);
            m[10] = -2 / (zFar - zNear);
            m[12] = -(right + left) / (right - left);
            m[13] = -(top + bottom) / (top - bottom);
            m[14] = -(zFar + zNear) / (zFar - zNear);
            m[15] = 1;
            return m;
        }

        public static Matrix4x4 Perspective(float fov, float aspect, float zNear, float zFar)
        {
            float cotangent = 1 / (float)Math.Tan(fov * Math.PI / 360);
            Matrix4x4 m = new Matrix4x4();
            m[0] = cotangent / aspect;
            m[5] = cotangent;
            m[10] = (zFar + zNear) / (zNear - zFar);
            m[11] = -1;
            m[14] = 2 * zFar * zNear / (zNear - zFar);
            return m;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        /// <summary>
        /// Internal here, while Unity's Mathf.Clamp01 is public.
        /// </summary>
        internal static float Clamp01(float t) => Math.Clamp(t, 0, 1);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>
        /// The result is not clamped to the range 0 to length, unlike Unity, which clamps it so
        /// that rounding cannot step outside.
        /// </summary>
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;

        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // smoothTime is not raised to a small minimum as Unity does, so 0 gives an infinite
            // omega and can return NaN. No maximum speed is applied, which matches Unity's
            // overload without one.
            float deltaTime = Time.deltaTime, omega = 2 / smoothTime, x = omega * deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target, temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * decay;
            float output = target + (change + temp) * decay;
            if (target - current > 0 == output > target)
            {
                currentVelocity = 0;
                return target;
            }
            return output;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }
}
