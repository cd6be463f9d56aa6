/*
 * Wraps an ODE geom transform, which places one other geom in the transform's own local frame. The
 * constructor turns cleanup on, so ODE destroys the held geom together with the transform.
 * TransformGeom reads and replaces that geom, TransformGeomInfoMode passes ODE's info flag through
 * unchanged, and PointDepth always returns -1.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
    /// <summary>
    /// Geometry to another local space
    /// Transform class.
    /// </summary>
    public class Transform : Geom
    {
        #region Constructor

        public unsafe Transform()
        {
            geomID = dCreateGeomTransform(0);
            dGeomTransformSetCleanup(geomID, 1);
            Map();
        }

        #endregion
        
        #region Property
        
        public unsafe Geom TransformGeom
        {
            get { return FromODE(dGeomTransformGetGeom(geomID)); }
            set { dGeomTransformSetGeom(geomID, value.ID()); }
        }

        public unsafe int TransformGeomInfoMode
        {
            get { return dGeomTransformGetInfo(geomID); }
            set { dGeomTransformSetInfo(geomID, value); }
        }

        #endregion
        
        public override float PointDepth(float a, float b, float c)
        {
            return -1.0f;
        }
    }
}
