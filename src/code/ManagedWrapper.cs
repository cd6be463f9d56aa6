namespace ODE
{
    using ODE.Geoms;
    using ODE.Joints;
    
    /// <summary>
    /// Initializes and closes native ODE.
    /// </summary>
	public class ManagedWrapper
	{
		/// <summary>
		/// Call before creating any ODE object.
		/// </summary>
		public static unsafe void Initialize()
		{
            dInitODE();
		}

		/// <summary>
		/// Call last, once all spaces, geoms and joint groups are destroyed.
		/// </summary>
		public static unsafe void Terminate()
		{
			dCloseODE();
		}
	}
}
