/*
 * Supplies the horizon and extent routines for Equidistant Cylindrical, code 43002. The projected
 * horizon is a closed two-corner rectangle computed directly from sph[0] and the standard
 * parallel, with no forward projection. pcsinfo reports both poles as lines across a pannable
 * rectangle that covers the whole world.
 */
namespace ESRI.ArcGIS.PE
{
	// Equidistant Cylindrical, code 43002
	///<exclude/>
	internal class PeHznEquidistantCylindrical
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

			double minorRadius = sph[0];
			double lat_std = parm[3];

			// the x extent is scaled by the cosine of the standard parallel
			double majorRadius = minorRadius * System.Math.Cos (lat_std);
			horizon = new PeHorizon[1];
			if (horizon != null) {
				// there are 2 corners
				horizon[0] = new PeHorizon ();
				horizon[0].nump = 1;
				horizon[0].kind = (int) PeHorizonKind.PE_HORIZON_CLOSED;
				horizon[0].inclusive = PeConstants.PE_TRUE;
				horizon[0].replicate = 0;

				horizon[0].size = 2;
				horizon[0].coord = new double[horizon[0].size, 2];
				if (horizon[0].coord != null) {
					// we can not have the full extent of the x or the 
					// coordinate transformation will think it entirely contains the 
					// world extent.
					horizon[0].coord[0, 0] = (majorRadius * -PeConstants.PE_PI) + 1E-06;
					horizon[0].coord[0, 1] = (minorRadius * -PeConstants.PE_HALF_PI);
					horizon[0].coord[1, 0] = (majorRadius * PeConstants.PE_PI) - 1E-06;
					horizon[0].coord[1, 1] = (minorRadius * PeConstants.PE_HALF_PI);
				}
				else {
					horizon = null;
				}
			}

			return horizon;
		}

		internal static int defaults (
			PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			parms[3] = PeParmList.getParameter (100025);
			return 4;
		}

		internal static int pcsinfo (
			PePCSInfo pcsinfo,
			PeProjcs projcs,
			double[] sph,
			double ang,
			double[] parm)
		{
            pcsinfo.north_pole_location = (int)PeNPoleLocation.PE_NPOLE_IN;
			pcsinfo.north_pole_geometry = (int) PeGeometryType.PE_GEOMETRY_LENLINE;
            pcsinfo.south_pole_location = (int)PeNPoleLocation.PE_NPOLE_IN;
			pcsinfo.south_pole_geometry = (int) PeGeometryType.PE_GEOMETRY_LENLINE;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = true;

			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.is_pannable_rectangle = true;

			// parm[2] is divided by ang, so parm[2] = π/2 with ang = π/180 gives 90.
			pcsinfo.central_meridian = parm[2] / ang;
			return 0;
		}

		internal static bool pcsminmax (
			PeProjcs projcs,
			double[] xymin,
			double[] xymax)
		{
			// The extent comes from the shared world box routine, which matches the rectangular
			// horizon.
			return PeHorizonPCSrtns.world_box_pcsminmax (projcs, xymin, xymax);
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry (43002,
			new PeHorizonFunction (horizonGCS), new PeHorizonFunction (horizonPCS), null, null, new PePCSDefaultsFunction (
			defaults), new PePCSInfoFunction (pcsinfo), new PePCSMinMaxFunction (pcsminmax));

	}
}
