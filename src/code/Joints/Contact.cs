/*
 * A contact joint type. Its Anchor setter passes the point to ODE's ball-anchor setter on this
 * joint's handle.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	using Geoms;

    public class Contact : Joint
    {
		public override JointType GetJointType()
		{
			return JointType.Contact;
		}

        public override unsafe Vector3 Anchor
        {
            set
            {
                dJointSetBallAnchor(jointID, value.X, value.Y, value.Z);
            }
        }
    }
}
