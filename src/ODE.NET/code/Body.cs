using System;
using System.Runtime.InteropServices;
using ODE.Geoms;
using ODE.Joints;
using Microsoft.Xna.Framework;

namespace ODE
{
    /// <summary>
    /// Summary description for Body.
    /// </summary>
    public class Body
    {
        /// <summary>
        /// Native body handle. It is null only after Destroy, and members other than Destroy pass
        /// it to native calls without checking.
        /// </summary>
        private unsafe dxBody* bodyID;

        /// <summary>
        /// The neat simple initialiser for the body.
        /// </summary>
        public unsafe Body(World world)
        {
            // The body belongs to the world's native simulation, so world.ID() must already be
            // valid here.
            bodyID = Module1.dBodyCreate(world.ID());
            // A native slot holds a GCHandle to this wrapper, so FromODE and Geom.GetBody can map
            // a native body back to this object. A normal GCHandle roots the wrapper until Destroy
            // frees it.
            long* bodyHandlePtr = (long*)Module1.@new(sizeof(long));

            *bodyHandlePtr =
                GCHandle.ToIntPtr(GCHandle.Alloc(this)).ToInt64();

            // The body data holds a pointer to the slot, not the handle itself. Every reader must
            // dereference it as a long*.
            Module1.dBodySetData(bodyID, bodyHandlePtr);
        }

        /// <summary>
        /// Open Dynamics Engine internal body destroy function
        /// </summary>
        public unsafe void Destroy()
        {
            // A second Destroy call sees null and does nothing.
            if (bodyID != null)
            {
                // Destroy all joints attatched to this body.
                dxJoint* aJoint = Module1.dBodyGetJoint(bodyID, 0);
                // Index walk over the body's joints, ending when the native call returns null.
                // Destroying a managed joint is taken to detach it from this body, so the list
                // shifts down and i is stepped back. Unmanaged joints are stepped over. Example
                // with [A managed, B unmanaged, C managed]: A goes and index 0 now holds B; B is
                // skipped to index 1, which holds C; C goes and index 1 is null.
                for (int i = 1; aJoint != null; i++)
                {
                    // Get a managed Joint from our internal one.
                    Joint j = Joint.FromODE(aJoint);

                    // If j is null then there isn't a managed Joint attached.
                    if (j != null)
                    {
                        // Remove the reference.
                        j.Destroy();

                        // The next joint now stands at the index of the one destroyed.
                        i--;
                    }

                    aJoint = Module1.dBodyGetJoint(bodyID, i);
                }

                // Get handle to the IntPtr to our object 
                long* bodyHandle = (long*)Module1.dBodyGetData(bodyID);


                // The handle is read from the native body, so this must run before dBodyDestroy.
                // It is freed before the slot is zeroed and deleted.
                if (bodyHandle != null)
                {
                    // Create GCHandle and assign to TmpHandle
                    IntPtr tmpHandle = new IntPtr(*bodyHandle);
                    // Explicit conversion turns the stored IntPtr back into the handle that the
                    // constructor allocated.
                    GCHandle handle = (GCHandle)tmpHandle;


                    // Free the handle to prevent a memory leak
                    // this is only done inbody object destruction
                    handle.Free();


                    // Clear IntPtr
                    *bodyHandle = 0;


                    // Cleanup Memory
                    Module1.delete(bodyHandle);
                }

                // Native destruction comes last, because the joint walk and the data lookup above
                // both need the body alive.
                Module1.dBodyDestroy(bodyID);
                GC.SuppressFinalize(this);
                // Nulling makes a repeat Destroy a no-op.
                bodyID = null;
            }
        }

        public unsafe dxBody* ID()
        {
            return bodyID;
        }

        public unsafe void AddForce(Vector3 force)
        {
            // An auto disabled body does not respond to any force applied to it,
            // so we need to check that it is enabled before we apply any forces
            this.EnableIfAutoDisabled();
            Module1.dBodyAddForce(bodyID, force.X, force.Y, force.Z);
        }

