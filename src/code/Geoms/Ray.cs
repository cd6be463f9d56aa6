using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
	using Joints;
	
	/// <summary>
	/// A Ray geometory.
	/// </summary>
	public class Ray : Geom
	{
        #region Constructor
        /// <summary>
        /// Create a Ray geometory.
        /// </summary>
        /// <param name="origin">The origin of the ray.</param>
        /// <param name="direction">The direction of the ray.</param>
        /// <param name="length">The length of the ray.</param>
        /// <returns>A new Ray geometory.</returns>
        public unsafe Ray(Vector3 origin, Vector3 direction, float length)
        {
            // Each setter reads the other value back, so setting Origin and then Direction keeps
            // both.
            geomID = dCreateRay(0, length);
            Origin = origin;
            Direction = direction;
            Map();
        }

        /// <summary>
        /// Create a Ray geometory.
        /// </summary>
        public unsafe Ray(float length)
        {
            geomID = dCreateRay(0, length);
            Map();
        }

        /// <summary>
        /// Create a Ray geometory of length 1.
        /// </summary>
        public unsafe Ray()
        {
            geomID = dCreateRay(0, 1);
            Map();
        }
        #endregion

		#region Property

		/// <summary>
		/// Only the first Length units from the origin collide.
		/// </summary>
		public unsafe float Length
		{
			get { return dGeomRayGetLength(geomID); }
			set { dGeomRaySetLength(geomID, value); }
		}

		/// <summary>
		/// The start of the ray.
		/// </summary>
		public unsafe Vector3 Origin
		{
			// ODE fills each vector as four floats, so the origin sits at ray and the direction at
			// ray + 4.
			get { float* ray = stackalloc float[8]; dGeomRayGet(geomID, ray, ray + 4); return Conversion.ConvertVector(ray); }
			// dGeomRaySet takes origin and direction together, so the current direction is read
			// and passed back unchanged.
			set { Vector3 direction = Direction; dGeomRaySet(geomID, value.X, value.Y, value.Z, direction.X, direction.Y, direction.Z); }
		}

		/// <summary>
		/// The direction of the ray (ODE normalizes it).
		/// </summary>
		public unsafe Vector3 Direction
		{
			get { float* ray = stackalloc float[8]; dGeomRayGet(geomID, ray, ray + 4); return Conversion.ConvertVector(ray + 4); }
			// The current origin is passed back unchanged.
			set { Vector3 origin = Origin; dGeomRaySet(geomID, origin.X, origin.Y, origin.Z, value.X, value.Y, value.Z); }
		}

        /// <summary>
        /// A ray has no inside: -1 reports every point as outside.
        /// </summary>
        public override float PointDepth(float a, float b, float c)
		{
			return -1.0f;
		}
		#endregion
	}
}
