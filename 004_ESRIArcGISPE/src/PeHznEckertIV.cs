/*
 * Registers horizon, default, pole-info and extent callbacks for one projection under a numeric
 * code. The geographic horizon comes from a shared cylindrical routine; the projected horizon is a
 * world outline with straight-line poles, pushed through the Eckert IV forward equations in place.
 * Pole info and extents reuse shared routines.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PeHznEckertIV
	{
		internal static PeHorzListEntry vector = new PeHorzListEntry (
								43012,
								new PeHorizonFunction (horizonGCS),
								new PeHorizonFunction (horizonPCS),
								null, null,
								new PePCSDefaultsFunction (defaults),
								new PePCSInfoFunction (pcsinfo),
								new PePCSMinMaxFunction (pcsminmax)
								);

		internal static PeHorizon[] horizonGCS (double[] sph, double[] parm)
		{
		 	return PeHorizonGCSrtns.normalCylindrical (sph, parm);
		}

		internal static PeHorizon[] horizonPCS (double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
						 horizon = PeHorizonPCSrtns.worldStraightLinePolesSetup (0.25, 0.1, 89.0, 2e-13);

						    // Writes into the caller's parm array, so slot 2 stays zero after
						    // return; the outline is projected with it at zero.
						    parm[2] = 0.0;
			    if (horizon != null) PePrjEckertIV.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);

			return horizon;
		}

		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			// Returns the number of slots filled, not the highest index.
			return 3;
		}

		internal static int pcsinfo (PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			return PeHznEckertI.pcsinfo (pcsinfo, projcs, sph, ang, parm);
		}

		/// <summary>
		/// Residual that is zero when x + sin x cos x + 2 sin x equals args[0]; at x = 0 it is
		/// -args[0].
		/// </summary>
		internal static double fun (double x, double[] args)
		{
			double s = Math.Sin (x);
			double c = Math.Cos (x);
			return x + s * c + 2 * s - args[0];
		}

		internal static bool pcsminmax (PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax (projcs, xymin, xymax);
		}
	}

}
