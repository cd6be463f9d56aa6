using System;

namespace ODE
{
    using Geoms;
    using Joints;
	
    /// <summary>
    /// Delegate for collision callback.
    /// </summary>
    /// <param name="contacts">The list of contacts.</param>
    /// <param name="geomA">The first geometry being tested.</param>
    /// <param name="geomB">The second geometry being tested.</param>
    /// <example>
    /// <code>
    /// namespace Test
    /// {
    ///   class CollisionSampleClass
    ///   {
    ///     void CollisionSample(ContactInfo[] contacts, Geom geomA, Geom geomB)
    ///     {
    ///       if((geomA is Box && geomB is Sphere ) ||
    ///          (geomA is Sphere && geomB is Box ))
    ///       {
    ///         //The sphere just hit a box!
    ///       }
    ///     }
    ///   }
    /// }
    /// </code>
    /// </example>
	public delegate void CollisionDelegate(ContactInfo[] contacts, Geom geomA, Geom geomB);
}
