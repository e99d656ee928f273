// Stands in for the Unity engine (UnityEngine): vectors, rotations, colours, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float p_x, float p_y) { x = p_x; y = p_y; }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float p_x, float p_y, float p_z) { x = p_x; y = p_y; z = p_z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public Vector3 normalized { get { float l_m = magnitude; return l_m > 1e-5f ? this / l_m : zero; } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
        public static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float p_x, float p_y, float p_z, float p_w) { x = p_x; y = p_y; z = p_z; w = p_w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion Axis(float p_degrees, int p_axis)
        {
            double l_half = p_degrees * Math.PI / 360;
            float l_s = (float)Math.Sin(l_half), l_c = (float)Math.Cos(l_half);
            return new Quaternion(p_axis == 0 ? l_s : 0, p_axis == 1 ? l_s : 0, p_axis == 2 ? l_s : 0, l_c);
        }

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float p_x, float p_y, float p_z) { return Axis(p_y, 1) * Axis(p_x, 0) * Axis(p_z, 2); }
        public static Quaternion Euler(Vector3 p_euler) { return Euler(p_euler.x, p_euler.y, p_euler.z); }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public Vector3 eulerAngles
        {
            get
            {
                // rotation matrix terms for Ry * Rx * Rz
                float l_sx = 2 * (w * x - y * z);
                double l_ex = Math.Asin(Math.Max(-1, Math.Min(1, l_sx)));
                double l_ey, l_ez;
                if (Math.Abs(l_sx) < 0.9999f)
                {
                    l_ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    l_ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    l_ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    l_ez = 0;
                }
                return new Vector3(Wrap(l_ex), Wrap(l_ey), Wrap(l_ez));
            }
            set { this = Euler(value); }
        }

        static float Wrap(double p_radians)
        {
            float l_d = (float)(p_radians * 180 / Math.PI) % 360;
            return l_d < 0 ? l_d + 360 : l_d;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                                  a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 l_u = new Vector3(q.x, q.y, q.z);
            Vector3 l_t = Vector3.Cross(l_u, v) * 2;
            return v + l_t * q.w + Vector3.Cross(l_u, l_t);
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float p_r, float p_g, float p_b, float p_a) { r = p_r; g = p_g; b = p_b; a = p_a; }
        public Color(float p_r, float p_g, float p_b) : this(p_r, p_g, p_b, 1) { }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Rad2Deg = 180f / PI;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Exp(float f) { return (float)Math.Exp(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static System.Random s_random = new System.Random();
        /// <summary>
        /// A seed reproduces System.Random's sequence, not Unity's, so a seeded run gives the same
        /// numbers each time here but not the numbers Unity would give for that seed.
        /// </summary>
        public static void InitState(int p_seed) { s_random = new System.Random(p_seed); }
        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float p_min, float p_max) { return p_min + value * (p_max - p_min); }
        /// <summary>An int from min included to max excluded (min when they are equal).</summary>
        public static int Range(int p_min, int p_max) { return p_max <= p_min ? p_min : s_random.Next(p_min, p_max); }
        /// <summary>A float from 0 to 1, both included.</summary>
        public static float value { get { return (float)(s_random.Next() / (double)(int.MaxValue - 1)); } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 p_origin, Vector3 p_direction) { origin = p_origin; direction = p_direction.normalized; }
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 p_center, Vector3 p_size) { center = p_center; extents = p_size * 0.5f; }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds o) { return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z; }
    }
}
