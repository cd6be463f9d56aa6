using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    public class ContactInfo
    {
        #region Field

        private unsafe dContact* contact;
        private ContactGeom cntGeom;
        private SurfaceParameters srfPrm;

        #endregion

        #region Constructor

        public unsafe ContactInfo(dContact* contact)
        {
            this.contact = contact;
            cntGeom = new ContactGeom(&contact->geom);
            srfPrm = new SurfaceParameters(&contact->surface);
        }

        #endregion

        #region Property

        public ContactGeom ContactDetails
        {
            get { return cntGeom; }
        }

        public SurfaceParameters SurfaceParams
        {
            get { return srfPrm; }
        }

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
