/*
 * Supplies the horizon and extent callbacks for one projection, bundled into a PeHorzListEntry
 * under code 43046. The geographic horizon is the shared normal-cylindrical one. The projected
 * horizon comes from a world-outline helper and is then run through PePrjCrasterParabolic.forward.
 * pcsinfo reports both poles with location and geometry 1 and the whole world as covered.
 */
namespace ESRI.ArcGIS.PE
{
	#region Imports

	#endregion

	internal class PeHznCrasterParabolic
	{
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			return(PeHorizonGCSrtns.normalCylindrical(sph, parm));
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		
		{
			PeHorizon[] horz = null;

			horz = PeHorizonPCSrtns.worldPointPolesSetup(0.25, 2.00E-13);
			// Overwrites the caller's parm[2] with 0, so the outline is projected about longitude
			// 0; pcsinfo divides that same slot by ang to report the central meridian.
			parm[2] = 0.0;
			if(horz != null)
			{
				PePrjCrasterParabolic.forward(sph, parm, horz[0].size, horz[0].coord, null/*x*/, null/*y*/);
			}
			return horz;
		}

		internal static int defaults(PeParameter[] parms)
		{
			// Fills slots 0, 1 and 2 and returns 3, the number of parameters set.
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[2] = PeParmList.getParameter(100010);
			return 3;
		}
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			pcsinfo.north_pole_location = 1;
			pcsinfo.north_pole_geometry = 1;
			pcsinfo.south_pole_location = 1;
			pcsinfo.south_pole_geometry = 1;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.central_meridian = parm[2] / ang;
			return 0;	
		}

		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return(PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax));
		}

		/// <summary>
		/// Entry order is GCS horizon, PCS horizon, two empty slots, defaults, info and min/max.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(43046,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax));
	}
}
