// A stand-in for the Axiom 3D engine's math types: only the members this project calls.
// Angles are in degrees.
using System;

namespace Axiom.Math
{
    public struct Vector3
    {
        public float x, y, z;

        public static readonly Vector3 Zero = new Vector3(0, 0, 0);
        public static readonly Vector3 UnitX = new Vector3(1, 0, 0);
        public static readonly Vector3 UnitY = new Vector3(0, 1, 0);
        public static readonly Vector3 UnitZ = new Vector3(0, 0, 1);
        public static readonly Vector3 UnitScale = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float Length { get { return (float)System.Math.Sqrt(Dot(this)); } }

        public float Dot(Vector3 v) { return x * v.x + y * v.y + z * v.z; }

        public Vector3 Cross(Vector3 v) { return new Vector3(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }

        /// <summary>
        /// Axiom's Normalize returns the length the vector had before normalizing; this stub
        /// returns nothing.
        /// </summary>
        public void Normalize()
        {
            float length = Length;
            if (length > 0)
            {
                this /= length;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Vector3 && this == (Vector3)obj; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public float w, x, y, z;

        public static readonly Quaternion Identity = new Quaternion(1, 0, 0, 0);

        public Quaternion(float w, float x, float y, float z)
        {
            this.w = w;
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Axiom takes this angle in radians; this stub takes degrees and halves them into radians,
        /// so 90 gives half = π/4 and w = cos 45° ≈ 0.707.
        /// </summary>
        public static Quaternion FromAngleAxis(float degrees, Vector3 axis)
        {
            axis.Normalize();
            double half = degrees * System.Math.PI / 360;
            float s = (float)System.Math.Sin(half);
            return new Quaternion((float)System.Math.Cos(half), axis.x * s, axis.y * s, axis.z * s);
        }

        /// <summary>The rotation of an orthonormal frame whose local axes lie along the given world axes.</summary>
        public static Quaternion FromAxes(Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
        {
            float trace = xAxis.x + yAxis.y + zAxis.z;
            if (trace > 0)
            {
                float s = (float)System.Math.Sqrt(trace + 1) * 2;
                return new Quaternion(s / 4, (yAxis.z - zAxis.y) / s, (zAxis.x - xAxis.z) / s, (xAxis.y - yAxis.x) / s);
            }
            if (xAxis.x > yAxis.y && xAxis.x > zAxis.z)
            {
                float s = (float)System.Math.Sqrt(1 + xAxis.x - yAxis.y - zAxis.z) * 2;
                return new Quaternion((yAxis.z - zAxis.y) / s, s / 4, (yAxis.x + xAxis.y) / s, (zAxis.x + xAxis.z) / s);
            }
            if (yAxis.y > zAxis.z)
            {
                float s = (float)System.Math.Sqrt(1 + yAxis.y - xAxis.x - zAxis.z) * 2;
                return new Quaternion((zAxis.x - xAxis.z) / s, (yAxis.x + xAxis.y) / s, s / 4, (zAxis.y + yAxis.z) / s);
            }
            float t = (float)System.Math.Sqrt(1 + zAxis.z - xAxis.x - yAxis.y) * 2;
            return new Quaternion((xAxis.y - yAxis.x) / t, (zAxis.x + xAxis.z) / t, (zAxis.y + yAxis.z) / t, t / 4);
        }

        /// <summary>
        /// Axiom's Inverse divides by the norm; this stub returns only the conjugate, which is the
        /// true inverse just for unit quaternions such as those Normalized gives.
        /// </summary>
        public Quaternion Inverse() { return new Quaternion(w, -x, -y, -z); }

        /// <summary>This rotation at unit length, so that rounding errors do not build up.</summary>
        public Quaternion Normalized()
        {
            float length = (float)System.Math.Sqrt(w * w + x * x + y * y + z * z);
            return new Quaternion(w / length, x / length, y / length, z / length);
        }

        /// <summary>The rotation about the X axis.</summary>
        public float PitchInDegrees
        {
            get { return (float)(System.Math.Atan2(2 * (y * z + w * x), w * w - x * x - y * y + z * z) * 180 / System.Math.PI); }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = u.Cross(v) * 2;
            return v + t * q.w + u.Cross(t);
        }
    }

    /// <summary>A 4x4 matrix in rows, applied to column vectors.</summary>
    public struct Matrix4
    {
        public float[,] m;

        public Matrix4(float[,] m)
        {
            this.m = m;
        }

        public static Matrix4 operator *(Matrix4 a, Matrix4 b)
        {
            float[,] r = new float[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a.m[i, k] * b.m[k, j];
            return new Matrix4(r);
        }

        /// <summary>Transforms a point, dividing by w.</summary>
        public static Vector3 operator *(Matrix4 a, Vector3 v)
        {
            float[] r = new float[4];
            for (int i = 0; i < 4; i++)
                r[i] = a.m[i, 0] * v.x + a.m[i, 1] * v.y + a.m[i, 2] * v.z + a.m[i, 3];
            return new Vector3(r[0] / r[3], r[1] / r[3], r[2] / r[3]);
        }
    }

    public struct Sphere
    {
        public Vector3 Center;
        public float Radius;

        public Sphere(Vector3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }
    }

    public struct IntersectResult
    {
        public float Distance;
    }

    public struct Ray
    {
        public Vector3 Origin;
        public Vector3 Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            Origin = origin;
            Direction = direction;
        }

        /// <summary>The nearest crossing of the sphere ahead of the origin, in lengths of Direction.</summary>
        public IntersectResult Intersects(Sphere sphere)
        {
            Vector3 offset = Origin - sphere.Center;
            float a = Direction.Dot(Direction);
            float b = 2 * offset.Dot(Direction);
            float c = offset.Dot(offset) - sphere.Radius * sphere.Radius;
            float discriminant = b * b - 4 * a * c;
            if (discriminant < 0)
            {
                return new IntersectResult();
            }
            float root = (float)System.Math.Sqrt(discriminant);
            float t = (-b - root) / (2 * a);
            if (t < 0)
            {
                t = (-b + root) / (2 * a);
            }
            return new IntersectResult { Distance = System.Math.Max(t, 0) };
        }
    }
}
