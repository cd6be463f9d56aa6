/*
 * A hinge-2 joint: two axes meet at one anchor. The anchor and both axes are set-only, and Angle1
 * and the two angle rates read the current state. Unsuffixed parameters act on axis 1. Velocity2
 * and MaxForce2 drive a motor on axis 2 through ParamType values offset by 0x100, so Vel2 is 0x100
 * + 2 = 258.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	public class Hinge2 : Joint
	{
		public override JointType GetJointType()
		{
			return JointType.Hinge2;
		}

		public override unsafe Vector3 Anchor
		{
			set
			{
				dJointSetHinge2Anchor(jointID, value.X, value.Y, value.Z);	
			}
		}

		/// <summary>
		/// ODE needs axis 1 and axis 2 not to lie along the same line. Set both axes after
		/// attaching, since ODE reads the bodies' poses then.
		/// </summary>
		public unsafe Vector3 Axis1
		{
			set
			{
				dJointSetHinge2Axis1(jointID, value.X, value.Y, value.Z);	
			}
		}
		
		public unsafe Vector3 Axis2
		{
			set
			{
				dJointSetHinge2Axis2(jointID, value.X, value.Y, value.Z);	
			}
		}

        /// <summary>
        /// Zero at the pose held when the anchor and axes were set.
        /// </summary>
        public unsafe float Angle1
        {
            get { return dJointGetHinge2Angle1(jointID); }
        }

        public unsafe float AngleRate1
        {
            get { return dJointGetHinge2Angle1Rate(jointID); }
        }

        public unsafe float AngleRate2
        {
            get { return dJointGetHinge2Angle2Rate(jointID); }
        }

        /// <summary>
        /// Stops limit axis 1 only. If LoStop is greater than HiStop, ODE ignores both stops.
        /// </summary>
        public unsafe float LoStop
		{
            get { return dJointGetHinge2Param(jointID, (int)ParamType.LoStop); }
            set
			{
                dJointSetHinge2Param(jointID, (int)ParamType.LoStop, value);
			}
		}
		
		public unsafe float HiStop
		{
            get { return dJointGetHinge2Param(jointID, (int)ParamType.HiStop); }
            set
			{
                dJointSetHinge2Param(jointID, (int)ParamType.HiStop, value);
			}
		}
		
		/// <summary>
		/// ODE drives axis 1 toward this speed using at most MaxForce; a MaxForce of zero leaves
		/// this motor off.
		/// </summary>
		public unsafe float Velocity
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.Vel); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.Vel, value);
            }
        }
		
        public unsafe float MaxForce
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.FMax); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.FMax, value);
            }
        }

        /// <summary>
        /// Sent as ParamType 258; it pairs with MaxForce2, which is sent as 0x100 + 5 = 261, for
        /// the motor on axis 2.
        /// </summary>
        public unsafe float Velocity2
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.Vel2); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.Vel2, value);
            }
        }

        public unsafe float MaxForce2
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.FMax2); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.FMax2, value);
            }
        }

        public unsafe float FudgeFactor
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.FudgeFactor); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.FudgeFactor, value);
            }
        }

        public unsafe float Bounce
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.Bounce); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.Bounce, value);
            }
        }

        public unsafe float CFM
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.CFM); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.CFM, value);
            }
        }

        public unsafe float StopCFM
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.StopCFM); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.StopCFM, value);
            }
        }

        public unsafe float StopERP
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.StopERP); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.StopERP, value);
            }
        }

        /// <summary>
        /// The suspension pair sets how soft the joint is along axis 1, in the same way ERP and CFM
        /// soften any other constraint.
        /// </summary>
        public unsafe float SuspensionCFM
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.SuspensionCFM); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.SuspensionCFM, value);
            }
        }

        public unsafe float SuspensionERP
        {
            get { return dJointGetHinge2Param(jointID, (int)ParamType.SuspensionERP); }
            set
            {
                dJointSetHinge2Param(jointID, (int)ParamType.SuspensionERP, value);
            }
        }
	}
}
