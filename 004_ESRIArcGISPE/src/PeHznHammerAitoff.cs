/*
 * Supplies the horizon and extent routines for Hammer-Aitoff, code 43044. The projected horizon is
 * a world outline whose poles are single points. The Hammer-Aitoff forward projection fills it in
 * place, with the central meridian forced to 0. pcsinfo reports point poles inside a convex
 * horizon, and min/max uses the shared oval extent.
 */
namespace ESRI.ArcGIS.PE
{
	// Hammer-Aitoff, code 43044
	///<exclude/>
	internal class PeHznHammerAitoff
	{
		internal static PeHorizon[] horizonGCS (
			double[] sph,
			double[] parm)
		{
			return PeHorizonGCSrtns.normalCylindrical (sph, parm);
		}

		internal static PeHorizon[] horizonPCS (
			double[] sph,
			double[] parm)
		{
			PeHorizon[] horizon = null;
			// If setup returns null, nothing is projected and null is returned, but the caller's
			// parm[2] is still set to 0 below.
			horizon = PeHorizonPCSrtns.worldPointPolesSetup (.25, 2e-13);

			// central_meridian is forced to 0 so no horizon translation is needed
			parm[2] = 0.0;

			// define the POLES
			if (horizon != null) {
				PePrjHammerAitoff.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);
			}
			return horizon;
		}

		internal static int defaults (
			PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			return 3;
		}

		internal static int pcsinfo (
			PePCSInfo pcsinfo,
			PeProjcs projcs,
			double[] sph,
			double ang,
			double[] parm)
		{
            pcsinfo.north_pole_location = (int)PeNPoleLocation.PE_NPOLE_IN;
			pcsinfo.north_pole_geometry = (int) PeGeometryType.PE_GEOMETRY_POINT_ONLY;
            pcsinfo.south_pole_location = (int)PeNPoleLocation.PE_NPOLE_IN;
            pcsinfo.south_pole_geometry = (int)PeGeometryType.PE_GEOMETRY_POINT_ONLY;
			pcsinfo.is_horizon_convex_hull = true;

			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = true;
			// parm[2] is divided by ang, so a value of π with ang = π/180 gives 180.
			pcsinfo.central_meridian = parm[2] / ang;
			return 0;
		}

		internal static bool pcsminmax (
			PeProjcs projcs,
			double[] xymin,
			double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax (projcs, xymin, xymax);
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry (43044,
			new PeHorizonFunction (horizonGCS), new PeHorizonFunction (horizonPCS), null, null, new PePCSDefaultsFunction (
			defaults), new PePCSInfoFunction (pcsinfo), new PePCSMinMaxFunction (pcsminmax));
	}
}
