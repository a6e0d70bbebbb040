/*
 * Gives the Lambert conformal conic projection its horizon, default-parameter, info and extent
 * callbacks, all registered together in one list entry. Each callback picks its case from the two
 * standard parallels in parm[3] and parm[4]. If both parallels sit on the same pole, the horizon
 * is a polar cap. If they are opposite, it is a Mercator-like band. If only one is polar, there is
 * no horizon. Any other pair gives a cone whose horizon is bounded by the pole and a computed
 * parallel. horizonPCS and pcsminmax take that geographic outline and project it, and pcsminmax
 * then reduces it to a bounding box.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    internal class PeHznLambertConformalConic
    {
        private const double PI_OVER_2 = Math.PI / 2.0;
        /// <summary>
        /// A hair below Math.PI, so a longitude of ±DATELINE stays just inside the ±180° limit.
        /// </summary>
        private const double DATELINE = 3.1415926535895933;
        private const double HORZ_EPSILON = 2e-07;
        /// <summary>
        /// Just below PI_OVER_2; pcsminmax uses it in place of the pole when the cone is flat (n
        /// &lt; 0.5).
        /// </summary>
        private const double NEAR_POLE = 1.5707963267948855;

        /// <summary>
        /// Registers the horizon, defaults, info and min/max callbacks for this projection; the two
        /// conversion slots are left null here.
        /// </summary>
        internal static PeHorzListEntry vector =
        new PeHorzListEntry(
            43020,  /* Lambert conformal conic */
            new PeHorizonFunction(horizonGCS),
            new PeHorizonFunction(horizonPCS),
            null,   /* pcs_to_gcs */
            null,   /* gcs_to_pcs */
            new PePCSDefaultsFunction(defaults),
            new PePCSInfoFunction(pcsinfo),
            new PePCSMinMaxFunction(pcsminmax));

        /// <summary>
        /// Compute the GCS horizon of the projection.
        /// </summary>
        /// <param name="sph">sph[0] is Semi-major axis. sph[1] earth's eccentricity squared.</param>
        /// <param name="parm">PCS parameters; </param>
        internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            PeHorizon[] horz = null;
            // Parameter slots follow defaults(): [2] central meridian, [3] and [4] standard
            // parallels, [5] latitude of origin, all in radians.
            double lat_first = parm[3];
            double lat_second = parm[4];
            double lat_orig = parm[5];
            double full_circle = 2.0 * Math.PI;
            double deg2rad = Math.PI / 180.0;
            double lat_south;
            double lat_north;

            /* Earth-hugging case. */
            if (PeMacros.PE_EQ(lat_first, lat_second) && PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2))
            {
                // Both parallels on one pole: the horizon is a cap whose angular size comes from
                // lat_origin, clamped to [1°, 179°]. Example: lat_orig = π/2 gives band = π − π²/8
                // ≈ 1.908 rad (≈109.3°), so a north cap reaches down to about −19.3°.
                double band = Math.PI - (Math.PI / 4.0) * lat_orig;
                double half_extent = Math.PI - deg2rad;
                band = band > half_extent ? half_extent : band;
                band = band < deg2rad ? deg2rad : band;

                // The sign of the shared parallel chooses which pole the cap is centred on.
                if (lat_first > 0.0)
                {
                    lat_north = PI_OVER_2;
                    lat_south = PI_OVER_2 - band;
                }
                else
                {
                    lat_north = -PI_OVER_2 + band;
                    lat_south = -PI_OVER_2;
                }

                horz = new PeHorizon[1];
                if (horz != null)
                {

                    horz[0] = new PeHorizon();

                    horz[0].nump = 1;
                    horz[0].kind = 0;  /* quadrangle specified by 2 points. */
                    horz[0].inclusive = 1;
                    horz[0].replicate = 0;
                    horz[0].size = 2;
                    horz[0].coord = new double[horz[0].size, 2];
                    if (horz[0].coord != null)
                    {
                        // Longitudes run past ±2π, wider than any longitude range, so no meridian
                        // is cut off the cap.
                        horz[0].coord[0, 0] = -full_circle - HORZ_EPSILON;
                        horz[0].coord[0, 1] = lat_south;
                        horz[0].coord[1, 0] = full_circle + HORZ_EPSILON;
                        horz[0].coord[1, 1] = lat_north;
                    }
                    else
                    {
                        horz = null;
                    }
                }
            }
            else if (PeMacros.PE_EQ(lat_first, -lat_second))
            {
                // Parallels symmetric about the equator are handled as Mercator.
                horz = PeHznMercator.horizonGCS(sph, parm);
            }

            /* Non-earth-hugging case. */

            else if (PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2) ||
                PeMacros.PE_EQ(Math.Abs(lat_second), PI_OVER_2))
            {
                // Exactly one polar parallel (or a polar pair not already caught) yields no
                // horizon, so callers receive null.
                horz = null;  /* unprojectable case */
            }
            else
            {
                double cm_rad = parm[2];
                double cm_delta;
                double lon_first;
                double lon_last;
                double cm_1;
                double cm_2;
                int third = 0;
                int positive = 0;

                // The parallel farther from the equator decides the hemisphere; its PE_SGN is
                // tested against 1 below to put the north pole inside.
                if (Math.Abs(lat_first) > Math.Abs(lat_second))
                {
                    positive = (int)PeMacros.PE_SGN(1, lat_first);
                }
                else
                {
                    positive = (int)PeMacros.PE_SGN(1, lat_second);
                }

                // cm_1 is the mid-parallel, and cm_2 is how far the horizon reaches from it: 89°
                // plus up to 46° more as cm_1 nears a pole. Example: parallels 30° and 60° give
                // cm_1 = 45° and cm_2 = 89° + 23° = 112°, so lat_south = 45° − 112° = −67° and
                // lat_north = 90°.
                cm_1 = (lat_first + lat_second) / 2.0;
                cm_2 = PI_OVER_2 - deg2rad + 46.0 * deg2rad
                * Math.Abs(cm_1) / PI_OVER_2;

                /* Determine which pole's going to be the horizon. */

                if (positive == 1)
                {
                    lat_north = PI_OVER_2;
                    lat_south = cm_1 - cm_2;
                }
                else
                {
                    lat_north = cm_1 + cm_2;
                    lat_south = -PI_OVER_2;
                }

                cm_delta = PeMath.delta(cm_rad);

                // The horizon's longitude edge is π from cm_delta on the side that keeps it within
                // ±π. Example: cm_delta = 0.5 gives lon_last = −2.6416.
                lon_last = (cm_delta > 0.0) ?
                           -Math.PI + cm_delta :
                            Math.PI + cm_delta;
                // Each branch widens the edge by HORZ_EPSILON into a span just under one full
                // circle. For −2.6416 the span is −2.6416+ε to 3.6416−ε. When the edge lies within
                // ε of zero, replicate is 2 instead of 3.
                if (Math.Abs(lon_last) <= HORZ_EPSILON)
                {
                    lon_first = lon_last + HORZ_EPSILON;
                    lon_last = lon_last - HORZ_EPSILON + full_circle;
                    third = 2;
                }
                else if (lon_last < 0.0)
                {
                    lon_first = lon_last + HORZ_EPSILON;
                    lon_last = lon_last - HORZ_EPSILON + full_circle;
                    third = 3;
                }
                else
                {
                    lon_first = lon_last + HORZ_EPSILON - full_circle;
                    lon_last = lon_last - HORZ_EPSILON;
                    third = 3;
                }

                horz = new PeHorizon[1];
                if (horz != null)
                {
                    horz[0] = new PeHorizon();

                    horz[0].nump = 1;
                    horz[0].kind = 0;
                    horz[0].inclusive = 1;
                    horz[0].replicate = third;
                    horz[0].size = 2;
                    horz[0].coord = new double[horz[0].size, 2];
                    if (horz[0].coord != null)
                    {
                        horz[0].coord[0, 0] = lon_first;
                        horz[0].coord[0, 1] = lat_south;
                        horz[0].coord[1, 0] = lon_last;
                        horz[0].coord[1, 1] = lat_north;
                    }
                    else
                    {
                        horz = null;
                    }
                }
            }
            return horz;
        }
        /// <summary>
        /// Compute the PCS horizon by building a horizon in geographic
        /// coordinates and projecting it.
        /// </summary>
        /// <param name="sph">sph[0] is semi-major axis; sph[1] is excentricity squared</param>
        /// <param name="parm">PCS Parameters</param>
        internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
            PeHorizon[] horz = null;

			double major = sph[0];
			double lat_first		= parm[3];
			double lat_second	    = parm[4];
			double lat_orig		    = parm[5];
			// factor is the step, in degrees, between outline points: 0.25° here and in
			// circleSetup.
			double factor = 0.25;
			double deg2rad = Math.PI / 180.0;

			/* earth hugging case */

			if(PeMacros.PE_EQ(lat_first, lat_second) && PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2))
			{
				double band = Math.PI - (Math.PI / 4.0) * lat_orig;
				double half_extent = Math.PI - deg2rad;
				band = band > half_extent ? half_extent : band;
				band = band < deg2rad     ? deg2rad : band;

				// The polar cap uses the same clamped band as horizonGCS, but it is built as a
				// circle outline by circleSetup rather than as a quadrangle.
				horz = PeHorizonPCSrtns.circleSetup(major, 0.0, 0.0, lat_first, band, factor);
			}
			else if(PeMacros.PE_EQ(lat_first, -lat_second))   /* Mercator case */
			{
				// A Mercator pair on the poles themselves leaves horz null. Otherwise the
				// quadrangle spans ±DATELINE in longitude and ±89° in latitude.
				if(!PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2))
				{
					horz = new PeHorizon[1];
					if (horz != null)
					{

						horz[0] = new PeHorizon();

						horz[0].nump = 1;
						horz[0].kind      = 0;  /* quadrangle specified by 2 points. */
						horz[0].inclusive = 1;
						horz[0].size      = 2;
						horz[0].coord = new double[horz[0].size, 2];
						if (horz[0].coord != null)
						{
							horz[0].coord[0, 0] = -DATELINE;
							horz[0].coord[0, 1] = -PI_OVER_2 + deg2rad;
							horz[0].coord[1, 0] = DATELINE;
							horz[0].coord[1, 1] =  PI_OVER_2 - deg2rad;
						}
                        else
                        {
                            horz = null;
                        }
					}
				}
			}

			/* non-earth-hugging case */

			else if(PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2) ||
				PeMacros.PE_EQ(Math.Abs(lat_second), PI_OVER_2))
			{
				horz = null;  /* unprojectable case */
			}
			else
			{
				double cm_1;
				double cm_2;
				int positive;
				double cm_3;

				if(Math.Abs(lat_first) > Math.Abs(lat_second))
				{
					positive = (int)PeMacros.PE_SGN(1, lat_first);
				}
				else
				{
					positive = (int)PeMacros.PE_SGN(1, lat_second);
				}

				cm_1 = (lat_first + lat_second) / 2.0;
				cm_2 = PI_OVER_2-deg2rad + 46.0 * deg2rad
					* Math.Abs(cm_1) / PI_OVER_2;

				// cm_3 is the outer parallel from horizonGCS: cm_1 − cm_2 when positive is 1, so
				// −67° for parallels 30°/60°.
				cm_3 = cm_1 - cm_2*positive;

				horz = new PeHorizon[1];
				if (horz != null)
				{

					horz[0] = new PeHorizon();

					// 360/0.25 + 0.5 truncates to 1440, plus 3 extra points: the closing dateline
					// point, the pole and a repeat of the start, for 1443 in all.
					int size = (int)( 360.0 / factor + 0.5) + 3;
					horz[0].nump = 1;
					horz[0].kind      = 1;
					horz[0].inclusive = 1;
					horz[0].size      = size;
					horz[0].coord = new double[horz[0].size, 2];
					if (horz[0].coord != null)
					{

						// Points 0…1440 walk the cm_3 parallel from DATELINE·positive through π −
						// i·0.25° to −DATELINE·positive. Point 1441 is the pole at longitude 0,
						// and point 1442 repeats point 0 so the ring is closed.
						horz[0].coord[0, 0] = DATELINE*positive;
						horz[0].coord[0, 1] = cm_3;

						double delta = deg2rad*factor;
						int last = size - 3;
						for(int i = 1; i < last; i++)
						{
							double lon = (Math.PI - i * delta) * positive;

							horz[0].coord[i, 0] = lon;
							horz[0].coord[i, 1] = cm_3;
						}

						horz[0].coord[last, 0] = -DATELINE* positive; // on day line
						horz[0].coord[last, 1] = cm_3;
						last++;
						horz[0].coord[last, 0] = 0.0;
						horz[0].coord[last, 1] = PI_OVER_2 * positive;
						last++;
						horz[0].coord[last, 0] = horz[0].coord[0, 0];
						horz[0].coord[last, 1] = cm_3;       // same cm
					}
                    else
                    {
                        horz = null;
                    }
				}
			}
			// The central meridian in the caller's parm array is set to zero before projecting, so
			// the outline is projected as if centred on longitude 0.
			if(horz != null)
            {
                parm[2] = 0.0;
                // forward receives horz[0].coord itself, so the returned horizon is the array that
                // forward was handed.
                int error = PePrjLambertConformalConic.forward(sph, parm, horz[0].size, horz[0].coord, null, null);
			}

			return horz;
		}

		/// <summary>
		/// Fills slots 0–6 in the order the other callbacks read parm[] and returns 7, the number
		/// of slots filled.
		/// </summary>
		internal static int defaults(PeParameter[] parms)	
		{
			parms[0] = PeParmList.getParameter(100001);   /* false easting */
			parms[1] = PeParmList.getParameter(100002);   /* false northing */
			parms[5] = PeParmList.getParameter(100003);   /* latitude of origin */
			parms[2] = PeParmList.getParameter(100010);   /* central meridian */
			parms[6] = PeParmList.getParameter(100021);   /* scale factor */
			parms[3] = PeParmList.getParameter(100025);   /* standard parallel 1 */
			parms[4] = PeParmList.getParameter(100026);   /* standard parallel 2 */
			return 7;
		}

		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double lat_first		= parm[3] ;
			double lat_second	    = parm[4] ;

			// No case here reports a duplicated horizon edge or whole-world coverage.
			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_entire_world		       = false;

			// Polar cap: the hull is convex, and the chosen pole gets location and geometry code 2
			// and 1, while the other pole gets 0.
			if(PeMacros.PE_EQ(lat_first, lat_second) && PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2))
			{
				pcsinfo.is_horizon_convex_hull = true;
				if(lat_first > 0.0)
				{
					pcsinfo.north_pole_location = 2;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 0;
					pcsinfo.south_pole_geometry = 0;
				}
				else
				{
					pcsinfo.north_pole_location = 0;
					pcsinfo.north_pole_geometry = 0;
					pcsinfo.south_pole_location = 2;
					pcsinfo.south_pole_geometry = 1;
				}
			}
			else if(PeMacros.PE_EQ(lat_first, -lat_second))
			{
				pcsinfo.north_pole_location = 0;
				pcsinfo.north_pole_geometry = 0;
				pcsinfo.south_pole_location = 0;
				pcsinfo.south_pole_geometry = 0;
				pcsinfo.is_horizon_convex_hull  = true;
			}

			/* not either of the convex special cases above */

			else 
			{
				// Exactly one polar parallel is reported as failure with −1, and none of the later
				// fields are set.
				if(PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2) || PeMacros.PE_EQ(Math.Abs(lat_second), PI_OVER_2))
                {
                    return -1;
                }

				int positive;

				if(Math.Abs(lat_first) > Math.Abs(lat_second))
				{
					positive = (int)PeMacros.PE_SGN(1.0, lat_first);
				}
				else
				{
					positive = (int)PeMacros.PE_SGN(1.0, lat_second);
				}
				// As in horizonGCS, the hemisphere of the farther parallel gets location and
				// geometry code 1.
				if(positive == 1)
				{
					pcsinfo.north_pole_location = 1;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 0;
					pcsinfo.south_pole_geometry = 0;
				}
				else
				{
					pcsinfo.north_pole_location = 0;
					pcsinfo.north_pole_geometry = 0;
					pcsinfo.south_pole_location = 1;
					pcsinfo.south_pole_geometry = 1;
				}
				double n;
				// n is the cone constant. With one standard parallel it is sin φ; with two it is
				// the ratio of log differences of m and t at the two parallels.
				if(PeMacros.PE_EQ(lat_first, lat_second))
				{
					n = Math.Sin(lat_first);
				}
				else
				{
					double ecc2 = sph[1];
					// On a sphere, m reduces to cos φ and t to tan(π/4 − φ/2).
					if(PeMacros.PE_SPHERE(ecc2))
					{
						double analog_1 = Math.Tan((Math.PI / 4.0) - lat_first / 2.0);
						double analog_2 = Math.Tan((Math.PI / 4.0) - lat_second / 2.0);
						n = (Math.Log(Math.Cos(lat_first)) - Math.Log(Math.Cos(lat_second)))/ 
					(Math.Log(analog_1) - Math.Log(analog_2));
					}
					else
					{
						// On an ellipsoid, t uses the conformal latitudes from phi_to_chi, and m
						// divides cos φ by w(ecc2, φ).
						double chi_1 = PeMath.phi_to_chi(ecc2, lat_first);
						double chi_2 = PeMath.phi_to_chi(ecc2, lat_second);
						double analog_1 = Math.Tan((Math.PI / 4.0) - chi_1 / 2.0);
						double analog_2 = Math.Tan((Math.PI / 4.0) - chi_2 / 2.0);
						double m_1 = Math.Cos(lat_first) / PeMath.w(ecc2, lat_first);
						double m_2 = Math.Cos(lat_second) / PeMath.w(ecc2, lat_second);
						n = (Math.Log(m_1) - Math.Log(m_2)) / (Math.Log(analog_1) - Math.Log(analog_2));
					}
				}
				// A cone flatter than n = 0.5 counts as a convex horizon; a steeper one does not.
				// Either way, densification is requested.
				pcsinfo.is_horizon_convex_hull		= (Math.Abs(n) > 0.5 ? false : true);
				pcsinfo.is_densification_needed = true;
			}
			pcsinfo.is_central_meridian_vertical		= true;
			// ang converts the radian central meridian back into the caller's angular unit.
			pcsinfo.central_meridian = parm[2] / ang;
			return 0;
		}

		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)	
		{
			// coord has room for 10 points, the most that any case below fills; horz_size tracks
			// how many are used.
			int size = 10;
			int horz_size = size;
			int half;
			int last;
			int s;
			double deg2rad = Math.PI / 180.0;
			double full_circle;
			double lat_first;
			double lat_second;
			double lat_orig;
			bool ok_to_compute = false;
			bool pole = false;
			double[,] coord = new double[size, 2];

			double angunit;

			// Work is done on a clone, with its central meridian zeroed below, so projcs itself is
			// not altered and the extent is measured as if centred on 0.
			PeProjcs temp = (PeProjcs)projcs.clone();
			if(temp != null)
            {
                PeGeogcs gcs = temp.getGeogcs();
                PeAngunit geogUnit = gcs.getUnit();

                PeParameter[] parms = temp.getParameters();
                if (parms[2] != null) { parms[2].setValue(0.0); } // to remove effect of central meridian
                else { parms[2] = PeParameter.fromArgs("", 0.0);  }

                double[] parmarr = new double[16];
                temp.getParmArray(parmarr);

                lat_first = parmarr[3];
                lat_second = parmarr[4];
                lat_orig = parmarr[5];

                // Coordinates below are in the geographic unit: each radian value is divided by
                // angunit before projecting.
                angunit = geogUnit.getUnitFactor();

                if (PeMacros.PE_EQ(lat_first, lat_second) && PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2))
                {
                    horz_size = 4;
                    // full_circle holds a quarter turn here. The four points lie on the cap's edge
                    // parallel at longitudes 0°, 90°, −90° and 180°.
                    full_circle = PI_OVER_2 / angunit;

                    double band = Math.PI - (Math.PI / 4.0) * lat_orig;
                    double half_extent = Math.PI - deg2rad;
                    band = band > half_extent ? half_extent : band;
                    band = band < deg2rad ? deg2rad : band;
                    // Same clamped band as the horizon callbacks. The edge latitude is π/2 − band,
                    // with its sign taken from lat_first.
                    double lat = (PI_OVER_2 - band) * PeMacros.PE_SGN(1.0, lat_first) / angunit;

                    coord[0, 0] = 0.0;
                    coord[0, 1] = lat;
                    coord[1, 0] = full_circle;
                    coord[1, 1] = lat;
                    coord[2, 0] = full_circle * -1.0;
                    coord[2, 1] = lat;
                    coord[3, 0] = full_circle * 2.0;
                    coord[3, 1] = lat;
                    ok_to_compute = true;
                }
                else if (PeMacros.PE_EQ(lat_first, -lat_second))
                {
                    // Two opposite corners, (−180°, −89°) and (180°, 89°), are enough to bound the
                    // Mercator-like extent.
                    horz_size = 2;
                    double pole_lat = (PI_OVER_2 - deg2rad) / angunit;
                    double pole_lon = Math.PI / angunit;
                    coord[0, 0] = pole_lon * -1.0;
                    coord[0, 1] = pole_lat * -1.0;
                    coord[1, 0] = pole_lon;
                    coord[1, 1] = pole_lat;
                    horz_size = 2;
                    ok_to_compute = true;
                }
                else if (PeMacros.PE_EQ(Math.Abs(lat_first), PI_OVER_2) || PeMacros.PE_EQ(Math.Abs(lat_second), PI_OVER_2))
                {
                    ok_to_compute = false;
                }
                else
                {
                    // Ten points: five on lat_north (indices 0–4) and five on lat_south (5–9), at
                    // matching longitudes. quarter = 2 is the middle index of each row.
                    horz_size = 10;
                    half = horz_size / 2;
                    int quarter = half / 2;
                    double cm_1;
                    double cm_2;
                    double resln;

                    int sign;
                    int i;

                    if (Math.Abs(lat_first) > Math.Abs(lat_second))
                    {
                        sign = (int)PeMacros.PE_SGN(1, lat_first);
                    }
                    else
                    {
                        sign = (int)PeMacros.PE_SGN(1, lat_second);
                    }

                    cm_1 = (lat_first + lat_second) / 2.0;
                    cm_2 = PI_OVER_2 - deg2rad + 46.0 * deg2rad
                        * Math.Abs(cm_1) / PI_OVER_2;
                    // n is the absolute value of the first PCS constant that loadConstants
                    // produces for the clone.
                    temp.loadConstants();

                    double lat_north;
                    double lat_south;
                    PeConstants constants = temp.getPCSConstants();
                    double[] dvals = constants.getDvals();
                    double n = Math.Abs(dvals[0]);

                    if (sign == 1)
                    {
                        // A flat cone (n < 0.5) uses NEAR_POLE instead of the pole itself as the
                        // polar row's latitude.
                        lat_north = (n < 0.5) ? NEAR_POLE : PI_OVER_2;
                        lat_south = cm_1 - cm_2;
                    }
                    else
                    {
                        lat_north = cm_1 + cm_2;
                        lat_south = (n < 0.5) ? -NEAR_POLE : -PI_OVER_2;
                    }
                    lat_north /= angunit;
                    lat_south /= angunit;
                    full_circle = PI_OVER_2 / angunit;
                    // resln is the longitude of the extra points. For n > 0.5 it is 90°/n rounded
                    // to the nearest 0.25°; otherwise it is π. Example: n = 0.7 gives 128.571°,
                    // whose neighbours are 128.5° and 128.75°, so 128.5° is kept.
                    resln = n > .5 ? PI_OVER_2 / n : Math.PI;
                    if (n > .5)
                    {
                        double reduced_resln = 0.25;
                        resln = resln / deg2rad;
                        double highRatio = resln / reduced_resln;
                        double highMult = Math.Ceiling(highRatio) * reduced_resln;
                        double lowMult = Math.Floor(highRatio) * reduced_resln;
                        double lowDiff = Math.Abs(resln - lowMult);
                        double highDiff = Math.Abs(resln - highMult);
                        resln = lowDiff < highDiff ? lowMult : highMult;
                        resln *= deg2rad;
                    }
                    resln = resln / angunit;

                    // Even s gives (s − 2)·90°, so −180°, 0° and 180°; odd s gives −resln (s = 1)
                    // and +resln (s = 3). Each south point at index s + 5 copies the longitude of
                    // north point s.
                    s = 0; last = half;
                    while (s < half)
                    {
                        coord[s, 1] = lat_north;
                        coord[last, 1] = lat_south;

                        if (s % 2 == 1)
                        {
                            coord[s, 0] = resln * PeMacros.PE_SGN(1.0, (double)(s - quarter));
                        }
                        else
                        {
                            coord[s, 0] = (s - quarter) * full_circle;
                        }
                        coord[last, 0] = coord[s, 0];
                        s++; last++;
                    }

                    // For flat cones, the near-pole points at ±180° are moved to longitude 0.
                    if (n < .5)
                    {
                        double approx_pole_lat = NEAR_POLE / angunit;
                        double approx_pole_lon = Math.PI / angunit;
                        for (i = 0; i < horz_size; i++)
                        {
                            if (PeMacros.PE_EQ(Math.Abs(coord[i, 1]), approx_pole_lat) &&
                                PeMacros.PE_EQ(Math.Abs(coord[i, 0]), approx_pole_lon))
                            {
                                coord[i, 0] = 0.0;
                            }
                        }
                    }
                    ok_to_compute = true;
                }
                /* now call computing function */

                if (ok_to_compute)
                {
                    // The points are projected in place, and the box is taken from the first
                    // horz_size of them. Only then is true returned.
                    PeCSTransformations.geogToProj(temp, horz_size, coord);
                    PeMath2.pe_xyminmax_from_coordarray(coord, horz_size, xymin, xymax);
                    pole = true;
                }
                // The clone is released on every path that created it. The result stays false when
                // the clone is null or the case is unprojectable.
                temp.Delete();
            }
			return pole;
		}
	}
}
