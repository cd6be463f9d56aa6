using Microsoft.Xna.Framework;

namespace ODE
{
    /// <summary>
    /// Converts between ODE's dVector3 and dMatrix3 and XNA's Vector3 and Matrix.
    /// </summary>
    /// <remarks>
    /// A dMatrix3 is 3 rows of 4 floats acting on column vectors, while XNA multiplies
    /// row vectors: the matrices are transposed, so that Vector3.Transform(v, m) is ODE's R·v.
    /// </remarks>
    internal static class Conversion
    {
        public static unsafe Vector3 ConvertVector(float* v)
        {
            return new Vector3(v[0], v[1], v[2]);
        }

        public static unsafe void ConvertVector(ref Vector3 vector, float* v)
        {
            v[0] = vector.X;
            v[1] = vector.Y;
            v[2] = vector.Z;
        }

        public static unsafe Matrix ConvertMatrix(float* m)
        {
            return new Matrix(
                m[0], m[4], m[8], 0f,
                m[1], m[5], m[9], 0f,
                m[2], m[6], m[10], 0f,
                0f, 0f, 0f, 1f);
        }

        public static unsafe void ConvertMatrix(ref Matrix matrix, float* m)
        {
            m[0] = matrix.M11; m[1] = matrix.M21; m[2] = matrix.M31;
            m[4] = matrix.M12; m[5] = matrix.M22; m[6] = matrix.M32;
            m[8] = matrix.M13; m[9] = matrix.M23; m[10] = matrix.M33;
        }
    }
}
