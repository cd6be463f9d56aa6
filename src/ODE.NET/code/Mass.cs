/*
 * Wraps a native mass record that each instance allocates with Module1.@new, zeroes, and then
 * fills through the Module1 mass functions. Static factories build a fresh instance and set it
 * from a shape and density, a shape and total mass, explicit parameters, or a body's current mass.
 * Body.Mass's setter hands the pointer from ID to dBodySetMass, and its getter comes back through
 * FromBody, so a Mass read from a body lives in its own allocation and changing it does not alter
 * the body until it is assigned back.
 */
using Microsoft.Xna.Framework;

namespace ODE
{
    /// <summary>
    /// Summary description for Mass.
    /// </summary>
    public class Mass
    {
        private unsafe dMass* mass;

        public unsafe Mass()
        {
            mass = (dMass*) Module1.@new((nuint)sizeof(dMass));
            // Zeroing first means an instance that no factory fills has mass 0 and zero inertia
            // rather than leftover memory contents.
            Module1.dMassSetZero(mass);
        }

        public static unsafe Mass FromBody(Body body)
        {
            Mass mass = new Mass();
            // dBodyGetMass writes the body's current mass into this instance's own record, not
            // into memory shared with the body.
            Module1.dBodyGetMass(body.ID(), mass.mass);
            return mass;
        }

        public static unsafe Mass Sphere(float density, float radius)
        {
            Mass mass = new Mass();
            Module1.dMassSetSphere(mass.mass, density, radius);
            return mass;
        }

        public static unsafe Mass SphereTotal(float mass, float radius)
        {
            Mass result = new Mass();
            // The sphere is built at unit density and then rescaled by dMassAdjust to the
            // requested total; for radius 1 the unit-density mass is about 4.19, so a total of 2
            // scales mass and inertia by about 0.48.
            Module1.dMassSetSphere(result.mass, 1f, radius);
            Module1.dMassAdjust(result.mass, mass);
            return result;
        }

        public static unsafe Mass CappedCylinder(float density, int direction, float a, float b)
        {
            Mass mass = new Mass();
            Module1.dMassSetCappedCylinder(mass.mass, density, direction, a, b);
            return mass;
        }

        public static unsafe Mass CappedCylinderTotal(float mass, int direction, float a, float b)
        {
            Mass result = new Mass();
            Module1.dMassSetCappedCylinderTotal(result.mass, mass, direction, a, b);
            return result;
        }

        public static unsafe Mass Box(float density, float xsize, float ysize, float zsize)
        {
            Mass mass = new Mass();
            Module1.dMassSetBox(mass.mass, density, xsize, ysize, zsize);
            return mass;
        }

        public static unsafe Mass BoxTotal(float mass, float xsize, float ysize, float zsize)
        {
            Mass result = new Mass();
            Module1.dMassSetBoxTotal(result.mass, mass, xsize, ysize, zsize);
            return result;
        }

        public static unsafe Mass Custom(float mass, float cgx, float cgy, float cgz, float I11, float I22, float I33, float I12, float I13, float I23)
        {
            Mass result = new Mass();
            Module1.dMassSetParameters(result.mass, mass, cgx, cgy, cgz, I11, I22, I33, I12, I13, I23);
            return result;
        }

        public static unsafe Mass Custom(float mass, Vector3 centreOfGravity, Matrix inertiaTensor)
        {
            Mass result = new Mass();
            // Only the diagonal and the upper entries M12, M13 and M23 are read, so the lower
            // triangle of inertiaTensor is ignored.
            Module1.dMassSetParameters(result.mass, mass, centreOfGravity.X, centreOfGravity.Y, centreOfGravity.Z, inertiaTensor.M11, inertiaTensor.M22, inertiaTensor.M33, inertiaTensor.M12, inertiaTensor.M13, inertiaTensor.M23);
            return result;
        }

        public unsafe dMass* ID()
        {
            return mass;
        }

        public unsafe void Adjust(float newMass)
        {
            Module1.dMassAdjust(mass, newMass);
        }

        public unsafe void Add(Mass mass)
        {
            // Adds the other mass into this record in place; the argument's record is left as it
            // was.
            Module1.dMassAdd(this.mass, mass.mass);
        }

        public unsafe void Translate(Vector3 v)
        {
            this.Translate(v.X, v.Y, v.Z);
        }

        public unsafe void Translate(float x, float y, float z)
        {
            Module1.dMassTranslate(mass, x, y, z);
        }

        public unsafe Vector3 CentreOfGravity
        {
            get
            {
                return Conversion.ConvertVector(&mass->c);
            }

            set
            {
                Conversion.ConvertVector(ref value, &mass->c);
            }
        }

        public unsafe Matrix InertiaTensor
        {
            get
            {
                return Conversion.ConvertMatrix(mass->I);
            }

            set
            {
                // Writes into the native inertia array in place, so a body already given this Mass
                // sees no change until Mass is assigned to it again.
                Conversion.ConvertMatrix(ref value, mass->I);
            }
        }

        public unsafe float M
        {
            get
            {
                return mass->mass;
            }

            set
            {
                // Setting M changes only the scalar mass; unlike Adjust, the inertia tensor is not
                // rescaled to match.
                mass->mass = value;
            }
        }
    }
}
