// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Matrix4x4, Mathf,
// Color, Random, AnimationCurve), with the members the scripts under src/ call.
// System.Numerics does the rotations.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 up => new Vector2(0f, 1f);
        public static Vector2 down => new Vector2(0f, -1f);
        public static Vector2 right => new Vector2(1f, 0f);

        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        N.Quaternion n => new N.Quaternion(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        // Turns about z, then x, then y, in degrees.
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion Euler(float x, float y, float z)
            => From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(q.n));
        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.n * b.n);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.n);
            return new Vector3(r.X, r.Y, r.Z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(n);
                float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360f) % 360f;
                return new Vector3(Degrees(MathF.Asin(Mathf.Clamp(-m.M32, -1f, 1f))), Degrees(MathF.Atan2(m.M31, m.M33)), Degrees(MathF.Atan2(m.M12, m.M22)));
            }
        }
    }

    public struct Matrix4x4
    {
        N.Matrix4x4 m; // System.Numerics keeps the transpose

        /// <summary>
        /// Read-only here; Unity's indexer also sets an element.
        /// </summary>
        public float this[int row, int column] => m[column, row];

        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            m = N.Matrix4x4.CreateScale(s.x, s.y, s.z) * N.Matrix4x4.CreateFromQuaternion(new N.Quaternion(q.x, q.y, q.z, q.w))
                * N.Matrix4x4.CreateTranslation(pos.x, pos.y, pos.z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Abs(float f) => MathF.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each run draws the same numbers, where Unity seeds itself afresh at
        /// startup; System.Random also gives other numbers than Unity's generator for the same
        /// seed.
        /// </summary>
        static System.Random random = new System.Random(0);

        public static void InitState(int seed) => random = new System.Random(seed);

        // Both ends included.
        public static float value => (float)(random.Next() / (double)(int.MaxValue - 1));
        public static float Range(float min, float max) => min + (max - min) * value;

        // The upper bound excluded.
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public struct Keyframe
    {
        /// <summary>
        /// Holds no tangents or weights, unlike Unity's Keyframe.
        /// </summary>
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between keys, clamped past the ends.
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                // Unity evaluates each segment with its keys' tangents; here neighbouring keys are
                // joined by a straight line, so keys (0, 0) and (2, 4) give 0 + 4 × 1 / 2 = 2 at
                // time 1, where a Unity curve may bend.
                if (time <= b.time) return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
            }
            return keys[keys.Length - 1].value;
        }
    }
}
