using System.Runtime.InteropServices;

namespace ODE
{
    // The native ODE 0.16 types (single precision: dReal is float). The dx* types are opaque:
    // only pointers to them are handed around.

    public struct dxWorld { }
    public struct dxBody { }
    public struct dxGeom { }
    public struct dxSpace { }
    public struct dxJoint { }
    public struct dxJointGroup { }
    public struct dxTriMeshData { }

    /// <summary>
    /// dMass of mass.h: the mass, its centre of gravity (a dVector3) and its inertia tensor (a dMatrix3).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct dMass
    {
        /// <summary>
        /// Passed by pointer to the mass.h functions, so field order and count must match: 1 + 4 +
        /// 12 floats, 68 bytes.
        /// </summary>
        public float mass;
        public float c, c_y, c_z, c_w;
        /// <summary>
        /// Three rows of four; the fourth float of each row is padding.
        /// </summary>
        public fixed float I[12];
    }

    /// <summary>
    /// dSurfaceParameters of contact.h.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct dSurfaceParameters
    {
        public int mode;
        /// <summary>
        /// mode is a set of ODE flags that chooses which of the fields below the solver reads; mu
        /// is always read.
        /// </summary>
        public float mu, mu2;
        public float rho, rho2, rhoN;
        public float bounce, bounce_vel;
        public float soft_erp, soft_cfm;
        public float motion1, motion2, motionN;
        public float slip1, slip2;
    }

    /// <summary>
    /// dContactGeom of collision.h. A dVector3 is four floats: its first is the named field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct dContactGeom
    {
        public float pos, pos_y, pos_z, pos_w;
        public float normal, normal_y, normal_z, normal_w;
        public float depth;
        /// <summary>
        /// Pointer size makes this layout, and dContact's, differ between 32- and 64-bit processes.
        /// </summary>
        public dxGeom* g1, g2;
        public int side1, side2;
    }

    /// <summary>
    /// dContact of contact.h.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct dContact
    {
        public dSurfaceParameters surface;
        public dContactGeom geom;
        public float fdir1, fdir1_y, fdir1_z, fdir1_w;
    }

    /// <summary>
    /// dNearCallback of collision_space.h.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void dNearCallback(void* data, dxGeom* o1, dxGeom* o2);
}
