/*
 * Views one native dSurfaceParameters through a stored pointer, and each property reads or writes
 * one field in place. Mode is a bitmask that tells ODE which other fields to use. For example, Mu2
 * counts only with ContactMode.Mu2, and Bounce and BounceVel only with ContactMode.Bounce.
 */
using System;

namespace ODE.Joints
{
    public class SurfaceParameters
    {
        #region Field

        private unsafe dSurfaceParameters* parms;

        #endregion

        #region Constructor

        public unsafe SurfaceParameters(dSurfaceParameters* parms)
        {
            this.parms = parms;
        }

        #endregion

        #region Property

		public unsafe ContactMode Mode
		{
			set { parms->mode = (int) value; }
			// Casts the raw int to the enum. A combined value such as Bounce | FrictionApprox1 =
			// 0x3004 matches no named member, so its ToString gives the number.
			get { return (ContactMode) parms->mode; }
		}

		public unsafe float Mu
		{
			set { parms->mu = value; }
			get { return parms->mu; }
		}

		public unsafe float Mu2
		{
			set { parms->mu2 = value; }
			get { return parms->mu2; }
		}

		/// <summary>
		/// Bounce runs from 0 for no rebound to 1 for the most. BounceVel is the least incoming
		/// speed that gives a rebound.
		/// </summary>
		public unsafe float Bounce
		{
			set { parms->bounce = value; }
			get { return parms->bounce; }
		}

		public unsafe float BounceVel
		{
			set { parms->bounce_vel = value; }
			get { return parms->bounce_vel; }
		}

		public unsafe float SoftERP
		{
			set { parms->soft_erp = value; }
			get { return parms->soft_erp; }
		}

		public unsafe float SoftCFM
		{
			set { parms->soft_cfm = value; }
			get { return parms->soft_cfm; }
		}

		public unsafe float Motion1
		{
			set { parms->motion1 = value; }
			get { return parms->motion1; }
		}

		public unsafe float Motion2
		{
			set { parms->motion2 = value; }
			get { return parms->motion2; }
		}

		public unsafe float Slip1
		{
			set { parms->slip1 = value; }
			get { return parms->slip1; }
		}

		public unsafe float Slip2
		{
			set { parms->slip2 = value; }
			get { return parms->slip2; }
		}

		#endregion

        #region ID

        public unsafe dSurfaceParameters* ID()
        {
            return parms;
        }

        #endregion
    }
}
