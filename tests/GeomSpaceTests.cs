/*
 * Builds each kind of collision geom and checks point depths, class IDs, ray fields, body
 * following, transform wrapping and space membership. Every test starts from the OdeTest fixture's
 * fresh world. Tests that need motion attach a geom to a body and step that world, so the geom
 * reports the body's pose. Some tests destroy what they made and others do not.
 */
using Microsoft.Xna.Framework;
using ODE.Geoms;
using Xunit;
using Plane = ODE.Geoms.Plane;
using Ray = ODE.Geoms.Ray;

namespace ODE.Tests
{
    public class GeomSpaceTests : OdeTest
    {
        /// <summary>
        /// Corners of a 2-by-2 square in the z = 0 plane, in counter-clockwise order seen from +Z.
        /// The mesh below splits it into triangles (0,1,2) and (0,2,3).
        /// </summary>
        private static readonly Vector3[] Square =
        {
            new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0)
        };

        [Fact]
        public void EachKindReportsDepthAndClass()
        {
            Sphere sphere = new Sphere(1);
            Box box = new Box(2, 2, 2);
            Plane plane = new Plane(Vector3.UnitZ, 0);
            CappedCylinder capsule = new CappedCylinder(1, 2);
            Ray ray = new Ray(new Vector3(0, 0, 5), -Vector3.UnitZ, 10);
            Transform transform = new Transform();
            TriMesh mesh = new TriMesh(Square, new short[] { 0, 1, 2, 0, 2, 3 });

            // Depth is the distance inside the surface. The origin is 1 inside the unit sphere and
            // 1 from each face of the 2-unit box, and (0,0,-1) is 1 below the z = 0 plane. The
            // capsule of radius 1 and length 2 has its cap centre at z = 1 and its tip at z = 2,
            // so (0,0,1.5) is 0.5 inside.
            Assert.Equal(1, sphere.PointDepth(Vector3.Zero), 5);
            Assert.Equal(1, box.PointDepth(0, 0, 0), 5);
            Assert.Equal(1, plane.PointDepth(0, 0, -1), 5);
            Assert.Equal(0.5f, capsule.PointDepth(0, 0, 1.5f), 5);
            // The ray is expected to report exactly -1, so no tolerance is given.
            Assert.Equal(-1, ray.PointDepth(Vector3.Zero));

            Assert.Equal(Geom.SphereClassID, sphere.ClassID);
            Assert.Equal(Geom.BoxClassID, box.ClassID);
            Assert.Equal(Geom.CappedCylinderClassID, capsule.ClassID);
            Assert.Equal(Geom.RayClassID, ray.ClassID);
            Assert.Equal(Geom.TransformClassID, transform.ClassID);
            Assert.Equal(Geom.TriMeshClassID, mesh.ClassID);

            // Resizing after construction must change the depths: radius 2 and a box of side 4
            // both put the origin 2 inside.
            sphere.Radius = 2;
            box.Size = new Vector3(4, 4, 4);
            Assert.Equal(2, sphere.PointDepth(Vector3.Zero), 5);
            Assert.Equal(2, box.PointDepth(Vector3.Zero), 5);

            // Each geom kind goes through Destroy, including the transform with no inner geom and
            // the mesh.
            foreach (Geom geom in new Geom[] { sphere, box, plane, capsule, ray, transform, mesh })
            {
                geom.Destroy();
            }
        }

        [Fact]
        public void RayHoldsItsOriginDirectionAndLength()
        {
            // The direction (0,0,-2) reads back as -Z, so the stored direction is normalised.
            // Setting the direction must leave the origin as it was, and setting the origin must
            // leave the direction as it was.
            Ray ray = new Ray(new Vector3(1, 2, 3), new Vector3(0, 0, -2), 5);
            Near(new Vector3(1, 2, 3), ray.Origin);
            Near(-Vector3.UnitZ, ray.Direction);
            Assert.Equal(5, ray.Length);
            ray.Direction = Vector3.UnitX;
            Near(new Vector3(1, 2, 3), ray.Origin);
            ray.Origin = Vector3.Zero;
            Near(Vector3.UnitX, ray.Direction);
        }

        [Fact]
        public void GeomFollowsItsBody()
        {
            Box geom = new Box(1, 1, 1);
            // A geom with no body holds its own position.
            Assert.Null(geom.RigidBody);
            geom.Position = new Vector3(1, 2, 3);
            Near(new Vector3(1, 2, 3), geom.Position);

            Body body = NewBody(Vector3.Zero);
            geom.RigidBody = body;
            Assert.Same(body, geom.RigidBody);
            // With finite rotation, π/2 rad/s over one 1 s step is a quarter turn about Z, so X
            // maps to Y. Velocity (0,0,1) carries the body to (0,0,1), and the geom must report
            // both the turn and the move.
            body.AngularVelocity = new Vector3(0, 0, MathHelper.PiOver2);
            body.FiniteRotationEnabled = true;
            body.Velocity = new Vector3(0, 0, 1);
            world.TimeStep(1);
            Near(new Vector3(0, 0, 1), geom.Position);
            Near(Vector3.UnitY, Vector3.Transform(Vector3.UnitX, geom.Rotation));
            // The geom's depth is measured where the body has carried it.
            Assert.Equal(0.5f, geom.PointDepth(0, 0, 1), 4);

            // Clearing the body detaches the geom.
            geom.RigidBody = null;
            Assert.Null(geom.RigidBody);
        }

        [Fact]
        public void TransformHoldsAnOffsetGeom()
        {
            Transform transform = new Transform();
            Assert.Null(transform.TransformGeom);

            Sphere sphere = new Sphere(1);
            // The sphere's own position (0,0,2) sits inside the transform. The transform's
            // position then follows its body to (5,0,0).
            sphere.Position = new Vector3(0, 0, 2);
            transform.TransformGeom = sphere;
            // The info mode is set to 1 and read back unchanged.
            transform.TransformGeomInfoMode = 1;
            Assert.Same(sphere, transform.TransformGeom);
            Assert.Equal(1, transform.TransformGeomInfoMode);

            Body body = NewBody(new Vector3(5, 0, 0));
            transform.RigidBody = body;
            Near(new Vector3(5, 0, 0), transform.Position);
            transform.Destroy();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GeomsEnterAndLeaveASpace(bool hash)
        {
            // The same add, remove and re-add sequence runs against both space kinds, and InSpace
            // must follow each step. The last Add leaves the sphere in the space, so a member geom
            // is destroyed before its space.
            Space space = hash ? new HashSpace() : new Space();
            Sphere sphere = new Sphere(1);
            Assert.False(sphere.InSpace);
            space.Add(sphere);
            Assert.True(sphere.InSpace);
            space.Remove(sphere);
            Assert.False(sphere.InSpace);
            space.Add(sphere);
            sphere.Destroy();
            space.Destroy();
        }
    }
}
