/*
 * Drives the collision path end to end. Geoms in a simple or hash space are paired by
 * Space.Collide, each geom's Collide event sees the contacts, and the space's Collider, here
 * DefaultCollider.Collide, turns them into contact joints before each quick step. The tests check
 * resting heights, the data and cancelling in the event, ray depth, pairs that must raise nothing,
 * and how contact joints interact with an existing ball joint.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using ODE.Geoms;
using ODE.Joints;
using Xunit;
using Plane = ODE.Geoms.Plane;
using Ray = ODE.Geoms.Ray;

namespace ODE.Tests
{
    public class CollisionTests : OdeTest
    {
        private readonly DefaultCollider collider;

        public CollisionTests()
        {
            // With gravity along -Z, a plane with normal +Z acts as the floor for every drop.
            world.Gravity = new Vector3(0, 0, -G);
            collider = new DefaultCollider(world);
        }

        /// <summary>
        /// Binding the geom to the body makes the geom follow the body's position, so moving the
        /// returned body moves its geom too.
        /// </summary>
        private Body Drop(Space space, Geom geom, Mass mass, float height)
        {
            Body body = NewBody(new Vector3(0, 0, height), mass);
            geom.RigidBody = body;
            space.Add(geom);
            return body;
        }

        /// <summary>
        /// A user's step: collide, step, clear the contact joints.
        /// </summary>
        private void Run(Space space, int steps)
        {
            // The order matters. Contacts from Collide must exist during the step, and clearing
            // them afterwards keeps each step's joints from carrying into the next.
            for (int i = 0; i < steps; i++)
            {
                space.Collide();
                world.QuickStep(0.01f, 20);
                collider.ClearContactJoints();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BodiesBounceAndRestOnAPlane(bool hash)
        {
            // The same scenario runs on both kinds of space.
            Space space = hash ? new HashSpace() : new Space();
            space.Add(new Plane(Vector3.UnitZ, 0));
            space.Collider = collider.Collide;
            Body sphere = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 2);
            Body box = Drop(space, new Box(1, 1, 1), Mass.Box(1, 1, 1, 1), 3);
            // At x = 3 the box spans 2.5 to 3.5 while the sphere spans -0.5 to 0.5, leaving a gap
            // of 2, so each touches only the plane.
            box.Position = new Vector3(3, 0, 3);

            bool bounced = false;
            for (int i = 0; i < 300; i++)
            {
                space.Collide();
                world.QuickStep(0.01f, 20);
                collider.ClearContactJoints();
                // Any upward speed above 0.5 counts as a bounce. After 300 steps of 0.01 both
                // centres rest 0.5 up, the sphere's radius and half the box's side, to two
                // decimals.
                bounced |= sphere.Velocity.Z > 0.5f;
            }
            Assert.True(bounced);
            Assert.Equal(0.5f, sphere.Position.Z, 2);
            Assert.Equal(0.5f, box.Position.Z, 2);
        }

        [Fact]
        public void SphereRestsOnATriangleMesh()
        {
            Space space = new Space();
            // Triangles 0-1-2 and 0-2-3 cover the square from -5 to 5 in x and y at z = 0.
            Vector3[] ground = { new Vector3(-5, -5, 0), new Vector3(5, -5, 0), new Vector3(5, 5, 0), new Vector3(-5, 5, 0) };
            space.Add(new TriMesh(ground, new[] { 0, 1, 2, 0, 2, 3 }));
            space.Collider = collider.Collide;
            Body sphere = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 2);
            // Of nine vertices, the indices 3 to 5 make the one triangle under the second sphere.
            Vector3 far = new Vector3(100, 100, 100);
            Vector3[] some = { far, far, far, new Vector3(15, -5, 0), new Vector3(25, -5, 0), new Vector3(20, 5, 0), far, far, far };
            space.Add(new TriMesh(some, 3, 6));
            Body second = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 2);
            // The point (20, 0) lies inside that triangle: at y = 0 its sides cross x = 17.5 and x
            // = 22.5.
            second.Position = new Vector3(20, 0, 2);
            Run(space, 300);
            Assert.Equal(0.5f, sphere.Position.Z, 2);
            Assert.Equal(0.5f, second.Position.Z, 2);
        }

        [Fact]
        public void CollideEventReportsThePairAndMayCancel()
        {
            Space space = new Space();
            Plane plane = new Plane(Vector3.UnitZ, 0);
            space.Add(plane);
            space.Collider = collider.Collide;
            Sphere geom = new Sphere(0.5f);
            // Placed at 0.4, a sphere of radius 0.5 already reaches 0.1 below the plane, so the
            // first Collide gives a contact at z = -0.1 with normal +Z and depth 0.1.
            Body sphere = Drop(space, geom, Mass.Sphere(1, 0.5f), 0.4f);

            List<(Geom, Geom, Vector3, Vector3, float, Geom, Geom)> seen = new List<(Geom, Geom, Vector3, Vector3, float, Geom, Geom)>();
            geom.Collide += e =>
            {
                // The contacts live for the pass: read them in the handler.
                ContactGeom contact = e.ContactInfo[0].ContactDetails;
                seen.Add((e.Geom, e.CollidingGeom, contact.Position, contact.Normal, contact.PenetrationDepth, contact.Geom1, contact.Geom2));
            };
            // The plane's handler cancels, yet the sphere's handler still runs once, which
            // Assert.Single checks.
            plane.Collide += e => e.Cancel = true;
            space.Collide();

            var (self, other, position, normal, depth, geom1, geom2) = Assert.Single(seen);
            Assert.Same(geom, self);
            Assert.Same(plane, other);
            Near(new Vector3(0, 0, -0.1f), position);
            Near(Vector3.UnitZ, normal);
            Assert.Equal(0.1f, depth, 4);
            // Geom1 and Geom2 come in the same order as Geom and CollidingGeom in the sphere's
            // event.
            Assert.Same(geom, geom1);
            Assert.Same(plane, geom2);

            // Cancelled, the contacts never reach the Collider: the sphere falls through.
            Run(space, 100);
            // 100 steps of 0.01 are one second of simulated fall from 0.4.
            Assert.True(sphere.Position.Z < -1);
        }

        [Fact]
        public void SpaceWithoutColliderLetsBodiesFallThrough()
        {
            Space space = new Space();
            space.Add(new Plane(Vector3.UnitZ, 0));
            // No Collider is set, so the contacts produce no joints.
            Body sphere = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 0.4f);
            Run(space, 100);
            Assert.True(sphere.Position.Z < -1);
        }

        [Fact]
        public void RayCrossingASphereYieldsTheCrossingPoint()
        {
            Space space = new Space();
            Sphere sphere = new Sphere(1);
            sphere.Position = new Vector3(0, 0, 0);
            // The ray runs from x = -5 along +X to x = 5. It first meets the unit sphere at x =
            // -1, 4 from its start, and that distance is the depth reported.
            Ray ray = new Ray(new Vector3(-5, 0, 0), Vector3.UnitX, 10);
            space.Add(sphere);
            space.Add(ray);
            ContactInfo[] contacts = null;
            // With no Collider set, the ray's event alone captures the contacts.
            ray.Collide += e => contacts = e.ContactInfo;
            space.Collide();
            Assert.NotNull(contacts);
            Near(new Vector3(-1, 0, 0), contacts[0].ContactDetails.Position);
            Assert.Equal(4, contacts[0].ContactDetails.PenetrationDepth, 4);
        }

        [Fact]
        public void PairsThatDoNotTouchRaiseNothing()
        {
            Space space = new Space();
            Box box = new Box(2, 2, 2);
            // The bounding boxes overlap, the shapes do not.
            Sphere near = new Sphere(1);
            // The box corner (1, 1, 1) lies √(3·0.9²) ≈ 1.56 from this centre, beyond the radius
            // of 1, yet the bounding boxes [0.9, 2.9] and [-1, 1] overlap on every axis.
            near.Position = new Vector3(1.9f, 1.9f, 1.9f);
            // Touching, but disabled or filtered out by its collide bits.
            Sphere disabled = new Sphere(1);
            disabled.Enabled = false;
            Sphere filtered = new Sphere(1);
            // With both masks 0, neither direction of the category and collide bit test can pass.
            filtered.CategoryBits = 0;
            filtered.CollideBits = 0;
            foreach (Geom geom in new Geom[] { box, near, disabled, filtered })
            {
                space.Add(geom);
            }
            // The default category bits have every bit set.
            Assert.Equal(uint.MaxValue, box.CategoryBits);

            int raised = 0;
            box.Collide += e => raised++;
            space.Collide();
            Assert.Equal(0, raised);
        }

        [Fact]
        public void ContactJointsJoinTouchingBodiesUnlessAJointAlreadyDoes()
        {
            Space space = new Space();
            space.Add(new Plane(Vector3.UnitZ, 0));
            space.Collider = collider.Collide;
            // Heights 0.45, 1.4 and 2.35 with radius 0.5 give overlaps of 0.05 with the plane,
            // between lower and upper, and between upper and joined.
            Body lower = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 0.45f);
            Body upper = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 1.4f);
            Body joined = Drop(space, new Sphere(0.5f), Mass.Sphere(1, 0.5f), 2.35f);
            Ball ball = new Ball();
            // The ball joint is created with no joint group.
            ball.Create(world, null);
            ball.Attach(upper, joined);
            space.Collide();
            Assert.True(lower.ConnectedTo(upper, JointType.Ball));
            Assert.False(upper.ConnectedTo(joined, JointType.Ball));

            // The contact joints on the resting body carry no managed Joint.
            lower.Destroy();
            world.QuickStep(0.01f, 20);
            collider.ClearContactJoints();
            // The ball joint, made outside any group, still links upper and joined after lower is
            // destroyed and a step and clearing have run.
            Assert.True(upper.ConnectedTo(joined));
        }
    }
}
