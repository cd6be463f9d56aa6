/*
 * A hinge joint whose properties forward to ODE. The anchor and axis are set-only, Angle and
 * AngleRate read the joint's current state, and every other property gets or sets one joint
 * parameter chosen by a ParamType value.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    public class Hinge : Joint
    {
		public override JointType GetJointType()
		{
			return JointType.Hinge;
		}

        /// <summary>
        /// ODE reads the attached bodies' positions when the anchor or axis is set, so set them
        /// after attaching.
        /// </summary>
        public override unsafe Vector3 Anchor
        {
            set
            {
                dJointSetHingeAnchor(jointID, value.X, value.Y, value.Z);	
            }
        }

        public unsafe Vector3 Axis
        {
            set
            {
                dJointSetHingeAxis(jointID, value.X, value.Y, value.Z);	
            }
        }
		
        /// <summary>
        /// The angle lies in -π..π. It is zero at the pose the bodies held when the anchor or axis
        /// was last set.
        /// </summary>
        public unsafe float Angle
        {
			get { return dJointGetHingeAngle(jointID); }
        }

		public unsafe float AngleRate
		{
			get { return dJointGetHingeAngleRate(jointID); }
		}

        /// <summary>
        /// If LoStop is greater than HiStop, ODE ignores both stops.
        /// </summary>
        public unsafe float LoStop
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.LoStop); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.LoStop, value);
            }
        }

        public unsafe float HiStop
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.HiStop); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.HiStop, value);
            }
        }

        /// <summary>
        /// Together with MaxForce this drives the motor: ODE tries to reach Velocity using no more
        /// than MaxForce. A MaxForce of zero leaves the motor off.
        /// </summary>
        public unsafe float Velocity
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.Vel); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.Vel, value);
            }
        }

        public unsafe float MaxForce
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.FMax); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.FMax, value);
            }
        }

        public unsafe float FudgeFactor 
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.FudgeFactor); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.FudgeFactor, value);
            }
        }

        /// <summary>
        /// Bounce applies only at the stops: 0 gives no rebound and 1 the most.
        /// </summary>
        public unsafe float Bounce
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.Bounce); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.Bounce, value);
            }
        }

        /// <summary>
        /// CFM applies when the joint is not at a stop; StopCFM and StopERP below apply only at the
        /// stops.
        /// </summary>
        public unsafe float CFM
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.CFM); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.CFM, value);
            }
        }

        public unsafe float StopCFM
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.StopCFM); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.StopCFM, value);
            }
        }

        public unsafe float StopERP
        {
            get { return dJointGetHingeParam(jointID, (int)ParamType.StopERP); }
            set
            {
                dJointSetHingeParam(jointID, (int)ParamType.StopERP, value);
            }
        }
    }
}
