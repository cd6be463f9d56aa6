using System;
using Microsoft.Xna.Framework;
using ODE;
using Xunit;

// ODE's global collision caches are not thread-safe in this build: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ODE.Tests
{
    /// <summary>
    /// Starts ODE and makes a world for each test, as a user's program would.
    /// </summary>
    public abstract class OdeTest : IDisposable
    {
        protected const float G = 9.81f;
        protected readonly World world;

        protected OdeTest()
        {
            // ODE starts before the world is made. Dispose undoes these in reverse order.
            ManagedWrapper.Initialize();
            world = new World();
        }

        public void Dispose()
        {
            world.Destroy();
            ManagedWrapper.Terminate();
        }

        protected Body NewBody(Vector3 position, Mass mass = null)
        {
            Body body = new Body(world);
            // The default is density 1 and radius 0.5, a mass of about 0.524.
            body.Mass = mass ?? Mass.Sphere(1, 0.5f);
            body.Position = position;
            return body;
        }

        protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-4f)
        {
            // This compares by distance, so the tolerance bounds the whole error, not each axis.
            Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
        }
    }
}
