// Stand-in for the Unity engine's math types, with Unity's conventions: left-handed, y up, Euler
// angles applied Z, then X, then Y. The rotation work is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return "(" + Text(x) + ", " + Text(y) + ", " + Text(z) + ")"; }

        // Two decimals at most, and no minus sign on a zero.
        public static string Text(float f) { return (Math.Round(f, 2) + 0.0).ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        N.Quaternion numerics { get { return new N.Quaternion(x, y, z, w); } }
        static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        public static Quaternion Euler(float x, float y, float z)
        {
            // yaw about y, pitch about x, roll about z, applied roll first, then pitch, then yaw.
            return From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        // Turns forward (z) toward the direction, keeping y up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = (float)Math.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
            // A zero vector gives identity without a message; Unity also gives identity but logs
            // that the viewing vector is zero.
            if (length == 0) return identity;
            return Euler((float)Math.Asin(-forward.y / length) * Mathf.Rad2Deg, Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(a.numerics, b.numerics, Math.Clamp(t, 0, 1)));
        }

        public static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.numerics)); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.numerics * b.numerics); }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.numerics);
            return new Vector3(r.X, r.Y, r.Z);
        }

        // Each angle in 0..360, read back from where the rotation sends the axes.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
                float pitch = Mathf.Atan2(-f.y, (float)Math.Sqrt(f.x * f.x + f.z * f.z));
                float yaw, roll = 0;
                if (Math.Abs(f.y) < 0.9999f)
                {
                    yaw = Mathf.Atan2(f.x, f.z);
                    roll = Mathf.Atan2(r.y, u.y);
                }
                else
                    yaw = Mathf.Atan2(-r.z, r.x);
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians)
        {
            return ((float)Math.Round(radians * Mathf.Rad2Deg, 3) % 360 + 360) % 360;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180, Rad2Deg = 180 / PI;

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        // Goes the short way round.
        public static float LerpAngle(float a, float b, float t)
        {
            // At a difference of exactly 180 degrees this turns the negative way: a = 0, b = 180,
            // t = 1 gives -180, where Unity's LerpAngle gives 180.
            float delta = ((b - a) % 360 + 540) % 360 - 180;
            return a + delta * Clamp01(t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        /// <summary>
        /// Prints at most two decimals and drops trailing zeros, so white reads RGBA(1, 1, 1, 1);
        /// Unity prints three fixed decimals, RGBA(1.000, 1.000, 1.000, 1.000).
        /// </summary>
        public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }
}
