/*
 * A slider joint: the bodies move along one axis. Axis is set-only, Position and PositionRate read
 * the current state, and the other properties get or set one ODE slider parameter chosen by a
 * ParamType value.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    public class Slider : Joint
    {
        public override JointType GetJointType()
        {
            return JointType.Slider;
        }

        /// <summary>
        /// Set the axis after attaching. ODE takes the bodies' current offset at that moment as
        /// position zero.
        /// </summary>
        public unsafe Vector3 Axis
        {
            set
            {
                dJointSetSliderAxis(jointID, value.X, value.Y, value.Z);
            }
        }
		
		/// <summary>
		/// A signed distance along the axis from the zero pose, and PositionRate gives its speed.
		/// </summary>
		public unsafe float Position
		{
			get { return dJointGetSliderPosition(jointID); }
		}

		public unsafe float PositionRate
		{
			get { return dJointGetSliderPositionRate(jointID); }
		}

        /// <summary>
        /// The stops are distances along the axis, not angles. If LoStop is greater than HiStop,
        /// ODE ignores both stops.
        /// </summary>
        public unsafe float LoStop
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.LoStop); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.LoStop, value);
            }
        }

        public unsafe float HiStop
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.HiStop); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.HiStop, value);
            }
        }

        /// <summary>
        /// A linear target speed. ODE reaches it using at most MaxForce, and a MaxForce of zero
        /// leaves the motor off.
        /// </summary>
        public unsafe float Velocity
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.Vel); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.Vel, value);
            }
        }

        public unsafe float MaxForce
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.FMax); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.FMax, value);
            }
        }

        public unsafe float FudgeFactor
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.FudgeFactor); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.FudgeFactor, value);
            }
        }

        /// <summary>
        /// Bounce applies only at the stops, from 0 for no rebound to 1 for the most.
        /// </summary>
        public unsafe float Bounce
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.Bounce); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.Bounce, value);
            }
        }

        public unsafe float CFM
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.CFM); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.CFM, value);
            }
        }

        /// <summary>
        /// StopCFM and StopERP apply only at a stop, while CFM above applies elsewhere on the axis.
        /// </summary>
        public unsafe float StopCFM
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.StopCFM); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.StopCFM, value);
            }
        }

        public unsafe float StopERP
        {
            get { return dJointGetSliderParam(jointID, (int)ParamType.StopERP); }
            set
            {
                dJointSetSliderParam(jointID, (int)ParamType.StopERP, value);
            }
        }
    }
}
