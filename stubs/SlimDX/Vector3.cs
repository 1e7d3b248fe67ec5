// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;
using System.Globalization;
using SlimDX.Direct3D9;

namespace SlimDX
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Subtract(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static float Dot(Vector3 left, Vector3 right)
        {
            return left.X * right.X + left.Y * right.Y + left.Z * right.Z;
        }

        public static Vector3 Cross(Vector3 left, Vector3 right)
        {
            return new Vector3(left.Y * right.Z - left.Z * right.Y, left.Z * right.X - left.X * right.Z, left.X * right.Y - left.Y * right.X);
        }

        public static Vector3 Normalize(Vector3 vector)
        {
            float length = (float)Math.Sqrt(Dot(vector, vector));
            return length == 0f ? vector : (1f / length) * vector;
        }

        // The point as a row vector (x, y, z, 1) times the matrix; w is not divided out.
        public static Vector4 Transform(Vector3 vector, Matrix transform)
        {
            return new Vector4(
                vector.X * transform.M11 + vector.Y * transform.M21 + vector.Z * transform.M31 + transform.M41,
                vector.X * transform.M12 + vector.Y * transform.M22 + vector.Z * transform.M32 + transform.M42,
                vector.X * transform.M13 + vector.Y * transform.M23 + vector.Z * transform.M33 + transform.M43,
                vector.X * transform.M14 + vector.Y * transform.M24 + vector.Z * transform.M34 + transform.M44);
        }

        // Object space to screen space: v * world * view * projection, divided by w, then mapped
        // onto the viewport (y grows downwards, z runs from 0 to 1).
        public static Vector3 Project(Vector3 vector, Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            Vector3 v = TransformCoordinate(vector, world * view * projection);
            // Unlike SlimDX, which adds the viewport's X and Y offsets and maps z into MinZ to
            // MaxZ, this stub ignores those viewport fields.
            return new Vector3((1f + v.X) * 0.5f * viewport.Width, (1f - v.Y) * 0.5f * viewport.Height, v.Z);
        }

        // The inverse of Project: screen space back to object space.
        public static Vector3 Unproject(Vector3 vector, Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            // The viewport's X, Y, MinZ and MaxZ are ignored here too, unlike SlimDX.
            Vector3 v = new Vector3(vector.X / viewport.Width * 2f - 1f, 1f - vector.Y / viewport.Height * 2f, vector.Z);
            return TransformCoordinate(v, Matrix.Invert(world * view * projection));
        }

        private static Vector3 TransformCoordinate(Vector3 vector, Matrix transform)
        {
            Vector4 v = Transform(vector, transform);
            return new Vector3(v.X / v.W, v.Y / v.W, v.Z / v.W);
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3 operator -(Vector3 left, Vector3 right)
        {
            return Subtract(left, right);
        }

        public static Vector3 operator *(float scale, Vector3 vector)
        {
            return new Vector3(scale * vector.X, scale * vector.Y, scale * vector.Z);
        }

        public static Vector3 operator *(Vector3 vector, float scale)
        {
            return scale * vector;
        }

        public static bool operator ==(Vector3 left, Vector3 right)
        {
            return left.X == right.X && left.Y == right.Y && left.Z == right.Z;
        }

        public static bool operator !=(Vector3 left, Vector3 right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3 && this == (Vector3)obj;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 1) ^ (Z.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "X:{0} Y:{1} Z:{2}", X, Y, Z);
        }
    }
}
