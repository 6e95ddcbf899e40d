// Stand-in for Unity's value types (namespace UnityEngine): only the members this project calls.
// Rotations are those of a 2D game: a Quaternion here keeps Euler angles and turns vectors
// about the z axis only.
namespace UnityEngine
{
    /// <summary>
    /// Vectors, colour, random numbers and a Quaternion that keeps Euler angles; unlike Unity's,
    /// the product of two rotations here adds their angles, and turning a vector uses only the z
    /// angle and ignores x and y.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// Unlike Unity, which clamps t to the range 0 to 1, this uses t as given, so t = 2 gives a
        /// + 2(b - a).
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + ((b - a) * t);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", this.x, this.y, this.z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return Euler(rotation.eulerAngles * -1);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return Euler(Vector3.Lerp(a.eulerAngles, b.eulerAngles, t));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return Euler(a.eulerAngles + b.eulerAngles);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double angle = rotation.eulerAngles.z * System.Math.PI / 180;
            float cos = (float)System.Math.Cos(angle);
            float sin = (float)System.Math.Sin(angle);
            return new Vector3((point.x * cos) - (point.y * sin), (point.x * sin) + (point.y * cos), point.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        /// <summary>A float between min and max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + ((float)Generator.NextDouble() * (max - min));
        }

        /// <summary>An int from min included to max excluded.</summary>
        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }
    }
}
