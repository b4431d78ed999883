// A stand-in for the Unity engine: its value types and maths, with only what the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>A rotation kept as its Euler angles in degrees.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// Unlike Unity's Quaternion, which holds four components x, y, z and w, this stub keeps
        /// only the Euler angles, so it can turn a vector but cannot combine rotations.
        /// </summary>
        private Vector3 angles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angles = new Vector3(x, y, z) };
        }

        /// <summary>Turns the vector about z, then x, then y, as Unity does.</summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            Turn(ref v.x, ref v.y, rotation.angles.z);
            Turn(ref v.y, ref v.z, rotation.angles.x);
            Turn(ref v.z, ref v.x, rotation.angles.y);
            return v;
        }

        private static void Turn(ref float a, ref float b, float degrees)
        {
            double radians = degrees / Mathf.Rad2Deg;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            (a, b) = (a * cos - b * sin, a * sin + b * cos);
        }
    }

    public static class Mathf
    {
        internal const float Rad2Deg = 57.29578f;

        public static float Abs(float f) => Math.Abs(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        /// <summary>Like Lerp, but the shorter way round 360 degrees.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360f);
            if (delta > 180f)
            {
                delta -= 360f;
            }
            return a + delta * Math.Clamp(t, 0f, 1f);
        }

        /// <summary>
        /// This is internal here, while Unity's Mathf.Repeat is public and also clamps its result
        /// to the range 0 to length.
        /// </summary>
        internal static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
    }

    public struct Rect
    {
        public float x;

        public float y;

        public float width;

        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r;

        public float g;

        public float b;

        public float a;

        public static Color red => new Color { r = 1f, a = 1f };
    }
}
