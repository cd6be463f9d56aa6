/*
 * A universal joint: two axes meet at one anchor. The anchor and both axes are set-only, and every
 * other property gets or sets one ODE parameter chosen by a ParamType value. Unsuffixed values act
 * on axis 1, and LoStop2 and HiStop2 reach axis 2 through a 0x100 offset. The motor properties
 * here, Velocity and MaxForce, drive only axis 1.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    /// <summary>
    /// Joint of universal type.
    /// </summary>
    public class Universal : Joint
    {
        public override JointType GetJointType()
        {
            return JointType.Universal;
        }

        /// <summary>
        /// ODE expects axis 1 and axis 2 to be perpendicular. Set them after attaching, since ODE
        /// reads the bodies' poses then.
        /// </summary>
        public unsafe Vector3 Axis1
        {
            set
            {
                dJointSetUniversalAxis1(jointID, value.X, value.Y, value.Z);
            }
        }

        public unsafe Vector3 Axis2
        {
            set
            {
                dJointSetUniversalAxis2(jointID, value.X, value.Y, value.Z);
            }
        }

        /// <summary>
        /// Set after attaching, as for the axes.
        /// </summary>
        public override unsafe Vector3 Anchor
        {
            set
            {
                dJointSetUniversalAnchor(jointID, value.X, value.Y, value.Z);
            }
        }

        /// <summary>
        /// If LoStop is greater than HiStop, ODE ignores both stops on axis 1.
        /// </summary>
        public unsafe float LoStop
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.LoStop); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.LoStop, value);
            }
        }

        public unsafe float HiStop
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.HiStop); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.HiStop, value);
            }
        }

        /// <summary>
        /// Sent as 0x100 + 0 = 256, which addresses the low stop of axis 2; HiStop2 is 257.
        /// </summary>
        public unsafe float LoStop2
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.LoStop2); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.LoStop2, value);
            }
        }

        public unsafe float HiStop2
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.HiStop2); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.HiStop2, value);
            }
        }

        /// <summary>
        /// ODE drives axis 1 toward this speed using at most MaxForce, and a MaxForce of zero
        /// leaves the motor off.
        /// </summary>
        public unsafe float Velocity
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.Vel); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.Vel, value);
            }
        }
        
        public unsafe float MaxForce
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.FMax); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.FMax, value);
            }
        }

        public unsafe float FudgeFactor
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.FudgeFactor); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.FudgeFactor, value);
            }
        }

        /// <summary>
        /// Bounce applies only at the stops, from 0 for no rebound to 1 for the most.
        /// </summary>
        public unsafe float Bounce
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.Bounce); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.Bounce, value);
            }
        }

        public unsafe float CFM
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.CFM); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.CFM, value);
            }
        }

        /// <summary>
        /// StopCFM and StopERP apply only at a stop, while CFM above applies elsewhere.
        /// </summary>
        public unsafe float StopCFM
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.StopCFM); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.StopCFM, value);
            }
        }

        public unsafe float StopERP
        {
            get { return dJointGetUniversalParam(jointID, (int)ParamType.StopERP); }
            set
            {
                dJointSetUniversalParam(jointID, (int)ParamType.StopERP, value);
            }
        }
    }
}
