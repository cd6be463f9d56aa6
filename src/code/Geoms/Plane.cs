using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
	/// <summary>
	/// Plane geometory.
	/// </summary>
	public class Plane : Geom
	{
        #region Constructor

		/// <summary>
		/// Create a Plane geometory.
		/// </summary>
		/// <param name="normal">The normal of the plane.</param>
		/// <param name="d">The plane constant</param>
		/// <returns>A new plane geometory.</returns>
		public unsafe Plane(Vector3 normal, float d)
		{
			// The plane holds the points p with normal·p = d.
			geomID = dCreatePlane(0, normal.X, normal.Y, normal.Z, d);
			Map();
		}

        #endregion

        #region Function
        
        /// <summary>
        /// Positive on the side away from the normal. For example, normal (0,1,0), d 0 and a point
        /// at y = -2 give 2.
        /// </summary>
        public override unsafe float PointDepth(float x, float y, float z)
        {
            return dGeomPlanePointDepth(geomID, x, y, z);
        }

        #endregion
	}
}
