/*
 * A stand-in for the Unity engine: vectors, rotations, matrices, colours, rects, Mathf and Random,
 * as plain as the game's scripts allow.
 */
using System;
using System.Globalization;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public float this[int axis] {
            // Any axis other than 0 or 1, even a negative one, reads or writes z here, while Unity
            // throws IndexOutOfRangeException outside 0 to 2.
            get { return axis == 0 ? x : axis == 1 ? y : z; }
            set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public override string ToString() {
            // Prints plain comma-separated numbers, while Unity wraps them in parentheses with a
            // space after each comma.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##}", x, y, z);
        }
    }

    // Plain: a rotation is kept as its Euler angles in degrees.
    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    // Plain: translation and scale only; the scripts build it with Quaternion.identity.
    public struct Matrix4x4 {
        Vector3 translation;
        Vector3 scale;

        public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, Vector3.one); } }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
            Matrix4x4 m = new Matrix4x4();
            m.translation = pos;
            m.scale = s;
            return m;
        }

        // From screen space back into the space GUI rects are given in.
        internal Vector2 Unapply(Vector2 p) {
            return new Vector2((p.x - translation.x) / scale.x, (p.y - translation.y) / scale.y);
        }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }

        /// <summary>
        /// Components are compared exactly, while Unity's Color equality allows a small tolerance,
        /// so nearly equal colours can match there and differ here.
        /// </summary>
        public static bool operator ==(Color c, Color d) { return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a; }
        public static bool operator !=(Color c, Color d) { return !(c == d); }
        public override bool Equals(object other) { return other is Color && this == (Color)other; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }

        /// <summary>
        /// Unity prints RGBA with all four components; here the three named colours print as words
        /// and any other as r,g,b without alpha.
        /// </summary>
        public override string ToString() {
            if (this == white) return "white";
            if (this == green) return "green";
            if (this == red) return "red";
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##}", r, g, b);
        }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector2 point) {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##},{3:0.##}", x, y, width, height);
        }
    }

    public static class Mathf {
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Log10(float f) { return (float)Math.Log10(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public const float Rad2Deg = (float)(180 / Math.PI);
    }

    // Seeded once with a fixed seed, so that a run repeats.
    public static class Random {
        static readonly System.Random source = new System.Random(4);

        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
        // As in Unity, the int form never returns max.
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }
}
