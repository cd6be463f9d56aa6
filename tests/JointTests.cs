/*
 * Checks each joint kind by the motion it allows or drives in the fixture's world. Make creates a
 * joint in the world, optionally in a group, and attaches its bodies before returning. Tests
 * therefore set anchors, axes, stops and motors only after attachment. Steps advances the world in
 * fixed 0.01 s steps. Tests push bodies with gravity, forces, torques or motors and compare body
 * state with the joint's own angle, rate or position readings. The last two tests cover how joints
 * end: by group Clear, by repeated Destroy, and by destroying a body.
 */
using Microsoft.Xna.Framework;
using ODE.Joints;
using Xunit;

namespace ODE.Tests
{
    public class JointTests : OdeTest
    {
        /// <summary>
        /// Create runs before Attach because Attach works on the joint that Create made. A null
        /// body ties that side to the static world, as in ODE.
        /// </summary>
        private T Make<T>(Body body1, Body body2, JointGroup group = null) where T : Joint, new()
        {
            T joint = new T();
            joint.Create(world, group);
            joint.Attach(body1, body2);
            return joint;
        }

        private void Steps(int count)
        {
            // Each step is 0.01 s, so 50 steps simulate half a second.
            for (int i = 0; i < count; i++) world.TimeStep(0.01f);
        }

        [Fact]
        public void BallKeepsASwingingBodyAtItsDistance()
        {
            world.Gravity = new Vector3(0, 0, -G);
            // The body starts 1 unit from the anchor at the same height. After 0.5 s of swinging
            // it is below z = 1.5 but still 1 from the anchor, to within 0.01.
            Body body = NewBody(new Vector3(1, 0, 2));
            Ball ball = Make<Ball>(body, null);
            ball.Anchor = new Vector3(0, 0, 2);
            Near(new Vector3(0, 0, 2), ball.Anchor);
            Steps(50);
            Assert.True(body.Position.Z < 1.5f);
            Assert.Equal(1, Vector3.Distance(new Vector3(0, 0, 2), body.Position), 2);
        }

        [Fact]
        public void HingeTurnsAboutItsAxisUpToItsStops()
        {
            world.Gravity = new Vector3(0, 0, -G);
            Body body = NewBody(new Vector3(1, 0, 0));
            Hinge hinge = Make<Hinge>(body, null);
            // The anchor is first set to (0,0,0.5) to check the getter, then moved to the origin,
            // which leaves an arm of 1 along +X.
            hinge.Anchor = new Vector3(0, 0, 0.5f);
            hinge.Axis = Vector3.UnitY;
            Near(new Vector3(0, 0, 0.5f), hinge.Anchor);
            hinge.Anchor = Vector3.Zero;
            Steps(20);
            Assert.Equal(0, body.Position.Y, 4);
            // Falling towards -Z with the arm along +X gives a positive atan2(-z, x). That value
            // must equal Angle, and the rate is positive while the body falls.
            float swung = System.MathF.Atan2(-body.Position.Z, body.Position.X);
            Assert.Equal(swung, hinge.Angle, 3);
            Assert.True(hinge.AngleRate > 0);

            // With a high stop of 0.5 rad, the range allows a little overshoot past the stop and
            // some bounce back.
            hinge.HiStop = 0.5f;
            Steps(200);
            Assert.InRange(hinge.Angle, 0.3f, 0.55f);
        }

        [Fact]
        public void HingeMotorDrivesIt()
        {
            // There is no gravity here, so only the motor turns the body. It targets 2 rad/s with
            // at most 100 force, and the rate reaches 2 within ten steps.
            Body body = NewBody(new Vector3(1, 0, 0));
            Hinge hinge = Make<Hinge>(body, null);
            hinge.Anchor = Vector3.Zero;
            hinge.Axis = Vector3.UnitZ;
            hinge.Velocity = 2;
            hinge.MaxForce = 100;
            Steps(10);
            Assert.Equal(2, hinge.AngleRate, 2);
        }

        [Fact]
        public void SliderMovesOnlyAlongItsAxisUpToItsStops()
        {
            // SphereTotal(1, 0.5) gives total mass 1.
            Body body = NewBody(Vector3.Zero, Mass.SphereTotal(1, 0.5f));
            Slider slider = Make<Slider>(body, null);
            slider.Axis = Vector3.UnitX;
            for (int i = 0; i < 10; i++)
            {
                // The push acts on all three axes, but the slider cancels Y and Z. The body
                // therefore ends on the X axis, and since it started at the origin, the slider's
                // position and rate equal its X and X velocity. A force of 1 over ten 0.01 s steps
                // moves it about 0.01²·55 ≈ 0.0055.
                body.AddForce(1, 1, 1);
                world.TimeStep(0.01f);
            }
            Near(new Vector3(body.Position.X, 0, 0), body.Position);
            Assert.True(body.Position.X > 0);
            Assert.Equal(body.Position.X, slider.Position, 4);
            Assert.Equal(body.Velocity.X, slider.PositionRate, 4);

            // That position is below the new stop of 0.01, which must then hold the body within 0
            // to 0.02 through 100 more pushes.
            slider.HiStop = 0.01f;
            for (int i = 0; i < 100; i++)
            {
                body.AddForce(1, 0, 0);
                world.TimeStep(0.01f);
            }
            Assert.InRange(slider.Position, 0, 0.02f);
        }

