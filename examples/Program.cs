/*
 * Builds a world with gravity and a space holding the ground and two geoms tied to bodies; each
 * loop step finds contacts, advances the world, then clears the contacts, printing heights every
 * 25 steps.
 */
using System;
using Microsoft.Xna.Framework;
using ODE;
using ODE.Geoms;
using Plane = ODE.Geoms.Plane;

// Drops a sphere and a box onto a ground plane and prints their heights until they rest.
ManagedWrapper.Initialize();

World world = new World();
world.Gravity = new Vector3(0, 0, -9.81f);
Space space = new Space();
space.Add(new Plane(Vector3.UnitZ, 0));

Body sphere = new Body(world);
sphere.Mass = Mass.Sphere(1, 0.5f);
sphere.Position = new Vector3(0, 0, 3);
Sphere sphereGeom = new Sphere(0.5f);
sphereGeom.RigidBody = sphere;
space.Add(sphereGeom);

Body box = new Body(world);
box.Mass = Mass.Box(1, 1, 1, 1);
box.Position = new Vector3(3, 0, 5);
Box boxGeom = new Box(1, 1, 1);
boxGeom.RigidBody = box;
space.Add(boxGeom);

DefaultCollider collider = new DefaultCollider(world);
space.Collider = collider.Collide;

// The 401 steps of 0.01 s cover t = 0 to 4.00 s.
for (int step = 0; step <= 400; step++)
{
    // Contacts are created before QuickStep so that the step includes them.
    space.Collide();
    world.QuickStep(0.01f, 20);
    collider.ClearContactJoints();
    if (step % 25 == 0)
    {
        Console.WriteLine($"t = {step * 0.01f,5:F2} s   sphere z = {sphere.Position.Z:F3}   box z = {box.Position.Z:F3}");
    }
}

world.Destroy();
ManagedWrapper.Terminate();
