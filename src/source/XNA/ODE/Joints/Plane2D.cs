using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	
	/// <summary>
	/// Plane two dimensional Joint.
	/// </summary>
	public class Plane2D : Joint
	{
		// ODE has no getter for the Plane2D parameters: the values set are kept here.
		private float maxXForce, maxYForce;

		public override JointType GetJointType()
		{
			return JointType.Plane2D;
		}
		
		/// <summary>
		/// A null second body joins the body to the static world.
		/// </summary>
		public void Attach(Body body)
		{
			Attach(body, null);
		}

        /// <summary>
        /// This joint has no anchor. Reads give zero and writes are ignored.
        /// </summary>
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

        public unsafe float MaxXForce
        {
            get { return maxXForce; }
            set
            {
                maxXForce = value;
                // Stored before the native call so the getter can return it.
                dJointSetPlane2DXParam(jointID, (int)ParamType.FMax, value);
            }
        }

        public unsafe float MaxYForce
		{
            get { return maxYForce; }
			set
			{
                maxYForce = value;
                // Stored before the native call so the getter can return it.
                dJointSetPlane2DYParam(jointID, (int)ParamType.FMax, value);
			}
		}
	}
}
