// Stand-in for the Unity engine: the value types and maths the game's scripts use, on System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };

        public static Quaternion LookRotation(Vector3 forward) =>
            Euler(MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * Mathf.Rad2Deg,
                MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.ToNumerics(), rotation.q));

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
                return new Vector3(Wrap(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Wrap(MathF.Atan2(f.x, f.z)), Wrap(MathF.Atan2(r.y, u.y)));
            }
        }

        static float Wrap(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
    }

    public struct Matrix4x4
    {
        internal N.Matrix4x4 m;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4
        {
            m = N.Matrix4x4.CreateScale(s.ToNumerics()) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos.ToNumerics())
        };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);

        public static Color operator *(Color c, float d) => new Color(c.r * d, c.g * d, c.b * d, c.a * d);
        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        // The short way round: the difference is taken into -180..180 first.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }

    public enum WrapMode { Default, Once, Loop, PingPong, Clamp, ClampForever }

    /// <summary>
    /// Only Escape is defined here, whereas Unity's KeyCode lists every key.
    /// </summary>
    public enum KeyCode { Escape }

    /// <summary>
    /// This style carries no settings, unlike Unity's, which holds font, colours and alignment.
    /// </summary>
    public class GUIStyle { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
