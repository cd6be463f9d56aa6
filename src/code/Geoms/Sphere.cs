using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
	using Joints;
	
    /// <summary>
    /// Sphere geometory.
    /// </summary>
    public class Sphere : Geom
    {
        #region Constructor

        /// <summary>
        /// Create a Sphere geometory.
        /// </summary>
        /// <param name="radius">The radius of the sphere.</param>
        /// <returns>A new sphere geometory.</returns>
        public unsafe Sphere(float radius)
        {
            // Space 0 leaves the geom outside any space until Space.Add inserts it.
            geomID = dCreateSphere(0, radius);
            Map();
        }

        #endregion
        
        #region Property

        /// <summary>
        /// The Radius of the Sphere.
        /// </summary>
        public unsafe float Radius
        {
            get { return dGeomSphereGetRadius(geomID); }
            // Resizes the existing geom in place.
            set { dGeomSphereSetRadius(geomID, value); }
        }
        
        /// <summary>
        /// Positive inside, zero on the surface, negative outside. Radius 2 with the point at the
        /// centre gives 2.
        /// </summary>
        public override unsafe float PointDepth(float x, float y, float z)
        {
            return dGeomSpherePointDepth(geomID, x, y, z);
        }

        #endregion
    }
}
