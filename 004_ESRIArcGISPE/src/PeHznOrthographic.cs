/*
 * Supplies horizon, default, pole-info and extent callbacks for an orthographic projection. Both
 * horizons are circles just under a quarter turn around the center from parm slots 10 and 11; the
 * projected one is pushed through the orthographic forward equations in place. pcsinfo classifies
 * each pole by center latitude, and pcsminmax projects four points of a recentered clone for the
 * extent.
 */
namespace ESRI.ArcGIS.PE
{
	internal class PeHznOrthographic
	{
		internal static PeHorzListEntry vector = new PeHorzListEntry (
			43041,
			new PeHorizonFunction (horizonGCS),
			new PeHorizonFunction (horizonPCS),
			null, null,
			new PePCSDefaultsFunction (defaults),
			new PePCSInfoFunction (pcsinfo),
			new PePCSMinMaxFunction (pcsminmax)
			);

		internal static PeHorizon[] horizonGCS (double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double alon, cposlon;
			double rposlat;
			double pih;
				
			alon = sph[0];
			cposlon = parm[10];
			rposlat = parm[11];

			// Half of epsilon is half a degree in radians; a nonzero center latitude smaller than
			// that shrinks the radius by its size: rposlat = 0.005 gives pih = PE_HALF_PI - 0.005
			// - 0.00006.
			double epsilon = PeConfig.PE_RADIANS_PER_DEGREE;
			if ((PeMacros.PE_ABS (rposlat) < 0.5 * epsilon) && rposlat != 0.0)
			{
				pih = PeConfig.PE_HALF_PI - PeMacros.PE_ABS (rposlat) - 0.00006;
			}
			else
			{
				pih = PeConfig.PE_HALF_PI - 0.00006;
			}

			horizon = PeHorizonGCSrtns.circleSetup (alon, 0, cposlon, rposlat, pih, 0.1);
			return horizon;
		}


		internal static PeHorizon[] horizonPCS (double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double alon;
			double cposlon;
			double rposlat;
			// A smaller margin below a quarter turn than the geographic horizon's 0.00006.
			double pih = PeConfig.PE_HALF_PI - 0.00002;

			alon = sph[0];
			cposlon = parm[10];
			rposlat = parm[11];

			horizon = PeHorizonPCSrtns.circleSetup (alon, 0, cposlon, rposlat, pih, 0.1);

			if (horizon != null)
				PePrjOrthographic.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);
			
			return horizon;
		}


		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[10] = PeParmList.getParameter (100012);
			parms[11] = PeParmList.getParameter (100022);
			return 4;
		}

		internal static int pcsinfo (PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double clat;
			clat = parm[11];			
			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = false;

			// Below the threshold neither pole is shown; equal to it by PE_EQ, the pole on clat's
			// side sits on the map edge; above it, that pole lies inside the map.
			double epsilon = 1.9999999999999998e-05;
			if (PeMacros.PE_ABS (clat) < epsilon)
			{
				pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
				pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;

				pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
				pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;
			}
			else if (PeMacros.PE_EQ (PeMacros.PE_ABS (clat), epsilon))
			{
				if (clat > 0.0)
				{
					pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_ON_MAP_EDGE;
					pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_OME_CENTER;
					pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
					pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;
				}
				else
				{
					pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
					pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;
					pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_ON_MAP_EDGE;
					pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_OME_CENTER;
				}
			}
			else if (clat > 0.0)
			{
				pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_IN_MAP;
				pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_IM_CIRCLE;
				pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
				pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;
			}
			else
			{
				pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
				pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;
				pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_IN_MAP;
				pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_IM_CIRCLE;
			}
			
			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.central_meridian = parm[10] / ang;

			return 0;
		}

		internal static bool pcsminmax (PeProjcs projcs, double[] xymin, double[] xymax)
		{

			// Zeroes center slots 10 and 11 on a clone, then projects the points a quarter turn
			// west, north, east and south of the origin and takes their bounding box.
			int ntrials = 4;
            int n = ntrials;
			double u, ang;
		    bool error = false;
			double[,] coord = new double[ntrials, 2];
			PeParameter[] parameters;
			PeAngunit angularUnit;
			PeProjcs tprojcs = (PeProjcs) projcs.clone ();

			if (tprojcs != null)
			{
				angularUnit = tprojcs.getGeogcs ().getUnit ();
				u = angularUnit.getUnitFactor ();
				// If u is radians per unit, degrees give ang = 90.
				ang = PeConfig.PE_HALF_PI / u;

				parameters = tprojcs.getParameters ();
				if (parameters[10] != null)
					parameters[10].setValue (0);
				else
					parameters[10] = PeParameter.fromArgs ("", 0);

				if (parameters[11] != null)
					parameters[11].setValue (0);
				else
					parameters[11] = PeParameter.fromArgs ("", 0);

				coord[0,0] = ang * -1.0;
				coord[0,1] = 0.0;
				coord[1,0] = 0.0;
				coord[1,1] = ang;
				coord[2,0] = ang;
				coord[2,1] = 0.0;
				coord[3,0] = 0.0;
				coord[3,1] = ang * -1.0;

				PeCSTransformations.geogToProj (tprojcs, n, coord);
				PeMath2.pe_xyminmax_from_coordarray (coord, n, xymin, xymax);

				// true means the bounds were computed; false is returned only when the clone is
				// null.
				error = true;
				tprojcs.Delete ();
			}
			
			return error;
		
		}

	}
}
