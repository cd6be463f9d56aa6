/*
 * Carries one collision's data (the geom, the geom it touched and the contact array) to handlers
 * of a Geom's Collide event, which Geom.FireCollisionEvent invokes with it. Deriving from
 * CancelEventArgs also gives handlers the inherited Cancel flag.
 */
using System.ComponentModel;
using ODE.Geoms;
using ODE.Joints;

namespace ODE
{
    /// <summary>
    /// Summary description for ContactEventArgs.
    /// </summary>
    public class ContactEventArgs : CancelEventArgs
    {
        private Geom geom;
        private Geom collidingGeom;
        private ContactInfo[] contact;

        public ContactEventArgs(Geom geom, Geom collidingGeom, ContactInfo[] contactInfo)
        {
            this.geom = geom;
            this.collidingGeom = collidingGeom;
            // The array reference is stored as passed, not copied, so changes a handler makes to
            // it are seen by whoever holds the same array.
            this.contact = contactInfo;
        }

        public Geom Geom
        {
            set
            {
                geom = value;
            }
            get
            {
                return (geom);
            }
        }

        public Geom CollidingGeom
        {
            set
            {
                collidingGeom = value;
            }
            get
            {
                return (collidingGeom);
            }
        }

        public ContactInfo[] ContactInfo
        {
            get
            {
                return (contact);
            }
        }
    }
}
