using System;

namespace ODE
{
    using ODE.Geoms;
    using ODE.Joints;
    
    /// <summary>
    /// Manages a list (or other data structure) of geoms.
    /// </summary>
    public class Space
    {
        protected unsafe dxSpace* spaceId;
        /// <summary>
        /// When null, the Geom handlers still run but nothing else handles the contacts.
        /// </summary>
        private CollisionDelegate collider;

		/// <summary>
		/// Lets a subclass skip the simple space and create its own. The flag's value is ignored.
		/// </summary>
		protected Space(bool dummy)
		{
			collider = null;
		}
		
        /// <summary>
        /// Create a Space with no geoms in it.
        /// Internally it uses a simple unoptimized data structure.
        /// This is not great for large numbers of objects.
        /// </summary>
        public unsafe Space()
        {
            collider = null;
            spaceId = dSimpleSpaceCreate(0);
        }

        /// <summary>
        /// Destroys a space.
        /// </summary>
        public unsafe void Destroy()
        {
            dSpaceDestroy(spaceId);
        }

        /// <summary>
        /// Add a Geom to a space.
        /// </summary>
        /// <param name="geom">The geom to be added</param>
        public unsafe void Add(Geom geom)
        {
            dSpaceAdd(spaceId, geom.ID());
        }

        /// <summary>
        /// Remove a geom from a space.
        /// </summary>
        /// <param name="geom">The geom to be removed</param>
        public unsafe void Remove(Geom geom)
        {
            dSpaceRemove(spaceId, geom.ID());
        }

        /// <summary>
        /// Runs one collision pass: each pair of geoms in the space that touch raises
        /// Geom.Collide on both geoms and, unless a handler cancels, goes to the Collider.
        /// </summary>
        /// <remarks>
        /// The ContactInfo of a pair lives while its handlers and the Collider run: read it there.
        /// </remarks>
        public unsafe void Collide()
        {
            // The delegate is held in a local and kept alive until dSpaceCollide returns, so the
            // GC cannot collect it while native code calls it.
            dNearCallback callback = NearCallback;
            dSpaceCollide(spaceId, null, callback);
            GC.KeepAlive(callback);
        }

        /// <summary>
        /// At most 32 contacts are gathered per pair.
        /// </summary>
        private const int MaxContacts = 32;

        private unsafe void NearCallback(void* data, dxGeom* o1, dxGeom* o2)
        {
            // This is stack memory. The ContactInfo objects point into it and are invalid once
            // this call returns.
            dContact* contacts = stackalloc dContact[MaxContacts];
            // dCollide writes dContactGeom entries. A stride of sizeof(dContact) puts each one
            // into the geom field of its own dContact.
            int count = dCollide(o1, o2, MaxContacts, &contacts->geom, sizeof(dContact));
            if (count == 0)
            {
                return;
            }

            ContactInfo[] contactInfo = new ContactInfo[count];
            for (int i = 0; i < count; i++)
            {
                // Zeroes the surface, so handlers start from mode 0 instead of leftover stack
                // values.
                contacts[i].surface = new dSurfaceParameters();
                contactInfo[i] = new ContactInfo(&contacts[i]);
            }

            Geom geomA = Geom.FromODE(o1);
            Geom geomB = Geom.FromODE(o2);
            // Each geom sees itself first. Both share one contactInfo array, so edits by one
            // handler reach the other handler and the Collider.
            ContactEventArgs argsA = new ContactEventArgs(geomA, geomB, contactInfo);
            ContactEventArgs argsB = new ContactEventArgs(geomB, geomA, contactInfo);
            geomA.FireCollisionEvent(argsA);
            geomB.FireCollisionEvent(argsB);
            // A cancel from either handler skips the Collider.
            if (!argsA.Cancel && !argsB.Cancel && collider != null)
            {
                collider(contactInfo, geomA, geomB);
            }
        }

		/// <summary>
        /// Get the dxSpace* handle.
        /// </summary>
        /// <returns>A dxSpace*</returns>
        public unsafe dxSpace* ID()
        {
            return spaceId;
        }

        public CollisionDelegate Collider
        {
            get
            {
                return collider;
            }

            set
            {
                collider = value;
            }
        }
    }

    /// <summary>
    /// Manages a list (or other data structure) of geoms.
    /// </summary>
    public class HashSpace : Space
    {
        /// <summary>
        /// Create a Space which is good for managing large numbers of objects.
        /// </summary>
        /// <remarks>
        ///  Uses a spatial hashing data structure.
        /// </remarks>
        public unsafe HashSpace() : base(true)
        {
            // base(true) created no space, so this one is the space used.
            spaceId = dHashSpaceCreate(0);
        }
    }
}
