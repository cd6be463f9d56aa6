/*
 * A capped-cylinder geom built from a radius and a length, created outside any space. PointDepth
 * asks ODE for the signed depth of a point in it.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
    public class CappedCylinder : Geom
	{
        #region Constructor

		public unsafe CappedCylinder(float radius, float length)
		{
			geomID = dCreateCCylinder(0, radius, length);
			Map();
		}

        #endregion
		
        #region Function

        public override unsafe float PointDepth(float x, float y, float z)
        {
            return dGeomCCylinderPointDepth(geomID, x, y, z);
        }

        #endregion
	}
}
