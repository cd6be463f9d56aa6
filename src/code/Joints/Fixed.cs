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
				Vector3 vec3 = new Vector3(0, 0, 0);
				return vec3;
			}
			set
			{
			}
		}
	}
}
