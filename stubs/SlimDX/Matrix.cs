// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX
{
    // A 4x4 matrix for row vectors (v * M), as Direct3D uses them; row 4 holds the translation.
    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get
            {
                Matrix result = new Matrix();
                result.M11 = result.M22 = result.M33 = result.M44 = 1f;
                return result;
            }
        }

        public static Matrix Scaling(float x, float y, float z)
        {
            Matrix result = Identity;
            result.M11 = x;
            result.M22 = y;
            result.M33 = z;
            return result;
        }

        // Turns about the Y axis; a positive angle turns +Z towards +X.
        public static Matrix RotationY(float angle)
        {
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Matrix result = Identity;
            result.M11 = cos;
            result.M13 = -sin;
            result.M31 = sin;
            result.M33 = cos;
            return result;
        }

        // Turns about the X axis; a positive angle turns +Y towards +Z.
        public static Matrix RotationX(float angle)
        {
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Matrix result = Identity;
            result.M22 = cos;
            result.M23 = sin;
            result.M32 = -sin;
            result.M33 = cos;
            return result;
        }

        // Turns about the Z axis; a positive angle turns +X towards +Y.
        public static Matrix RotationZ(float angle)
        {
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Matrix result = Identity;
            result.M11 = cos;
            result.M12 = sin;
            result.M21 = -sin;
            result.M22 = cos;
            return result;
        }

        // Roll first, then pitch, then yaw, as Direct3D does.
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            return RotationZ(roll) * RotationX(pitch) * RotationY(yaw);
        }

        public static Matrix Translation(float x, float y, float z)
        {
            Matrix result = Identity;
            result.M41 = x;
            result.M42 = y;
            result.M43 = z;
            return result;
        }

        // A left-handed view: the eye looks along +Z of view space.
        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 zAxis = Vector3.Normalize(target - eye);
            Vector3 xAxis = Vector3.Normalize(Vector3.Cross(up, zAxis));
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            Matrix result = Identity;
            result.M11 = xAxis.X; result.M12 = yAxis.X; result.M13 = zAxis.X;
            result.M21 = xAxis.Y; result.M22 = yAxis.Y; result.M23 = zAxis.Y;
            result.M31 = xAxis.Z; result.M32 = yAxis.Z; result.M33 = zAxis.Z;
            result.M41 = -Vector3.Dot(xAxis, eye);
            result.M42 = -Vector3.Dot(yAxis, eye);
            result.M43 = -Vector3.Dot(zAxis, eye);
            return result;
        }

        // A left-handed perspective that maps the depth from znear to zfar onto 0..1.
        public static Matrix PerspectiveFovLH(float fov, float aspect, float znear, float zfar)
        {
            float yScale = (float)(1.0 / Math.Tan(fov / 2.0));
            Matrix result = new Matrix();
            result.M11 = yScale / aspect;
            result.M22 = yScale;
            result.M33 = zfar / (zfar - znear);
            result.M34 = 1f;
            result.M43 = -znear * zfar / (zfar - znear);
            return result;
        }

        public static Matrix Multiply(Matrix left, Matrix right)
        {
            // Sums the products in double and rounds to float only once at the end, so a result
            // can differ in the last bits from SlimDX, which multiplies in float.
            double[,] a = ToArray(left);
            double[,] b = ToArray(right);
            double[,] c = new double[4, 4];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    for (int k = 0; k < 4; k++)
                        c[row, column] += a[row, k] * b[k, column];
            return FromArray(c);
        }

        // Gauss-Jordan elimination with partial pivoting.
        public static Matrix Invert(Matrix matrix)
        {
            double[,] a = ToArray(matrix);
            double[,] inverse = ToArray(Identity);
            for (int column = 0; column < 4; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < 4; row++)
                    if (Math.Abs(a[row, column]) > Math.Abs(a[pivot, column]))
                        pivot = row;
                for (int k = 0; k < 4; k++)
                {
                    double t = a[column, k]; a[column, k] = a[pivot, k]; a[pivot, k] = t;
                    t = inverse[column, k]; inverse[column, k] = inverse[pivot, k]; inverse[pivot, k] = t;
                }
                double scale = 1.0 / a[column, column];
                for (int k = 0; k < 4; k++)
                {
                    a[column, k] *= scale;
                    inverse[column, k] *= scale;
                }
                for (int row = 0; row < 4; row++)
                {
                    if (row == column)
                        continue;
                    double factor = a[row, column];
                    for (int k = 0; k < 4; k++)
                    {
                        a[row, k] -= factor * a[column, k];
                        inverse[row, k] -= factor * inverse[column, k];
                    }
                }
            }
            return FromArray(inverse);
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            return Multiply(left, right);
        }

        private static double[,] ToArray(Matrix m)
        {
            return new double[,]
            {
                { m.M11, m.M12, m.M13, m.M14 },
                { m.M21, m.M22, m.M23, m.M24 },
                { m.M31, m.M32, m.M33, m.M34 },
                { m.M41, m.M42, m.M43, m.M44 }
            };
        }

        private static Matrix FromArray(double[,] a)
        {
            Matrix m = new Matrix();
            m.M11 = (float)a[0, 0]; m.M12 = (float)a[0, 1]; m.M13 = (float)a[0, 2]; m.M14 = (float)a[0, 3];
            m.M21 = (float)a[1, 0]; m.M22 = (float)a[1, 1]; m.M23 = (float)a[1, 2]; m.M24 = (float)a[1, 3];
            m.M31 = (float)a[2, 0]; m.M32 = (float)a[2, 1]; m.M33 = (float)a[2, 2]; m.M34 = (float)a[2, 3];
            m.M41 = (float)a[3, 0]; m.M42 = (float)a[3, 1]; m.M43 = (float)a[3, 2]; m.M44 = (float)a[3, 3];
            return m;
        }
    }
}
