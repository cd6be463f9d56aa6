using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    /// <summary>
    /// Summary description for Ball.
    /// </summary>
    public class Ball : Joint
    {
        public override JointType GetJointType()
        {
            return JointType.Ball;
        }

        /// <overloads>
        /// Sets the world position of the ball-and-socket anchor point,
        /// updating the joint error accordingly.
        /// </overloads>
        /// <summary>
        /// Sets the world position of the ball-and-socket anchor point,
        /// updating the joint error accordingly.
        /// </summary>
        public override unsafe Vector3 Anchor
        {
            // Write-only, in world coordinates. The native joint records the anchor relative to
            // the attached bodies' current positions, so set it after attaching.
            set
            {
                Module1.dJointSetBallAnchor(jointID, value.X, value.Y, value.Z);
            }
        }
    }
}
