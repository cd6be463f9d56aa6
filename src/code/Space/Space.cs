using System;

using dBodyID = System.Int32;
using dGeomID = System.Int32;
using dSpaceID = System.Int32;

namespace ODE
{
    using ODE.Geoms;
    using ODE.Joints;
    using ODE.Bodies;
    
    /// <summary>
    /// Manages a list (or other data structure) of geoms.
    /// </summary>
    public class Space
    {
        protected unsafe dxSpace* spaceId;
        private CollisionDelegate collider;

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
            spaceId = dHashSpaceCreate(0);
        }
    }
}
