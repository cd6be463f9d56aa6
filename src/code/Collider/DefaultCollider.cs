/*
 * Turns the contact points of a touching geom pair into contact joints between their bodies, all
 * held in one joint group made with the collider. Collide matches CollisionDelegate, so it can be
 * assigned to Space.Collider. ClearContactJoints empties the group and drops every joint made so
 * far.
 */
using System;

namespace ODE
{
    using Geoms;
	using Joints;
	
    public class DefaultCollider
    {
        unsafe dxJointGroup* contactJointGroup;
        private World world;

        #region Constructor

        public unsafe DefaultCollider(World world)
        {
            this.world = world;
            contactJointGroup = dJointGroupCreate(0);
        }

        #endregion

        #region Public method

        public unsafe void ClearContactJoints()
        {
            dJointGroupEmpty(contactJointGroup);
        }

        public unsafe void Collide(ContactInfo[] contacts, Geom geomA, Geom geomB)
        {
            dxBody* bodyA = dGeomGetBody(geomA.ID());
            dxBody* bodyB = dGeomGetBody(geomB.ID());
            // Joints are skipped only when both geoms have bodies that a non-contact joint already
            // links. A geom with no body still gets joints, which attach the other body to the
            // world.
            if (bodyA == null || bodyB == null || dAreConnectedExcluding(bodyA, bodyB, (int) JointType.Contact) == 0)
            {
                int i;
                for (i = 0; i < contacts.Length; i++)
                {
                    // SurfaceParameter
                    dContact* cnt = contacts[i].ID();
                    // Every contact gets the same surface, 0x004 | 0x3000 = 0x3004, which
                    // overwrites any mode, bounce or mu a collision handler set earlier in the
                    // pass.
                    cnt->surface.mode = (int) (ContactMode.Bounce | ContactMode.FrictionApprox1);
                    cnt->surface.bounce = 0.5f;
                    cnt->surface.bounce_vel = 0.03f;
                    cnt->surface.mu = 1.0f;
                    // Create/Set up/Attach a ContactJoint
                    dJointAttach(dJointCreateContact(world.ID(), contactJointGroup, cnt), bodyA, bodyB);
                }
            }
        }

        #endregion
    }
}
