/*
 * Stand-in for the Unity engine, not the engine itself: the value types that the scripts use.
 * Vectors print as "(x, y)" with invariant numbers, for the host's show command.
 */
using System.Globalization;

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

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        /// <summary>
        /// Trailing zeros drop here, while Unity prints a fixed number of decimals.
        /// </summary>
        public override string ToString() => "(" + Number(x) + ", " + Number(y) + ")";

        internal static string Number(float value) => value.ToString("0.####", CultureInfo.InvariantCulture);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => "(" + Vector2.Number(x) + ", " + Vector2.Number(y) + ", " + Vector2.Number(z) + ")";
    }

    public struct Quaternion
    {
        /// <summary>
        /// This stub's identity has no components, while Unity's has w set to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        /// <summary>
        /// Direction is kept as given, while Unity normalizes it.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Numbered from 0 here, unlike Unity's key codes.
        /// </summary>
        Escape,
        Mouse0
    }

    public enum ForceMode2D
    {
        Impulse
    }
}
