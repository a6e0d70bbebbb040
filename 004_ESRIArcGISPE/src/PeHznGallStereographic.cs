/*
 * Supplies horizon callbacks for a cylindrical projection registered under 43016. The geographic
 * horizon is the shared normal-cylindrical one, and the projected horizon is a fixed rectangle
 * derived from the sphere radius. pcsinfo marks both poles with geometry 2 and the map as a
 * pannable rectangle. The extent comes from the world-box helper.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	#region Imports

	#endregion
	
	internal class PeHznGallStereographic
	{
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			return(PeHorizonGCSrtns.normalCylindrical(sph, parm));
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horz = null;
			double re = sph[0];
			// With dfalse = re/√2, the rectangle spans x = ±π·dfalse and y = ±(re +
			// dfalse)·tan(π/4) = ±(re + dfalse). For re = 1 that is about ±2.2214 by ±1.7071.
			double dfalse = re / Math.Sqrt(2.0);

			horz = new PeHorizon[1];
			if(horz != null)
			{
				horz[0] = new PeHorizon();
				horz[0].nump    = 1;
				horz[0].kind    = 0; 
				horz[0].inclusive = 1;
				horz[0].replicate = 0;
				// Two rows only: row 0 holds the lower-left corner and row 1 the upper-right. Each
				// x is pulled 1e-6 inward from ±π·dfalse.
				horz[0].size    = 2;
				horz[0].coord     = new double[horz[0].size, 2];
				if(horz[0].coord != null)
				{
					/* easting like for forward calc */
					horz[0].coord[0, 0] = (dfalse * -PeTrig.PI) + 1e-006;
					horz[0].coord[0, 1] = (re + dfalse) * Math.Tan(-(PeTrig.PI/4.0));

					/* easting like for forward calc */
					horz[0].coord[1, 0] = (dfalse * PeTrig.PI) - 1e-006;
					horz[0].coord[1, 1] = (re + dfalse) * Math.Tan(PeTrig.PI/4.0);
				}
				else
				{
					horz = null;
				}
			}
			return horz;
		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[2] = PeParmList.getParameter(100010);
			return 3;
		}
		/// <summary>
		/// Unlike the other pcsinfo callbacks here, pole geometry is 2 and is_pannable_rectangle is
		/// set.
		/// </summary>
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			pcsinfo.north_pole_location = 1;
			pcsinfo.north_pole_geometry = 2;
			pcsinfo.south_pole_location = 1;
			pcsinfo.south_pole_geometry = 2;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.is_pannable_rectangle = true;
			pcsinfo.central_meridian = parm[2] / ang;
			return 0;			
		}

		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return(PeHorizonPCSrtns.world_box_pcsminmax(projcs, xymin, xymax));
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry(43016,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax));
	}
}
