using System;
using System.Runtime.InteropServices;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
    /// <summary>
    /// The base of all joints: makes the native joint of its type, attaches it to bodies
    /// and destroys it.
    /// </summary>
    public abstract class Joint
    {
        /// <summary>
        /// Null before Create and after Destroy; Destroy uses null to know the native joint is
        /// gone.
        /// </summary>
        protected unsafe dxJoint* jointID;

        #region Function

        public abstract JointType GetJointType();

        /// <summary>
        /// Creates the native joint that GetJointType names, in a world and, when group is
        /// not null, in a joint group.
        /// </summary>
        public unsafe void Create(World world, JointGroup group)
        {
            // A null group leaves the joint outside any group, so only Destroy removes it.
            dxJointGroup* groupID = group == null ? null : group.ID();
            switch (GetJointType())
            {
                case JointType.Ball: jointID = dJointCreateBall(world.ID(), groupID); break;
                case JointType.Hinge: jointID = dJointCreateHinge(world.ID(), groupID); break;
                case JointType.Slider: jointID = dJointCreateSlider(world.ID(), groupID); break;
                case JointType.Universal: jointID = dJointCreateUniversal(world.ID(), groupID); break;
                case JointType.Hinge2: jointID = dJointCreateHinge2(world.ID(), groupID); break;
                case JointType.Fixed: jointID = dJointCreateFixed(world.ID(), groupID); break;
                case JointType.Plane2D: jointID = dJointCreatePlane2D(world.ID(), groupID); break;
            }

            // Keep a handle to the managed Joint in the joint's data
            long* jointHandle = (long*)@new(sizeof(long));
            *jointHandle = GCHandle.ToIntPtr(GCHandle.Alloc(this)).ToInt64();
            // The block holds the GCHandle as a long and is zeroed by @new. The normal handle
            // keeps this Joint reachable from the native data until Destroy frees both.
            dJointSetData(jointID, jointHandle);
        }

        /// <summary>
        /// Attaches the joint to two bodies; null stands for the static world.
        /// </summary>
        public unsafe void Attach(Body body1, Body body2)
        {
            dJointAttach(jointID, body1 == null ? null : body1.ID(), body2 == null ? null : body2.ID());
        }

        /// <summary>
        /// Destroys the joint; does nothing when it is already destroyed.
        /// </summary>
        public unsafe void Destroy()
        {
            if (jointID != null)
            {
                long* jointHandle = (long*)dJointGetData(jointID);
                // The handle is freed before the block that stores its value. Contact joints have
                // no data and skip both.
                if (jointHandle != null)
                {
                    ((GCHandle)new IntPtr(*jointHandle)).Free();
                    delete(jointHandle);
                }

                dJointDestroy(jointID);
                // Clearing the pointer makes a second Destroy a no-op.
                jointID = null;
            }
        }

        /// <summary>
        /// Maps a native joint back to the Joint that Create stored in its data, or to null.
        /// </summary>
        internal static unsafe Joint FromODE(dxJoint* odeJoint)
        {
            if (odeJoint == null)
            {
                return null;
            }

            // A joint made without a managed Joint (a contact joint) has no data
            long* jointHandle = (long*)dJointGetData(odeJoint);
            if (jointHandle == null)
            {
                return null;
            }

            // Valid only between Create and Destroy, while the handle is allocated.
            return (Joint)((GCHandle)new IntPtr(*jointHandle)).Target;
        }

        #endregion

        #region Property

        /// <summary>
        /// The anchor of a ball, hinge, hinge2 or universal joint, in world coordinates.
        /// </summary>
        public virtual unsafe Vector3 Anchor
        {
            get
            {
                // Four floats because ODE writes a padded dVector3. Slider, Fixed and Plane2D
                // joints have no case below, so they return these zeros.
                float* result = stackalloc float[4] { 0f, 0f, 0f, 0f };
                switch (GetJointType())
                {
                    case JointType.Ball: dJointGetBallAnchor(jointID, result); break;
                    case JointType.Hinge: dJointGetHingeAnchor(jointID, result); break;
                    case JointType.Hinge2: dJointGetHinge2Anchor(jointID, result); break;
                    case JointType.Universal: dJointGetUniversalAnchor(jointID, result); break;
                }
                return Conversion.ConvertVector(result);
            }

            set
            {
            }
        }

        #endregion
    }
}
