using Microsoft.Xna.Framework;
using ODE.Geoms;

namespace ODE
{
    /// <summary>
    /// Summary description for World.
    /// </summary>
    public class World
    {
        private unsafe dxWorld* worldId;

        /// <summary>
        /// Creates a world with no bodies in it.
        /// </summary>
        public unsafe World()
        {
            // Bodies and joint creation take this pointer from ID().
            worldId = Module1.dWorldCreate();
        }

        public unsafe void Destroy()
        {
            // now destroy the world
            Module1.dWorldDestroy(worldId);
        }


        /// <summary>
        /// Steps the world forward by dt.
        /// </summary>
        public unsafe void TimeStep(float dt)
        {
            // Do time stepping
            Module1.dWorldStep(worldId, dt);
        }


        /// <summary>
        /// http://www.ode.org/old_list_archives/2005-December/017165.html
        /// </summary>
        public unsafe void QuickStep(float dt, int iterations)
        {
            // Set some quickstep step size settings
            Module1.dWorldSetQuickStepNumIterations(worldId, iterations);

            // Do time stepping
            Module1.dWorldQuickStep(worldId, dt);
        }

        public unsafe dxWorld* ID()
        {
            return worldId;
        }

        /// <summary>
        /// Write-only, because no getter is exposed.
        /// </summary>
        public unsafe Vector3 Gravity
        {
            set
            {
                Module1.dWorldSetGravity(worldId, value.X, value.Y, value.Z);
            }
        }

        public unsafe float ERP
        {
            get
            {
                return Module1.dWorldGetERP(worldId);
            }

            set
            {
                Module1.dWorldSetERP(worldId, value);
            }
        }

        public unsafe float CFM
        {
            get
            {
                return Module1.dWorldGetCFM(worldId);
            }

            set
            {
                Module1.dWorldSetCFM(worldId, value);
            }
        }

        /// <summary>
        /// The world's auto-disable values are what Body.AutoDisableSetDefaults copies into a body.
        /// </summary>
        public unsafe bool AutoDisable
        {
            get
            {
                return Module1.dWorldGetAutoDisableFlag(worldId) != 0;
            }

            set
            {
                Module1.dWorldSetAutoDisableFlag(worldId, value ? 1 : 0);
            }
        }

        /// <summary>
        /// The threshold below which the body will be considered to be still.
        /// </summary>
        public unsafe float AutoDisableLinearThreshold
        {
            get
            {
                return Module1.dWorldGetAutoDisableLinearThreshold(worldId);
            }

            set
            {
                Module1.dWorldSetAutoDisableLinearThreshold(worldId, value);
            }
        }

        /// <summary>
        /// The threshold below which the body will be considered to be still.
        /// </summary>
        public unsafe float AutoDisableAngularThreshold
        {
            get
            {
                return Module1.dWorldGetAutoDisableAngularThreshold(worldId);
            }

            set
            {
                Module1.dWorldSetAutoDisableAngularThreshold(worldId, value);
            }
        }

        /// <summary>
        /// The number of steps of time since the geom has been below the threshold that the body will auto disable at.
        /// </summary>
        public unsafe int AutoDisableSteps
        {
            get
            {
                return Module1.dWorldGetAutoDisableSteps(worldId);
            }

            set
            {
                Module1.dWorldSetAutoDisableSteps(worldId, value);
            }
        }

        /// <summary>
        /// The cumulative lots of time the body has been below a velocity to be considered not moving.
        /// </summary>
        public unsafe float AutoDisableTime
        {
            get
            {
                return Module1.dWorldGetAutoDisableTime(worldId);
            }

            set
            {
                Module1.dWorldSetAutoDisableTime(worldId, value);
            }
        }
    }
}
