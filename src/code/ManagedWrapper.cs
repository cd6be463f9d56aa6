namespace ODE
{
    using ODE.Geoms;
    using ODE.Joints;
    
    /// <summary>
    /// Initializes and terminates the C runtime of the native library.
    /// </summary>
	public class ManagedWrapper
	{
		public static unsafe void Initialize()
		{
            __crt_dll_initialize();
		}

		public static unsafe void Terminate()
		{
			__crt_dll_terminate();
		}
	}
}