        public unsafe void AddForce(float fX, float fY, float fZ)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddForce(bodyID, fX, fY, fZ);
        }

        public unsafe void AddRelativeForce(Vector3 force)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForce(bodyID, force.X, force.Y, force.Z);
        }

        public unsafe void AddRelativeForce(float fX, float fY, float fZ)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForce(bodyID, fX, fY, fZ);
        }

        public unsafe void AddForceAtPosition(Vector3 force, Vector3 pos)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddForceAtPos(bodyID, force.X, force.Y, force.Z, pos.X, pos.Y, pos.Z);
        }

        public unsafe void AddForceAtPosition(float fX, float fY, float fZ, float pX, float pY, float pZ)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddForceAtPos(bodyID, fX, fY, fZ, pX, pY, pZ);
        }

        public unsafe void AddRelativeForceAtPosition(Vector3 force, Vector3 pos)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForceAtPos(bodyID, force.X, force.Y, force.Z, pos.X, pos.Y, pos.Z);
        }

        public unsafe void AddRelativeForceAtPosition(float fX, float fY, float fZ, float pX, float pY, float pZ)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForceAtPos(bodyID, fX, fY, fZ, pX, pY, pZ);
        }

        public unsafe void AddRelativeForceAtRelativePosition(Vector3 force, Vector3 pos)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForceAtRelPos(bodyID, force.X, force.Y, force.Z, pos.X, pos.Y, pos.Z);
        }

        public unsafe void AddRelativeForceAtRelativePosition(float fX, float fY, float fZ, float pX, float pY, float pZ)
        {
            // See comment in AddForce for reasoning
            this.EnableIfAutoDisabled();
            Module1.dBodyAddRelForceAtRelPos(bodyID, fX, fY, fZ, pX, pY, pZ);
        }

        /// <summary>
        /// Apply linear drag to the body. The coefficient is calculated based around the velocity of the body.
        /// </summary>
        /// <param name="dragCoefX">The body will react on movement in the X axis.</param>
        /// <param name="dragCoefY">The body will react on movement in the Y axis.</param>
        /// <param name="dragCoefZ">The body will react on movement in the Z axis.</param>
        public unsafe void ApplyLinearVelocityDrag(float dragCoefX, float dragCoefY, float dragCoefZ)
        {
            // Create the vector to apply - negate the velocity by the drag coef
            Vector3 dragVector = Conversion.ConvertVector(Module1.dBodyGetLinearVel(bodyID));
            // Drag force is minus coefficient times velocity, per axis. Example: velocity (2, 0,
            // -4) with coefficients (0.5, 1, 1) gives force (-1, 0, 4). Going through AddForce
            // wakes an auto-disabled body.
            dragVector.X *= dragCoefX * -1f;
            dragVector.Y *= dragCoefY * -1f;
            dragVector.Z *= dragCoefZ * -1f;
            // Apply the force to the centre of gravity.
            AddForce(dragVector);
        }

        public unsafe void ApplyLinearVelocityDrag(float dragCoef)
        {
            // Create the vector to apply - negate the velocity by the drag coef - we can do this in one operation when 
            // we don't have to deal with 3 individual axes.
            Vector3 dragVector = Conversion.ConvertVector(Module1.dBodyGetLinearVel(bodyID));
            // Same as the per-axis version with one coefficient. Example: velocity (2, 0, -4) with
            // 0.5 gives (-1, 0, 2).
            dragVector = Vector3.Multiply(dragVector, dragCoef * -1f);
            // Apply the force to the centre of gravity.
            this.AddForce(dragVector);
        }

        public unsafe void ApplyAngularVelocityDrag(float dragCoefX, float dragCoefY, float dragCoefZ)
        {
            // Create the vector to apply - negate the velocity by the drag coef
            Vector3 dragVector = Conversion.ConvertVector(Module1.dBodyGetAngularVel(bodyID));
            // Unlike linear drag, this torque goes straight to native and does not pass through
            // EnableIfAutoDisabled.
            dragVector.X *= dragCoefX * -1f;
            dragVector.Y *= dragCoefY * -1f;
            dragVector.Z *= dragCoefZ * -1f;
            // Apply the torque.
            Module1.dBodyAddTorque(bodyID, dragVector.X, dragVector.Y, dragVector.Z);
        }

        public unsafe void ApplyAngularVelocityDrag(float dragCoef)
        {
            // Create the vector to apply - negate the velocity by the drag coef - we can do this in one operation when 
            // we don't have to deal with 3 individual axes.
            Vector3 dragVector = Conversion.ConvertVector(Module1.dBodyGetAngularVel(bodyID));
            dragVector = Vector3.Multiply(dragVector, dragCoef * -1f);
            // Apply the torque.
            Module1.dBodyAddTorque(bodyID, dragVector.X, dragVector.Y, dragVector.Z);
        }

        public unsafe void AddTorque(Vector3 torque)
        {
            // Torque calls do not wake an auto-disabled body, unlike the force methods.
            Module1.dBodyAddTorque(bodyID, torque.X, torque.Y, torque.Z);
        }

        public unsafe void AddTorque(float fX, float fY, float fZ)
        {
            Module1.dBodyAddTorque(bodyID, fX, fY, fZ);
        }

        public unsafe void AddRelativeTorque(Vector3 torque)
        {
            Module1.dBodyAddRelTorque(bodyID, torque.X, torque.Y, torque.Z);
        }

        public unsafe void AddRelativeTorque(float fX, float fY, float fZ)
        {
            Module1.dBodyAddRelTorque(bodyID, fX, fY, fZ);
        }

        public unsafe bool ConnectedTo(Body body, JointType ignoredJointType)
        {
            // body must not be null, since its field is read directly. A nonzero result means a
            // joint of a type other than ignoredJointType connects them.
            return Module1.dAreConnectedExcluding(bodyID, body.bodyID, (int)ignoredJointType) != 0;
        }

        public unsafe bool ConnectedTo(Body body)
        {
            return Module1.dAreConnected(bodyID, body.bodyID) != 0;
        }

        public unsafe Mass Mass
        {
            get
            {
                // Returns a new Mass filled from the body. Changing it has no effect until it is
                // assigned back through the setter.
                return Mass.FromBody(this);
            }

            set
            {
                // value must not be null. Its native block is passed to the body.
                dMass* odeMass = value.ID();
                Module1.dBodySetMass(ID(), odeMass);
            }
        }

        public unsafe bool InfluencedByGravity
        {
            get
            {
                return Module1.dBodyGetGravityMode(bodyID) != 0;
            }

            set
            {
                Module1.dBodySetGravityMode(bodyID, value ? 1 : 0);
            }
        }

        public unsafe bool Enabled
        {
            get
            {
                return Module1.dBodyIsEnabled(bodyID) != 0;
            }

            set
            {
                if (value)
                {
                    Module1.dBodyEnable(bodyID);
                }
                else
                {
                    Module1.dBodyDisable(bodyID);
                }
            }
        }

        public unsafe Vector3 Position
        {
            get
            {
                return Conversion.ConvertVector(Module1.dBodyGetPosition(bodyID));
            }

            set
            {
                Module1.dBodySetPosition(bodyID, value.X, value.Y, value.Z);
            }
        }

        public unsafe Matrix Rotation
        {
            get
            {
                return Conversion.ConvertMatrix(Module1.dBodyGetRotation(bodyID));
            }
        }

        public unsafe Vector3 Velocity
        {
            get
            {
                return Conversion.ConvertVector(Module1.dBodyGetLinearVel(bodyID));
            }

            set
            {
                Module1.dBodySetLinearVel(bodyID, value.X, value.Y, value.Z);
            }
        }

        public unsafe Vector3 AngularVelocity
        {
            get
            {
                return Conversion.ConvertVector(Module1.dBodyGetAngularVel(bodyID));
            }

            set
            {
                Module1.dBodySetAngularVel(bodyID, value.X, value.Y, value.Z);
            }
        }

        public unsafe bool FiniteRotationEnabled
        {
            get
            {
                return Module1.dBodyGetFiniteRotationMode(bodyID) != 0;
            }

            set
            {
                Module1.dBodySetFiniteRotationMode(bodyID, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Write-only, because no getter is exposed.
        /// </summary>
        public unsafe Vector3 FiniteRotationAxis
        {
            set
            {
                Module1.dBodySetFiniteRotationAxis(bodyID, value.X, value.Y, value.Z);
            }
        }


        #region Auto Disable

        /// <summary>
        /// Determines whether the body can  auto disable.
        /// </summary>
        public unsafe bool AutoDisable
        {
            get
            {
                return Module1.dBodyGetAutoDisableFlag(bodyID) != 0;
            }

            set
            {
                Module1.dBodySetAutoDisableFlag(bodyID, value ? 1 : 0);
            }
        }

        /// <summary>
        /// The threshold below which the body will be considered to be still.
        /// </summary>
        public unsafe float AutoDisableLinearThreshold
        {
            get
            {
                return Module1.dBodyGetAutoDisableLinearThreshold(bodyID);
            }

            set
            {
                Module1.dBodySetAutoDisableLinearThreshold(bodyID, value);
            }
        }

        /// <summary>
        /// The threshold below which the body will be considered to be still.
        /// </summary>
        public unsafe float AutoDisableAngularThreshold
        {
            get
            {
                return Module1.dBodyGetAutoDisableAngularThreshold(bodyID);
            }

            set
            {
                Module1.dBodySetAutoDisableAngularThreshold(bodyID, value);
            }
        }

        /// <summary>
        /// The number of steps of time since the geom has been below the threshold that the body will auto disable at.
        /// </summary>
        public unsafe int AutoDisableSteps
        {
            get
            {
                return Module1.dBodyGetAutoDisableSteps(bodyID);
            }

            set
            {
                Module1.dBodySetAutoDisableSteps(bodyID, value);
            }
        }

        /// <summary>
        /// The cumulative lots of time the body has been below a velocity to be considered not moving.
        /// </summary>
        public unsafe float AutoDisableTime
        {
            get
            {
                return Module1.dBodyGetAutoDisableTime(bodyID);
            }

            set
            {
                Module1.dBodySetAutoDisableTime(bodyID, value);
            }
        }

        /// <summary>
        /// Set the body's auto disable characteristics to default values.
        /// </summary>
        public unsafe void AutoDisableSetDefaults()
        {
            Module1.dBodySetAutoDisableDefaults(bodyID);
        }
        #endregion

        /// <summary>
        /// Returns null for a null body or for a body whose data slot was never set, such as one
        /// not created by this class.
        /// </summary>
        internal static unsafe Body FromODE(dxBody* odeBody)
        {
            if (odeBody == null)
            {
                return null;
            }

            // Get the data
            long* bodyHandle = (long*)Module1.dBodyGetData(odeBody);

            if (bodyHandle == null)
            {
                return null;
            }


            // Get our handle to the managed Body
            IntPtr tmpHandle = new IntPtr(*bodyHandle);
            GCHandle gmch = (GCHandle)tmpHandle;
            return (Body)gmch.Target;
        }

        /// <summary>
        /// Wakes the body only when it is disabled and its auto-disable flag is set. A body
        /// disabled through Enabled = false with auto-disable off stays disabled.
        /// </summary>
        private unsafe void EnableIfAutoDisabled()
        {
            if ((Module1.dBodyIsEnabled(bodyID) == 0) && (Module1.dBodyGetAutoDisableFlag(bodyID) != 0))
            {
                Module1.dBodyEnable(bodyID);
            }
        }
    } // close class
} // close namespace
