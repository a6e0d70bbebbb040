/*
 * Horizon and extent callbacks for a south-polar stereographic projection. Each routine derives a
 * scale from the latitude in parm slot 3 and, for an ellipsoid, the squared eccentricity, turns it
 * into an angular radius mlat capped at PE_PI less one degree, and builds a circle around the
 * south pole. horizonGCS gives it in geographic terms, horizonPCS as projected x/y points, and
 * pcsminmax as four projected points of a clone.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PeHznStereographicSouthPole
	{
		internal static PeHorzListEntry vector = new PeHorzListEntry (
			43051,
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
			double 	alon, alat, arc_meridian, standard_parallel;
			double	mlat, scale, esphr, nd;
			double	minlat, maxlat, angle;
			double	esphe;
				
			alon = sph[0];
			alat = sph[1];
			arc_meridian = parm[2];
			standard_parallel = parm[3];
			minlat = -PeConfig.PE_HALF_PI;
			angle = PeConfig.PE_RADIANS_PER_DEGREE;

			// sph[1] acts as a squared eccentricity: its root is used as esphr and it multiplies
			// the squared sine in the denominator.
			if (PeMacros.PE_SPHERE (alat))
			{
				// Example: standard_parallel = -PE_HALF_PI gives scale = 0.5 * (1 + cos 0) = 1 and
				// mlat = PE_PI - PE_PI/4 = 3*PE_PI/4, under the cap.
				scale = 0.5 * (1.0 + Math.Cos (PeMacros.PE_ABS (minlat - standard_parallel)));
			}
			else
			{
				esphr = Math.Sqrt (alat);
				nd = Math.Sqrt(Math.Pow(1+esphr,1+esphr) * Math.Pow(1-esphr,1-esphr));
				esphe = Math.Sin (standard_parallel);
				scale = 0.5 * (1.0 - esphe) * nd * Math.Sqrt(Math.Pow((1+esphr*esphe)/(1-esphr*esphe),esphr)/(1-alat*esphe*esphe));
			}

			mlat = PeConfig.PE_PI - ((PeConfig.PE_PI / 4.0) * scale);

			// Keeps the circle at least one degree short of the north pole.
			maxlat = PeConfig.PE_PI - angle;
			mlat = Math.Min (maxlat, mlat);

			// Circle centered at latitude -PE_HALF_PI on meridian parm[2], radius mlat, point
			// spacing 0.25.
			horizon = PeHorizonGCSrtns.circleSetup (alon, alat, arc_meridian, minlat, mlat, 0.25);

			return horizon;
		}


		internal static PeHorizon[] horizonPCS (double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double alon, alat;
			double pole_lon, pole_lat, mlat;
			double minlat, maxlat;
			double scale, esphr, nd = 0.0;
			double esphe;
			double rad, lat, lon;
			int i, nwpts;
		    double angle = PeConfig.PE_RADIANS_PER_DEGREE;
				
			alon = sph[0];
			alat = sph[1];
			pole_lon = parm[2];
			pole_lat = parm[3];
			minlat = -PeConfig.PE_HALF_PI;

			if (PeMacros.PE_SPHERE (alat))
			{
				scale = 0.5 * (1.0 + Math.Cos (PeMacros.PE_ABS (minlat - pole_lat)));
			}
			else
			{
				esphr = Math.Sqrt (alat);
				nd = Math.Sqrt(Math.Pow(1+esphr,1+esphr) * Math.Pow(1-esphr,1-esphr));
				esphe = Math.Sin (pole_lat);
				scale = 0.5 * (1.0 - esphe) * nd * Math.Sqrt(Math.Pow((1+esphr*esphe)/(1-esphr*esphe),esphr)/(1-alat*esphe*esphe));
			}

			mlat = PeConfig.PE_PI - ((PeConfig.PE_PI / 4.0) * scale);

			maxlat = PeConfig.PE_PI - angle;
			mlat = Math.Min (maxlat, mlat);

			if (PeMacros.PE_SPHERE (alat))
			{
				// Example: scale 1 and mlat = 3*PE_PI/4 give rad = 2 * sph[0] * tan(3*PE_PI/8),
				// about 4.83 * sph[0].
				rad = 2.0 * alon * scale * Math.Tan (mlat / 2.0);
			}
			else
			{
				// On an ellipsoid the angular radius goes through phi_to_chi of its complement,
				// and the radius is divided by nd.
				mlat = PeConfig.PE_HALF_PI - PeMath.phi_to_chi (alat, (PeConfig.PE_HALF_PI - mlat));
				rad = 2.0 * alon * scale * Math.Tan (mlat / 2.0) / nd;
			}

			double inc = 0.25;  /* in degrees */
			// 360 / 0.25 gives 1440 points; one extra slot repeats the first point to close the
			// ring, so size is 1441.
			nwpts = (int) (360.0 / inc + 0.5);

			horizon = new PeHorizon[1];
			if (horizon != null)
			{
				horizon[0] = new PeHorizon ();
				horizon[0].nump = 1;
				horizon[0].kind = 1;
				horizon[0].inclusive = PeConst.PE_INCLUSIVE;
				horizon[0].replicate = PeConst.PE_NOT_REPLICATED;
				horizon[0].size = nwpts + 1;
				horizon[0].coord = new double[horizon[0].size, 2];

				if (horizon[0].coord != null)
				{
					lat = 0.0;
					// lat is the running angle and lon the 0.25-degree step in radians; negating
					// the angle orders the points clockwise around the origin.
					lon = angle * inc;

					for (i = 0; i < nwpts; i++)
					{
						horizon[0].coord[i, 0] = rad * Math.Cos (-lat);
						horizon[0].coord[i, 1] = rad * Math.Sin (-lat);
						lat += lon;
					}

					// After the loop i equals nwpts, the closing slot.
					horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
					horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
				}
				else
					horizon = null;
			}

			return horizon;
		}
		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			parms[3] = PeParmList.getParameter (100025);
			return 4;
		}

		internal static int pcsinfo (PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			pcsinfo.north_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_NOT_IN_MAP;
			pcsinfo.north_pole_geometry = PeGeometryPrvTypes.PE_NP_NIM_NONE;

			pcsinfo.south_pole_location = PeGeometryPrvTypes.PE_NORTH_POLE_IN_MAP;
			pcsinfo.south_pole_geometry = PeGeometryPrvTypes.PE_NP_IM_CIRCLE;

			pcsinfo.is_horizon_convex_hull = true;

			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.central_meridian = parm[2] / ang;

			return 0;
		}


		internal static bool pcsminmax (PeProjcs projcs, double[] xymin, double[] xymax)
		{
			int ntrials = 4;
			int n = ntrials;
			double angle = PeConfig.PE_RADIANS_PER_DEGREE;
			double u, maxlat, mlat, scale, esphr, nd, esphe, rad;
			double pole_lat;
			double[] parms = new double[16];
			bool error = false;
			double lat;
			double[,] coord = new double[ntrials, 2];

			PeParameter[] parameters;
			PeAngunit angularUnit;
			PeProjcs tprojcs = (PeProjcs) projcs.clone ();
			if (tprojcs != null)
			{
				angularUnit = tprojcs.getGeogcs ().getUnit ();
				u = angularUnit.getUnitFactor ();

				parameters = tprojcs.getParameters ();
				if (parameters[2] != null)
					parameters[2].setValue (0);
				else
					parameters[2] = PeParameter.fromArgs ("", 0);

				// esph = f(2 - f) is the squared eccentricity from the flattening; slot 3 of the
				// clone's parameter array supplies pole_lat.
				double flat = tprojcs.getGeogcs ().getDatum ().getSpheroid ().getFlattening ();
				double esph = flat*(2.0-flat);
				tprojcs.getParmArray (parms);
				pole_lat = parms[3];

				if (PeMacros.PE_SPHERE (esph))
				{
					scale = 0.5 * (1.0 + Math.Cos (PeMacros.PE_ABS (-PeConfig.PE_HALF_PI - pole_lat)));
				}
				else
				{
					esphr = Math.Sqrt (esph);
					nd = Math.Sqrt(Math.Pow(1+esphr,1+esphr) * Math.Pow(1-esphr,1-esphr));
					esphe = Math.Sin (pole_lat);
					scale = 0.5 * (1.0 - esphe) * nd * Math.Sqrt(Math.Pow((1+esphr*esphe)/(1-esphr*esphe),esphr)/(1-esph*esphe*esphe));
				}

				mlat = PeConfig.PE_PI - ((PeConfig.PE_PI / 4.0) * scale);

				maxlat = PeConfig.PE_PI - angle;
				mlat = Math.Min (maxlat, mlat);
				// mlat is clamped to [one degree, PE_PI less one degree]; rad then equals mlat -
				// PE_HALF_PI in the geographic unit: mlat = 3*PE_PI/4 in degrees gives 45.
				mlat = Math.Max (mlat, angle);
				rad = (PeConfig.PE_HALF_PI - mlat) * -1.0 / u;

				// Four points on that latitude, at longitudes 0, 90, -90 and 180 when the unit is
				// degrees, are projected and boxed.
				lat = PeConfig.PE_HALF_PI / u;
				coord[0,0] = 0;
				coord[0,1] = rad;
				coord[1,0] = lat;
				coord[1,1] = rad;
				coord[2,0] = lat * -1.0;
				coord[2,1] = rad;
				coord[3,0] = lat * 2.0;
				coord[3,1] = rad;

				PeCSTransformations.geogToProj (tprojcs, n, coord);
				PeMath2.pe_xyminmax_from_coordarray (coord, n, xymin, xymax);

				// true means the bounds were computed; false only when the clone is null.
				error = true;

				tprojcs.Delete ();
			}

			return error;
		}
	}
}
