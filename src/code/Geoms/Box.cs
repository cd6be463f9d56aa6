using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
	using Joints;
	
	/// <summary>
	/// Box geometory.
	/// </summary>
	public class Box : Geom
	{
        #region Constructor

		/// <summary>
		/// Create a Box geometory.
		/// </summary>
		/// <param name="xsize">The x size of the Box.</param>
		/// <param name="ysize">The y size of the Box.</param>
		/// <param name="zsize">The z size of the Box.</param>
		/// <returns>A new Box geometory.</returns>
        public unsafe Box(float xsize, float ysize, float zsize)
        {
			// Space 0 leaves the geom outside any space until Space.Add inserts it. Map runs only
			// once geomID holds the new geom.
			geomID = dCreateBox(0, xsize, ysize, zsize);
			Map();
        }

        #endregion
		
        #region Function
        
        /// <summary>
        /// Positive inside the box, zero on its surface, negative outside.
        /// </summary>
        public override unsafe float PointDepth(float x, float y, float z)
        {
            return dGeomBoxPointDepth(geomID, x, y, z);
        }

        #endregion
		
		#region Property

        /// <summary>
        /// Set the size of the box.
        /// </summary>
		public unsafe Vector3 Size
		{
			// Write-only. The values are full edge lengths along x, y and z.
			set
			{
                dGeomBoxSetLengths(geomID, value.X, value.Y, value.Z);
			}
		}
		#endregion
	}
}
