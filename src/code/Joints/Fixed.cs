/*
 * A fixed joint. Fix records the bodies' current relative pose, so call it after attaching. The
 * Anchor getter returns zero and its setter does nothing.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	
	public class Fixed : Joint
	{
		public override JointType GetJointType()
		{
			return JointType.Fixed;
		}

		public unsafe void Fix()
		{
			dJointSetFixed(jointID);
		}
		
        public override Vector3 Anchor
		{
			get
			{
				return Vector3.Zero;
			}
			set
			{
			}
		}
	}
}
