/*
 * Supplies the horizon functions, parameter defaults and pole description for the cylindrical
 * equal area projection, registered together through the PeHorzListEntry vector. The geographic
 * horizon is the generic normal-cylindrical one. The projected horizon is a single inclusive
 * rectangle symmetric about the origin.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	/// <summary>PeHznCylindricalEqualArea class.
	/// </summary>
	internal class PeHznCylindricalEqualArea
	{
		static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{

			return(PeHorizonGCSrtns.normalCylindrical(sph, parm));
		}

		/// <summary>
		/// Returns null when the standard parallel is ±90°, where its cosine is zero. Sphere: with
		/// a = 1 and lat_std = 0, the half-extents are x2 = π and y2 = 1. Ellipsoid: cos φ / w(es,
		/// φ) scales the x extent, and y2 = r²/(a·factor) uses the authalic radius r.
		/// </summary>
		static internal PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double  a = sph[0], es = sph[1],
				lat_std = parm[3];
			double x2,y2;

	/* limit latitudes */
   
            if (PeMacros.PE_EQ(PeMacros.PE_ABS(lat_std), PeMath.HALF_PI)) /* if latitudes are all 90 degrees */
	            return (null);
		
		
			if (PeMacros.PE_SPHERE(es))
			{
				x2 = a * Math.Cos(lat_std) * PeMath.PI;
				y2 = a / Math.Cos(lat_std);
			}
			else
			{
				double factor = Math.Cos(lat_std) / PeMath.w(es, lat_std);
				double r = PeMath.auth_r(a, es);

				x2 = a * factor * PeMath.PI;
				y2 = r * (r / a) / factor;
				
			}

			double x1=- x2,y1=- y2;


			horizon = new PeHorizon[1];

			if (horizon != null)
			{
				horizon[0] = new PeHorizon();
				horizon[0].nump     = 1;  /* horizon points    */
				horizon[0].kind     = 0;  /* type of horizon   */
				horizon[0].inclusive = 1;  /* inclusive			*/
				horizon[0].replicate = 0;  /* no replication    */
				horizon[0].size     = 2;
		
				horizon[0].coord = new double[horizon[0].size,2];
				if (horizon[0].coord != null)
				{
					// The rectangle is pulled in by 1e-6 on its left and top edges.
					horizon[0].coord[0,0] = x1 +  1e-06;
					horizon[0].coord[0,1] = y1;

					horizon[0].coord[1,0] = x2;
					horizon[0].coord[1,1] = y2 - 1e-06;
				}
				else
				{
					horizon = null;
				}

			}

			return horizon;

		}

		/// <summary>
		/// Fills slots 0–3 with semi-major axis, flattening, central meridian and standard parallel
		/// 1, and returns 4.
		/// </summary>
		static internal int defaults(PeParameter [] parms)
		{
			parms[0] = PeParmList.getParameter((int)@params.SEMI_MAJOR);
			parms[1] =  PeParmList.getParameter((int)@params.FLATTENING);
			parms[2] =  PeParmList.getParameter((int)@params.CENTRAL_MERIDIAN);
			parms[3] =  PeParmList.getParameter((int)@params.STANDARD_PARALLEL_1);
			return 4;
		}
		static internal int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{

			pcsinfo.north_pole_location = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;
			pcsinfo.north_pole_geometry = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_LINE;
			pcsinfo.south_pole_location = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;
			pcsinfo.south_pole_geometry = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_LINE;
		pcsinfo.is_horizon_convex_hull = true;
		pcsinfo.is_entire_world = true;
		pcsinfo.is_central_meridian_vertical = true;
		pcsinfo.is_pannable_rectangle = true ;
		// Dividing by ang converts the radian parameter into the geographic unit.
		pcsinfo.central_meridian = parm[2]/ang;

		return (0);
		}

		static internal PeHorzListEntry vector = new PeHorzListEntry(PeHorzListCodes.PE_HZN_CODE_CYLINDRICAL_EQUAL_AREA,
			new PeHorizonFunction(horizonGCS), 
			new PeHorizonFunction(horizonPCS), 
			null, 
			null, 
			new PePCSDefaultsFunction(defaults),		/* pcs defaults */
			new PePCSInfoFunction(pcsinfo),			/* pcs info     */
			null);										/* no pcs minmax */
	}
}