        [Fact]
        public void Hinge2SteersWithinItsStopsAndItsMotorTurnsTheWheel()
        {
            // The heavy chassis (total mass 100) steers about Z and the wheel spins about Y.
            // LoStop and HiStop at 0 lock steering, so the Z torque on the wheel must not steer
            // it. Angle1 and its rate stay 0 while motor 2 holds the spin at 3 rad/s.
            Body chassis = NewBody(Vector3.Zero, Mass.BoxTotal(100, 2, 2, 1));
            Body wheel = NewBody(new Vector3(0, 1, 0));
            Hinge2 hinge2 = Make<Hinge2>(chassis, wheel);
            hinge2.Anchor = new Vector3(0, 1, 0);
            hinge2.Axis1 = Vector3.UnitZ;
            hinge2.Axis2 = Vector3.UnitY;
            Near(new Vector3(0, 1, 0), hinge2.Anchor);
            hinge2.LoStop = 0;
            hinge2.HiStop = 0;
            hinge2.Velocity2 = 3;
            hinge2.MaxForce2 = 100;
            for (int i = 0; i < 20; i++)
            {
                wheel.AddTorque(0, 0, 1);
                world.TimeStep(0.01f);
            }
            Assert.Equal(0, hinge2.Angle1, 2);
            Assert.Equal(0, hinge2.AngleRate1, 1);
            Assert.Equal(3, hinge2.AngleRate2, 1);
        }

        [Fact]
        public void UniversalTurnsAboutItsAxesWithinItsStops()
        {
            Body body = NewBody(Vector3.Zero);
            Universal universal = Make<Universal>(body, null);
            universal.Anchor = new Vector3(0, 0, 1);
            universal.Axis1 = Vector3.UnitX;
            universal.Axis2 = Vector3.UnitY;
            Near(new Vector3(0, 0, 1), universal.Anchor);
            // Stops at 0 lock axis 2. The axis-1 motor targets 1 rad/s, so the pushed body ends
            // spinning at about 1 along X, within 0.05.
            universal.LoStop2 = 0;
            universal.HiStop2 = 0;
            universal.Velocity = 1;
            universal.MaxForce = 100;
            for (int i = 0; i < 20; i++)
            {
                body.AddTorque(0, 1, 1);
                world.TimeStep(0.01f);
            }
            Near(Vector3.UnitX, body.AngularVelocity, 0.05f);
        }

        [Fact]
        public void FixedJointKeepsBodiesTogether()
        {
            Body a = NewBody(Vector3.Zero);
            Body b = NewBody(new Vector3(1, 0, 0));
            Fixed joint = Make<Fixed>(a, b);
            // Fix is called after Attach, so the joint holds the bodies as they stand. The push at
            // (0.5,0,0) on a must drag b more than 0.05 along Y while their offset stays within
            // 1e-3 of (1,0,0).
            joint.Fix();
            for (int i = 0; i < 50; i++)
            {
                a.AddForceAtPosition(new Vector3(0, 1, 0), new Vector3(0.5f, 0, 0));
                world.TimeStep(0.01f);
            }
            Assert.True(b.Position.Y > 0.05f);
            Near(new Vector3(1, 0, 0), b.Position - a.Position, 1e-3f);
        }

        [Fact]
        public void Plane2DKeepsABodyInThePlane()
        {
            world.Gravity = new Vector3(0, 0, -G);
            Body body = NewBody(Vector3.Zero);
            // The body starts with velocity (1,1,1) under gravity. The joint keeps it at z = 0
            // and, with MaxXForce 1000, stops its X motion. Y runs free and passes 0.4 after 0.5
            // s.
            body.Velocity = new Vector3(1, 1, 1);
            Plane2D plane = new Plane2D();
            plane.Create(world, null);
            plane.Attach(body);
            plane.MaxXForce = 1000;
            Assert.Equal(1000, plane.MaxXForce);
            Steps(50);
            Assert.Equal(0, body.Position.Z, 3);
            Assert.Equal(0, body.Position.X, 2);
            Assert.True(body.Position.Y > 0.4f);
        }

        [Fact]
        public void JointsConnectBodiesUntilDestroyedOrCleared()
        {
            Body a = NewBody(Vector3.Zero);
            Body b = NewBody(Vector3.UnitX);
            Body c = NewBody(Vector3.UnitY);
            JointGroup group = new JointGroup();
            // Ball joins a–b and Hinge joins a–c in one group. The typed ConnectedTo leaves out
            // joints of the given type: a–b through a Ball reads false with Ball, and a–c through
            // a Hinge reads true.
            Make<Ball>(a, b, group);
            Make<Hinge>(a, c, group);
            Assert.True(a.ConnectedTo(b));
            Assert.False(a.ConnectedTo(b, JointType.Ball));
            Assert.True(a.ConnectedTo(c, JointType.Ball));
            // Clear ends both joints in the group, and only then is the group itself destroyed.
            group.Clear();
            Assert.False(a.ConnectedTo(b));
            Assert.False(a.ConnectedTo(c));
            group.Destroy();

            // This Ball has no group. Its second Destroy must do nothing, and a and b stay apart.
            Ball ball = Make<Ball>(a, b);
            ball.Destroy();
            ball.Destroy();
            Assert.False(a.ConnectedTo(b));
        }

        [Fact]
        public void BodyDestroyDestroysTheJointsOnIt()
        {
            Body a = NewBody(Vector3.Zero);
            Body b = NewBody(Vector3.UnitX);
            Body c = NewBody(Vector3.UnitY);
            // a is in all three joints, one of them tied to the static world, and destroying a
            // ends them.
            Ball ball = Make<Ball>(a, b);
            Hinge hinge = Make<Hinge>(c, a);
            Fixed toWorld = Make<Fixed>(a, null);
            a.Destroy();
            // Already destroyed with the body: nothing is left to destroy.
            ball.Destroy();
            hinge.Destroy();
            toWorld.Destroy();
            // The world steps with those joints gone. b and c shared only a, so they are not
            // connected.
            Steps(2);
            Assert.False(b.ConnectedTo(c));
        }
    }
}
