// Stand-in for the Unity engine's value types (UnityEngine): vectors, rotations, colours,
// rectangles, Mathf and Random, with the members that the scripts, the kit and the host use.
// Rotations follow the engine: y up, z forward, Euler angles applied z, then x, then y.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var to = target - current;
            var d = to.magnitude;
            return d <= maxDistanceDelta || d == 0 ? target : current + to / d * maxDistanceDelta;
        }

        /// <summary>
        /// Trailing zeros are dropped, so up prints as (0, 1, 0); Unity writes a fixed number of
        /// decimals for each component.
        /// </summary>
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", Round(x), Round(y), Round(z));

        // Rounds first, so that a tiny negative value does not show as "-0".
        internal static double Round(float f)
        {
            var r = Math.Round(f, 3);
            return r == 0 ? 0 : r;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        const float Deg = (float)(Math.PI / 180);

        static N.Quaternion In(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        static Quaternion Out(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        public static Quaternion operator *(Quaternion a, Quaternion b) => Out(In(a) * In(b));

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), In(q));
            return new Vector3(r.X, r.Y, r.Z);
        }

        public static Quaternion Euler(float x, float y, float z) =>
            Out(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

        public static Quaternion Inverse(Quaternion q) => Out(N.Quaternion.Inverse(In(q)));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            Out(N.Quaternion.Slerp(In(a), In(b), Math.Clamp(t, 0f, 1f)));

        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero vector gives the identity silently here; Unity also logs that the look
            // rotation viewing vector is zero.
            if (forward.magnitude < 1e-5f) return identity;
            var flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler((float)Math.Atan2(-forward.y, flat) / Deg, (float)Math.Atan2(forward.x, forward.z) / Deg, 0);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
                return new Vector3(
                    Wrap(Math.Asin(Math.Clamp(-f.y, -1f, 1f))),
                    Wrap(Math.Atan2(f.x, f.z)),
                    Wrap(Math.Atan2(r.y, u.y)));
            }
        }

        static float Wrap(double radians)
        {
            var d = (float)(radians / Deg) % 360f;
            return d < 0 ? d + 360f : d;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        /// <summary>
        /// Gives rgb(r, g, b) with trailing zeros dropped and no alpha; Unity's Color prints RGBA
        /// with all four components at fixed decimals.
        /// </summary>
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "rgb({0:0.##}, {1:0.##}, {2:0.##})", r, g, b);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
    }
}
