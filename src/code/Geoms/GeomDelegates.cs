using System;

namespace ODE.Geoms
{
	/// <summary>
	/// Delegate for the ContactEvent.
	/// </summary>
	public delegate void GeomContactEventHandler(ContactEventArgs eventArgs);
}
