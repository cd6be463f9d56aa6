/*
 * Owns a native joint group created with dJointGroupCreate, which both constructors call, the
 * parameterless one passing 0 as the size. Clear empties the group so it can be reused, Destroy
 * releases it, and ID exposes the pointer for code that puts joints in it.
 */
using System;


namespace ODE.Joints
{
    /// <summary>
    /// Summary description for JointGroup.
    /// </summary>
    public class JointGroup
    {
        private unsafe dxJointGroup* jointGroupID;

        public unsafe JointGroup(int maxSize)
        {
            jointGroupID = Module1.dJointGroupCreate(maxSize);
        }

        public unsafe JointGroup()
        {
            jointGroupID = Module1.dJointGroupCreate(0);
        }

        public unsafe void Destroy()
        {
            Module1.dJointGroupDestroy(jointGroupID);

            // Remove from queue to execute finaliser
            GC.SuppressFinalize(this);
        }

        public unsafe void Clear()
        {
            Module1.dJointGroupEmpty(jointGroupID);
        }

        public unsafe dxJointGroup* ID()
        {
            return jointGroupID;
        }
    }
}
