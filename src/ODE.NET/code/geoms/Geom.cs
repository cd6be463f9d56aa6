using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
    /// <summary>
    /// Geom is a 3d geometry primitive.
    /// <p>
    /// This is the abstract base class representing all geometry objects.
    /// </summary>
    /// <remarks>
    /// This is an abstract class for 3d primitives. Be it boxes, triangle
    /// meshes etc. The static methods on Geom are used internally by all
    /// geometry classes. This class only implements behaviour common
    /// to all concrete geometry classes. For a detailed behaviour see the
    /// individual concrete classes.
    /// </remarks>
    public abstract class Geom
    {
        /// <summary>
        /// Null until a derived class creates the native geom. Map must then be called so FromODE
        /// can find this wrapper.
        /// </summary>
        protected unsafe dxGeom* geomID;

        private GeomContactEventHandler collideEvent;

        /// <overloads>
        /// Returns the minimum distance from point (x,y,z) to
        /// the given geometry object. 
        /// </overloads>
        /// <summary>
        /// Returns the minimum distance from point (x,y,z) to
        /// the given geometry object. 
        /// </summary>
        /// <remarks>
        /// If the point (x,y,z) is inside the geometry object the
        /// distance returned will be negative. The contact position
        /// on the geom will be written into contactPos and the surface
        /// normal will be written into contactNormal.
        /// </remarks>
        public abstract float PointDepth(float x, float y, float z);


        /// <summary>
        /// Sets the body of a <see cref="Geom"/>.
        /// </summary>
        private unsafe void SetBody(Body body)
        {
            // Passing null detaches the geom from any body.
            Module1.dGeomSetBody(geomID, body == null ? null : body.ID());
        }

        /// <summary>
        /// Retrieves the body attached to this <see cref="Geom"/>.
        /// </summary>
        /// <returns>The body attached to this <see cref="Geom"/>.</returns>
        private unsafe Body GetBody()
        {
            dxBody* odeBody = Module1.dGeomGetBody(geomID);
            if (odeBody == null)
                return null;

            // Get the data
            void* bodyhnd = Module1.dBodyGetData(odeBody);
            // A body with no data slot was not created by Body, so no wrapper is returned.
            if (bodyhnd == null)
                return null;


            // Get handle to body object
            IntPtr tmpHandle = new IntPtr(*(long*)bodyhnd);
            GCHandle gmch = (GCHandle)tmpHandle;


            // return body object
            return (Body)gmch.Target;
        }

        /// <summary>
        /// The base class leaves geomID null. Derived constructors must set it before calling Map.
        /// </summary>
        protected unsafe Geom()
        {
            // Initialise events
            collideEvent = null;

            // Clean geomID just in case
            geomID = null;
        }

        /// <summary>
        /// Create Managed Geom Object
        /// </summary>
        protected unsafe void Map()
        {
            // Same slot-and-GCHandle scheme as Body. The handle roots this geom until Destroy
            // frees it, and Map should run once, after geomID is set.
            long* geomHandle = (long*)Module1.@new(sizeof(long));


            // Create Handle to the managed Geom and assign it as pointer to
            // the newly created handle
            *geomHandle =
                GCHandle.ToIntPtr(GCHandle.Alloc(this)).ToInt64();

            Module1.dGeomSetData(geomID, geomHandle);
        }

        /// <overloads>
        /// Returns the minimum distance from point (x,y,z) to
        /// the given geometry object. 
        /// </overloads>
        /// <summary>
        /// Returns the minimum distance from point (x,y,z) to
        /// the given geometry object. 
        /// </summary>
        /// <remarks>
        /// If the point (x,y,z) is inside the geometry object the
        /// distance returned will be negative. The contact position
        /// on the geom will be written into contactPos and the surface
        /// normal will be written into contactNormal.
        /// </remarks>
        public float PointDepth(Vector3 point)
        {
            return PointDepth(point.X, point.Y, point.Z);
        }

        public unsafe dxGeom* ID()
        {
            return geomID;
        }

        /// <overloads>Destroys this <see cref="Geom"/>.</overloads>
        /// <summary>
        /// Destroys this <see cref="Geom"/>.
        /// </summary>
        public virtual unsafe void Destroy()
        {
            // Get the managed Geom object
            long* geomHandle = (long*)Module1.dGeomGetData(geomID);


            // De-reference data
            if (geomHandle != null)
            {
                // Create GCHandle and assing to TmpHandle
                IntPtr tmpHandle = new IntPtr(*geomHandle);
                // The handle is read from the native geom, so it is freed before dGeomDestroy. The
                // slot is zeroed and deleted afterwards.
                GCHandle handle = (GCHandle)tmpHandle;


                // Free the handle to prevent a memory leak
                handle.Free();


                // Clear IntPtr
                *geomHandle = 0;


                // Cleanup memory
                Module1.delete(geomHandle);
            }


            // Destroy object
            if (geomID != null)
            {
                // geomID is then nulled, so a second Destroy skips the native destroy call.
                Module1.dGeomDestroy(geomID);
            }


            // Clear to null
            geomID = null;
        }

        public Body RigidBody
        {
            get
            {
                return GetBody();
            }

            set
            {
                SetBody(value);
            }
        }

        public unsafe bool InSpace
        {
            get
            {
                return (null != Module1.dGeomGetSpace(geomID));
            }
        }

        public unsafe bool Enabled
        {
            set
            {
                if (value)
                {
                    Module1.dGeomEnable(geomID);
                }
                else
                {
                    Module1.dGeomDisable(geomID);
                }
            }

            get
            {
                return Module1.dGeomIsEnabled(geomID) != 0;
            }
        }

        public unsafe Vector3 Position
        {
            get
            {
                return Conversion.ConvertVector(Module1.dGeomGetPosition(geomID));
            }

            set
            {
                Module1.dGeomSetPosition(geomID, value.X, value.Y, value.Z);
            }
        }

        public unsafe Matrix Rotation
        {
            get
            {
                return Conversion.ConvertMatrix(Module1.dGeomGetRotation(geomID));
            }
        }

		/// <summary>
		/// Flags and UserData live only on the managed object and are never passed to native code.
		/// </summary>
		public int Flags {get; set;}

		public object UserData {get; set;}

		public unsafe int ClassID
		{
			get
			{
				// Compare the result against the static class ID properties below.
				return Module1.dGeomGetClass(geomID);
			}
		}

        /** Get the category bitfield of a geom.
          *@ingroup collide
          */

        public unsafe uint CategoryBits
        {
            // Two geoms are tested for collision only if (cat1 & col2) or (cat2 & col1) is
            // nonzero. Example: a with cat 1 and col 2, and b with cat 2 and col 0: 2 & 2 is
            // nonzero, so they are tested.
            get
            {
                return Module1.dGeomGetCategoryBits(geomID);
            }

            set
            {
                Module1.dGeomSetCategoryBits(geomID, value);
            }
        }

        /** Get the collide bitfield of a geom.
          *@ingroup collide
          */

        public unsafe uint CollideBits
        {
            get
            {
                return Module1.dGeomGetCollideBits(geomID);
            }

            set
            {
                Module1.dGeomSetCollideBits(geomID, value);
            }
        }

        /// <summary>
        /// These constants must match the native class numbers that ClassID returns.
        /// </summary>
        public static int SphereClassID
        {
            get
            {
                return 0;	/* dSphereClass */
            }
        }

        public static int BoxClassID
        {
            get
            {
                return 1;	/* dBoxClass */
            }
        }

        public static int CappedCylinderClassID
        {
            get
            {
                return 2;	/* dCappedCylinderClass */
            }
        }

        public static int CylinderClassID
        {
            get
            {
                return 3;	/* dCylinderClass */
            }
        }

        public static int RayClassID
        {
            get
            {
                return 5;	/* dRayClass */
            }
        }

        public static int TriMeshClassID
        {
            get
            {
                return 8;	/* dTriMeshClass */
            }
        }

        public static int TransformClassID
        {
            get
            {
                return 7;
            }
        }

        internal void FireCollisionEvent(ContactEventArgs eventArgs)
        {
            // Copying to a local keeps a concurrent remove from nulling the delegate between the
            // check and the call.
            GeomContactEventHandler handler = collideEvent;
            if (handler != null)
            {
                handler(eventArgs);
            }
        }


        // Geom Only Overload
        internal static unsafe Geom FromODE(dxGeom* odeGeom)
        {
            // Returns null for a null geom or for one never passed through Map.
            if (odeGeom == null)
            {
                return null;
            }


            // Get the data
            long* geomHandle = (long*)Module1.dGeomGetData(odeGeom);


            if (geomHandle == null)
            {
                return null;
            }


            // Get our handle to the managed Geom
            IntPtr tmpHandle = new IntPtr(*geomHandle);
            GCHandle gmch = (GCHandle)tmpHandle;


            return (Geom)gmch.Target;
        }


        /// <summary>
        /// Geom.Collide Event.
        /// </summary>
        public event GeomContactEventHandler Collide
        {
            // Synchronized add and remove lock on this instance, so subscribers on different
            // threads don't lose updates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                collideEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                collideEvent -= value;
            }
        }
    } // close class
} // close namespace
