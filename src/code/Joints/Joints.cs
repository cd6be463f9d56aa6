using System;

using Microsoft.Xna.Framework;

namespace ODE.Joints
{
	/// <summary>
	/// Joint Type.
	/// </summary>
	public enum JointType
	{
		/// <summary>
		/// Not an ODE joint type. Codes 8 and 10 have no entry here.
		/// </summary>
		Undefined = -1,
		/// <summary>
		/// Ball joint.
		/// </summary>
		Ball = 1,
		/// <summary>
		/// Hinge joint.
		/// </summary>
		Hinge = 2,
		/// <summary>
		/// Slider Joint.
		/// </summary>
		Slider = 3,
		/// <summary>
		/// Contact Joint.
		/// </summary>
		Contact = 4,
		/// <summary>
		/// Universal Joint.
		/// </summary>
		Universal = 5,
		/// <summary>
		/// Hinge2 Joint.
		/// </summary>
		Hinge2 = 6,
		/// <summary>
		/// Fixed Joint.
		/// </summary>
		Fixed = 7,
		/// <summary>
		/// Angular motor Joint.
		/// </summary>
		AngularMotor = 9,
		/// <summary>
		/// Plane two dimensional Joint.
		/// </summary>
		Plane2D = 11
	}
	
	/// <summary>
	/// Angular motor mode.
	/// </summary>
	public enum AngularMotorType
	{
		/// <summary>
		/// User takes axes and angles set by hand. Euler derives them from the bodies.
		/// </summary>
		User = 0,
		Euler = 1
	}
	
	/// <summary>
	/// Contact Mode.
	/// </summary>
	public enum ContactMode
	{
		/// <summary>
		/// These are bit flags, combined with |.
		/// </summary>
		Mu2                  = 0x001,
		FDir1                = 0x002,
		Bounce               = 0x004,
		SoftERP              = 0x008,
		SoftCFM              = 0x010,
		Motion1              = 0x020,
		Motion2              = 0x040,
		Slip1                = 0x100,
		Slip2                = 0x200,
		FrictionApprox1_1    = 0x1000,
		FrictionApprox1_2    = 0x2000,
		/// <summary>
		/// 0x3000 is FrictionApprox1_1 | FrictionApprox1_2.
		/// </summary>
		FrictionApprox1      = 0x3000,
		/// <summary>
		/// Being zero, it never tests as set with &amp;. It means that neither approximation bit is
		/// set.
		/// </summary>
		FrictionApprox0      = 0x0000
	}

	/// <summary>
	/// Joint parameter (dParam of ODE's common.h).
	/// </summary>
	public enum ParamType
	{
		/// <summary>
		/// Codes 3 and 4 have no entry.
		/// </summary>
		LoStop        = 0,
		HiStop        = 1,
		Vel           = 2,
		FMax          = 5,
		FudgeFactor   = 6,
		Bounce        = 7,
		CFM           = 8,
		StopERP       = 9,
		StopCFM       = 10,
		SuspensionERP = 11,
		SuspensionCFM = 12,
		/// <summary>
		/// Adding 0x100 addresses the second axis, for example FMax2 = 0x105.
		/// </summary>
		LoStop2       = 0x100 + LoStop,
		HiStop2       = 0x100 + HiStop,
		Vel2          = 0x100 + Vel,
		FMax2         = 0x100 + FMax
	}
}
