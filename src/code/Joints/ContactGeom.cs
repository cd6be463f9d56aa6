/*
 * Views one native dContactGeom through a stored pointer. Each getter reads that struct and each
 * setter writes it in place, so changes reach ODE without a copy. The object is usable only while
 * the struct's memory exists.
 */
using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	using Geoms;
	
    /// <summary>
    /// Contains information the same as dContactGeom struct.
    /// </summary>
    public class ContactGeom
    {
        #region Field
        
        private unsafe dContactGeom* contactGeom;

        #endregion

        #region Constructor

        public unsafe ContactGeom(dContactGeom* contactGeom)
        {
            this.contactGeom = contactGeom;
        }

        #endregion
        
        #region Property

        public unsafe Vector3 Position
        {
            get { return Conversion.ConvertVector(&contactGeom->pos); }
            // The setter writes the three components straight into the native vector; the normal
            // setter below does the same.
            set { Conversion.ConvertVector(ref value, &contactGeom->pos); }
        }

        public unsafe Vector3 Normal
        {
            get { return Conversion.ConvertVector(&contactGeom->normal); }
            set { Conversion.ConvertVector(ref value, &contactGeom->normal); }
        }

        public unsafe float PenetrationDepth
        {
            get { return contactGeom->depth; }
            set { contactGeom->depth = value; }
        }

        public unsafe Geom Geom1
        {
            // Both geom getters map the native handle back to its managed wrapper through
            // Geom.FromODE.
            get { return Geom.FromODE(contactGeom->g1); }
        }

        public unsafe Geom Geom2
        {
            get { return Geom.FromODE(contactGeom->g2); }
        }

        #endregion

        #region ID

        public unsafe dContactGeom* ID()
        {
            return contactGeom;
        }

        #endregion
    }
}
