/*
 * Wraps one native dContact. The constructor builds ContactGeom and SurfaceParameters views onto
 * its geom and surface members once, so all three objects share the same memory. Space makes one
 * of these per contact on its collision callback's stack, so none of them should be kept after the
 * handlers and the Collider return.
 */
using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    public class ContactInfo
    {
        #region Field

        private unsafe dContact* contact;
        private ContactGeom contactGeom;
        private SurfaceParameters surfaceParameters;

        #endregion

        #region Constructor

        public unsafe ContactInfo(dContact* contact)
        {
            this.contact = contact;
            contactGeom = new ContactGeom(&contact->geom);
            surfaceParameters = new SurfaceParameters(&contact->surface);
        }

        #endregion

        #region Property

        public ContactGeom ContactDetails
        {
            get { return contactGeom; }
        }

        public SurfaceParameters SurfaceParams
        {
            get { return surfaceParameters; }
        }

        /// <summary>
        /// Reads and writes the first friction direction in place. ODE uses it only when the
        /// surface Mode includes ContactMode.FDir1.
        /// </summary>
        public unsafe Vector3 FDir1
        {
            set
            {
                Conversion.ConvertVector(ref value, &contact->fdir1);    
            }
            get
            {
                return Conversion.ConvertVector(&contact->fdir1);
            }
        }

        #endregion

        #region ID

        public unsafe dContact* ID()
        {
            return contact;
        }

        #endregion
    }
}
