/*
 * Compares world stepping, body dynamics and mass construction with values worked out by hand.
 * Each test gets the fixture's fresh world, and the ones that need gravity set it. Bodies come
 * from NewBody; tests step once or a few times and then check positions, velocities, drag results
 * and mass fields exactly. One test restarts ODE inside the test, and one copies a native mass
 * record through a pointer.
 */
using System;
using Microsoft.Xna.Framework;
using ODE.Geoms;
using ODE.Joints;
using Xunit;

namespace ODE.Tests
{
    public class WorldBodyMassTests : OdeTest
    {
        [Fact]
        public void OdeStartsAgainAfterTerminate()
        {
            // ODE is stopped and started again mid-test. Two unit spheres 1 apart overlap, so
            // Collide must report contacts after the restart.
            ManagedWrapper.Terminate();
            ManagedWrapper.Initialize();
            Space space = new Space();
            Sphere a = new Sphere(1), b = new Sphere(1);
            b.Position = new Vector3(1, 0, 0);
            space.Add(a);
            space.Add(b);
            int contacts = 0;
            a.Collide += e => contacts += e.ContactInfo.Length;
            space.Collide();
            Assert.True(contacts > 0);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BodyFallsUnderGravity(bool quick)
        {
            // With g = 9.81, dt = 0.01 and n = 100, the drop is 9.81·0.0001·5050 ≈ 4.954, so Z ≈
            // 5.046 and the Z velocity is -9.81.
            world.Gravity = new Vector3(0, 0, -G);
            Body body = NewBody(new Vector3(0, 0, 10));
            const float dt = 0.01f;
            const int n = 100;
            for (int i = 0; i < n; i++)
            {
                // QuickStep with 20 iterations must match TimeStep for a free body.
                if (quick) world.QuickStep(dt, 20); else world.TimeStep(dt);
            }
            // ODE integrates semi-implicitly: the drop is g·dt²·n(n+1)/2, g·t²/2 to within g·dt·t/2.
            Assert.Equal(10 - G * dt * dt * n * (n + 1) / 2, body.Position.Z, 3);
            Assert.Equal(-G * dt * n, body.Velocity.Z, 3);
        }

        [Fact]
        public void ForcesAndTorquesActInTheirFrames()
        {
            Body body = NewBody(Vector3.Zero, Mass.SphereTotal(2, 1));
            // A finite rotation turns the body exactly 90 degrees about +Z: +X goes to +Y.
            body.FiniteRotationEnabled = true;
            // A zero axis asks for full finite rotation rather than rotation about one axis.
            body.FiniteRotationAxis = Vector3.Zero;
            body.AngularVelocity = new Vector3(0, 0, MathHelper.PiOver2);
            world.TimeStep(1);
            Near(Vector3.UnitY, Vector3.Transform(Vector3.UnitX, body.Rotation));

            body.AngularVelocity = Vector3.Zero;
            // After the quarter turn, body X points along world Y. The world force 4 on X gives
            // 4·0.1/2 = 0.2, and the relative force 2 gives 0.1 along world Y. The world torque on
            // Z and the relative torque on body X (world Y) each give 0.8·0.1/0.8 = 0.1.
            body.AddForce(4, 0, 0);
            body.AddRelativeForce(new Vector3(2, 0, 0));
            body.AddTorque(new Vector3(0, 0, 0.8f));
            body.AddRelativeTorque(0.8f, 0, 0);
            world.TimeStep(0.1f);
            Near(new Vector3(0.2f, 0.1f, 0), body.Velocity);
            // A sphere's inertia is 2/5·m·r² = 0.8.
            Near(new Vector3(0, 0.1f, 0.1f), body.AngularVelocity);
        }

        [Fact]
        public void ForceAtAPointAlsoTurnsTheBody()
        {
            // Three routes push each body the same way: +Y at arm (1,0,0) from its centre. With no
            // rotation yet, body and world frames coincide, so each body gains 1·0.1/1 = 0.1 along
            // Y.
            Body world1 = NewBody(new Vector3(5, 0, 0), Mass.SphereTotal(1, 1));
            world1.AddForceAtPosition(new Vector3(0, 1, 0), new Vector3(6, 0, 0));
            Body relative = NewBody(new Vector3(5, 0, 0), Mass.SphereTotal(1, 1));
            relative.AddRelativeForceAtRelativePosition(0, 1, 0, 1, 0, 0);
            Body relativeAtWorld = NewBody(new Vector3(5, 0, 0), Mass.SphereTotal(1, 1));
            relativeAtWorld.AddRelativeForceAtPosition(new Vector3(0, 1, 0), new Vector3(6, 0, 0));
            world.TimeStep(0.1f);
            foreach (Body body in new[] { world1, relative, relativeAtWorld })
            {
                Near(new Vector3(0, 0.1f, 0), body.Velocity);
                // Torque (1,0,0)x(0,1,0) = +Z over inertia 0.4.
                Near(new Vector3(0, 0, 0.25f), body.AngularVelocity);
            }
        }

        [Fact]
        public void DragOpposesMotion()
        {
            Body body = NewBody(Vector3.Zero, Mass.SphereTotal(1, 1));
            body.Velocity = new Vector3(2, 2, 0);
            body.AngularVelocity = new Vector3(0, 0, 2);
            // Each drag call adds one step's force of minus the coefficient times velocity. X
            // drops 2·1·0.1 = 0.2 to 1.8, and spin drops (0.5·2/0.4)·0.1 = 0.25 to 1.75.
            body.ApplyLinearVelocityDrag(1, 0, 0);
            body.ApplyAngularVelocityDrag(0.5f);
            world.TimeStep(0.1f);
            Near(new Vector3(1.8f, 2, 0), body.Velocity);
            Near(new Vector3(0, 0, 1.75f), body.AngularVelocity);

            // The first drags do not carry over. Uniform 0.5 takes (1.8,2) to (1.71,1.9), and Z
            // drag 1 takes 1.75 down by 1.75/0.4·0.1 = 0.4375.
            body.ApplyLinearVelocityDrag(0.5f);
            body.ApplyAngularVelocityDrag(0, 0, 1);
            world.TimeStep(0.1f);
            Near(new Vector3(1.71f, 1.9f, 0), body.Velocity);
            Near(new Vector3(0, 0, 1.3125f), body.AngularVelocity);
        }

        [Fact]
        public void GravityModeAndDisablingStopTheFall()
        {
            world.Gravity = new Vector3(0, 0, -G);
            Body floating = NewBody(Vector3.Zero);
            floating.InfluencedByGravity = false;
            Body disabled = NewBody(Vector3.Zero);
            disabled.Enabled = false;
            // A force does not wake a body that was disabled by hand and may not auto-disable.
            disabled.AddForce(Vector3.UnitX);
            world.TimeStep(0.1f);
            // Both positions must stay exactly zero.
            Assert.Equal(Vector3.Zero, floating.Position);
            Assert.Equal(Vector3.Zero, disabled.Position);
            Assert.False(disabled.Enabled);
        }

        [Fact]
        public void BodyAutoDisablesAtRestAndAForceWakesIt()
        {
            world.AutoDisable = true;
            world.AutoDisableSteps = 5;
            // A time of 0 leaves only the five-step count; ten quick steps pass it.
            world.AutoDisableTime = 0;
            Body body = NewBody(Vector3.Zero);
            // A new body takes the world's auto-disable setting.
            Assert.True(body.AutoDisable);
            // ODE does not put a body to sleep in mid-air: hold it by a joint.
            Ball ball = new Ball();
            ball.Create(world, null);
            ball.Attach(body, null);
            ball.Anchor = Vector3.Zero;
            for (int i = 0; i < 10; i++) world.QuickStep(0.01f, 10);
            Assert.False(body.Enabled);

            // A force on an auto-disabled body re-enables it at once, unlike the hand-disabled
            // body above.
            body.AddForce(new Vector3(1, 0, 0));
            Assert.True(body.Enabled);
        }

        [Fact]
        public void BodyDestroyTwiceDoesNothing()
        {
            Body body = NewBody(Vector3.Zero);
            Sphere geom = new Sphere(1);
            geom.RigidBody = body;
            // Destroying the body clears the geom's link to it, and the second Destroy must change
            // nothing.
            body.Destroy();
            body.Destroy();
            Assert.Null(geom.RigidBody);
        }

        [Fact]
        public unsafe void MassesHoldOdesValues()
        {
            // Density 2 on a unit sphere gives 2·4/3·π ≈ 8.378. The 1×2×3 box at density 2 has
            // mass 12, M11 = 12/12·(2²+3²) = 13 and M33 = 12/12·(1²+2²) = 5.
            float sphere = 2 * 4f / 3f * MathF.PI;
            Assert.Equal(sphere, Mass.Sphere(2, 1).M, 4);
            Assert.Equal(3, Mass.SphereTotal(3, 1).M, 5);
            Mass box = Mass.Box(2, 1, 2, 3);
            Assert.Equal(12, box.M, 4);
            Assert.Equal(12f / 12 * (4 + 9), box.InertiaTensor.M11, 3);
            Assert.Equal(12f / 12 * (1 + 4), box.InertiaTensor.M33, 3);
            Assert.Equal(5, Mass.BoxTotal(5, 1, 2, 3).M, 5);
            // A capsule is a cylinder and two half spheres.
            Assert.Equal(2 * (MathF.PI * 2 + 4f / 3f * MathF.PI), Mass.CappedCylinder(2, 3, 1, 2).M, 3);
            Assert.Equal(7, Mass.CappedCylinderTotal(7, 3, 1, 2).M, 5);

            // The diagonal inertia 1, 2, 3 reads back. Adjust(4) doubles mass 2 and scales inertia
            // with it, so M11 becomes 2. Adding a unit-mass sphere gives 5, and Translate moves
            // the centre to (0,0,5).
            Mass custom = Mass.Custom(2, Vector3.Zero, Matrix.CreateScale(1, 2, 3));
            Assert.Equal(new Vector3(1, 2, 3), new Vector3(custom.InertiaTensor.M11, custom.InertiaTensor.M22, custom.InertiaTensor.M33));
            custom.Adjust(4);
            Assert.Equal(2, custom.InertiaTensor.M11, 5);
            custom.Add(Mass.SphereTotal(1, 1));
            Assert.Equal(5, custom.M, 5);
            custom.Translate(new Vector3(0, 0, 5));
            Assert.Equal(new Vector3(0, 0, 5), custom.CentreOfGravity);
            // A dMass value holds the whole of it.
            Mass copy = new Mass();
            *copy.ID() = *custom.ID();
            // The copy must read back the same mass, centre and inertia.
            Assert.Equal(5, copy.M, 5);
            Assert.Equal(custom.CentreOfGravity, copy.CentreOfGravity);
            Assert.Equal(custom.InertiaTensor, copy.InertiaTensor);
        }

        [Fact]
        public void BodyTakesItsMassAndReadsItBack()
        {
            Body body = NewBody(Vector3.Zero);
            Mass mass = Mass.Box(1, 1, 1, 1);
            // Mass and inertia are set by hand, then read back through the body. Force 4 for 1 s
            // on mass 4 gives an X velocity of 1.
            mass.M = 4;
            mass.InertiaTensor = Matrix.CreateScale(2, 3, 4);
            body.Mass = mass;
            Assert.Equal(4, body.Mass.M);
            Assert.Equal(3, body.Mass.InertiaTensor.M22);
            body.AddForce(4, 0, 0);
            world.TimeStep(1);
            Assert.Equal(1, body.Velocity.X, 5);
        }
    }
}
