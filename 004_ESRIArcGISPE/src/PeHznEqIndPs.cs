/*
 * Supplies horizon callbacks for several projections, each class exposing a static PeHorzListEntry
 * that bundles its delegates. The Ney geographic callback builds latitude/longitude boxes in
 * radians. The projected callbacks either build a geographic outline and project it in place
 * through the projection's forward routine, with parm[2] set to zero, or compute a projected box
 * directly. The conic pcsinfo callbacks fill pole and shape flags and return -1 for some parallel
 * combinations. The conic pcsminmax callbacks clone the projected system, zero its central
 * meridian, project sample points and take their extent.
 */
using System;

namespace ESRI.ArcGIS.PE {

	//-----------------------------------------------*
	// Horizon generation: Ney Modified Conic        *
	//-----------------------------------------------*
	internal class PeHznNeyModifiedConic {
		
		/// <summary>
		/// Registers this projection's callbacks in the order GCS horizon, PCS horizon, two null
		/// slots, defaults, info and min/max.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(
			43062,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax)
		);

		/// <summary>
		/// Returns a single two-corner latitude/longitude box in radians, lower-left in coord[0]
		/// and upper-right in coord[1], or null for the anti-symmetric (phi1 equal to -phi2) and
		/// single-pole cases. sph is not read; parm[3] and parm[4] are the two parallels and
		/// parm[5] shapes the polar case.
		/// </summary>
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;

			double phi1    = parm[3];
			double phi2    = parm[4];
			double centlon = parm[5];

			double max_lat;
			double min_lat;

			double spherexcent = 2.0 * PeDefinition.PE_PI;
			double degreetorad = (PeDefinition.PE_PI/180.0);

			if(PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2)) {
				// Both parallels on one pole: the band reaches diff_lat = PI - PI/4*parm[5] away
				// from that pole, clamped to between one degree and 179 degrees in radians. For
				// example parm[5] = 2 gives PI/2, so a north-pole setup covers latitudes 0 to
				// PI/2.
				double diff_lat = PeDefinition.PE_PI - ( 0.25*PeDefinition.PE_PI*centlon);
				double tmp_diff = PeDefinition.PE_PI-degreetorad;
				diff_lat = (diff_lat > tmp_diff) ? tmp_diff : diff_lat;
				diff_lat = (diff_lat < degreetorad) ? degreetorad : diff_lat;
				if(phi1 > 0.0) {
					max_lat = PeDefinition.PE_PI_BY_2;
					min_lat = PeDefinition.PE_PI_BY_2 - diff_lat;
				} else {
					max_lat = -PeDefinition.PE_PI_BY_2 + diff_lat;
					min_lat = -PeDefinition.PE_PI_BY_2;
				}
				horizon = new PeHorizon[1];
				if(horizon != null) {
					horizon[0] = new PeHorizon();
					horizon[0].nump      = 1;
					horizon[0].kind      = 0;   // horizon kind: normal
					horizon[0].inclusive = 1;   // true
					horizon[0].replicate = 0;   // horizon is not complete
					horizon[0].size      = 2;
					horizon[0].coord     = new double[horizon[0].size,2];
					if(horizon[0].coord != null) {
						// Longitudes run from -2PI to +2PI, padded by 2e-7 on each side, so any
						// longitude in -PI..PI falls well inside the box.
						horizon[0].coord[0,0] = -spherexcent - 2.0E-7;
						horizon[0].coord[0,1] = min_lat;
						horizon[0].coord[1,0] = spherexcent + 2.0E-7;
						horizon[0].coord[1,1] = max_lat;
					} else {
						horizon = null; // failure
					}
				}
			} else if(PeMacros.PE_EQ(phi1, (-phi2))) {
				// Parallels symmetric about the equator, and a single parallel at a pole, produce
				// no horizon; pcsinfo returns -1 for the same two cases.
				horizon = null; // special case
			} else if(PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2) ||
				      PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefinition.PE_PI_BY_2)) {
				horizon = null; // special case
			} else {
				double average, lat_diff;
				int sgn, type;
				// The hemisphere follows whichever parallel lies farther from the equator; on a
				// tie in absolute value phi2 decides.
				if(PeMacros.PE_ABS(phi1)>PeMacros.PE_ABS(phi2)) {
					sgn = (int)PeMacros.PE_SGN(1.0, phi1);
				} else {
					sgn = (int)PeMacros.PE_SGN(1.0,phi2);
				}
				// Lloyd's rule widens the band with the mean parallel: lat_diff = 89 degrees + 46
				// degrees * |average| / 90 degrees. For parallels 30 and 60 degrees north, average
				// is 45 and lat_diff is 112, so the box runs from -67 degrees up to the north
				// pole.
				average = (phi1+phi2)/2.0;
				/* this is Lloyds method to calculate the horizon */
				lat_diff = PeDefinition.PE_PI_BY_2-degreetorad+46.0*degreetorad*PeMacros.PE_ABS(average)/PeDefinition.PE_PI_BY_2;
				if(sgn == 1) {
					max_lat = PeDefinition.PE_PI_BY_2;
					min_lat = average-lat_diff;
				} else {
					max_lat = average+lat_diff;
					min_lat = -PeDefinition.PE_PI_BY_2;
				}
				type=0;
				horizon = new PeHorizon[1];
				if(horizon != null) {
					horizon[0] = new PeHorizon();
					horizon[0].nump      = 1;
					horizon[0].kind      = 0;   // horizon kind: normal
					horizon[0].inclusive = 1;   // true
					horizon[0].replicate = type;   // horizon is not complete
					horizon[0].size      = 2;
					horizon[0].coord     = new double[horizon[0].size,2];
					if(horizon[0].coord != null) {
						horizon[0].coord[0,0] = -spherexcent - 2.0E-7;
						horizon[0].coord[0,1] = min_lat;
						horizon[0].coord[1,0] =  spherexcent + 2.0E-7;
						horizon[0].coord[1,1] = max_lat;
					} else {
						horizon = null; // failure
					}
				}
			}
			return horizon;
		}

		/// <summary>
		/// Builds the outline in geographic radians, then projects it in place with the Ney
		/// Modified Conic forward routine, so callers get projected coordinates. Returns null in
		/// the same cases as horizonGCS. When a horizon is built, parm[2] in the caller's array is
		/// overwritten with zero before projecting.
		/// </summary>
		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double semimajor = sph[0];

			// Parameters
			double phi1    = parm[3];
			double phi2    = parm[4];
			double centlon = parm[5];

			// Step in degrees between horizon points
			double delta = 0.25;
			double degreetorad = (PeDefinition.PE_PI/180.0);
			int   ifor;

			if(PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2)) {
				// Both standard parallels lie on the same pole:
				// the horizon is a circle in projected space.
				double maxlat  = PeDefinition.PE_PI - 0.25*PeDefinition.PE_PI*centlon;
				double tmp_lat = PeDefinition.PE_PI - degreetorad;

				maxlat = (maxlat>tmp_lat)     ? tmp_lat     : maxlat;
				maxlat = (maxlat<degreetorad) ? degreetorad : maxlat;
					
				// Polar case: circleSetup receives the semimajor axis, a centre of 0,0, the pole
				// parallel, the same clamped extent as horizonGCS and the 0.25 step.
				horizon = PeHorizonPCSrtns.circleSetup(semimajor, 0.0, 0.0, phi1, maxlat, delta);
			} else if(PeMacros.PE_EQ(phi1, -phi2)) {
				// Handle anti-symmetric leg case
				horizon = null;
			} else if(PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2) ||
				      PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefinition.PE_PI_BY_2)) {
				// Handle pole case
				horizon = null;
			} else {
				double average;
				double lat_diff;
				double boundary;
				double point;
				
				// Lloyd's method
				// to determine the enwrapping rectangle
				int sgn;
				if(PeMacros.PE_ABS(phi1) > PeMacros.PE_ABS(phi2))
					sgn = PeMacros.PE_SGN(1, phi1);
				else
					sgn = PeMacros.PE_SGN(1, phi2);
				average = (phi1+phi2)/2.0;
				lat_diff = PeDefinition.PE_PI_BY_2 - degreetorad + 46.0*degreetorad*PeMacros.PE_ABS(average)/PeDefinition.PE_PI_BY_2;
				// boundary is the far edge of the Lloyd band on the side opposite the dominant
				// pole, e.g. -67 degrees for parallels 30 and 60 north; every outline point lies
				// on that latitude.
				boundary = average - lat_diff*sgn;
				
				horizon = new PeHorizon[1];
				if(horizon != null) {
					// With a 0.25 step this gives (int)(1440 + 0.5) + 1 = 1441 points. Index 0
					// sits at longitude PI*sgn, and indices 1 to 1439 step 0.25 degree towards the
					// other side, ending at -179.75 degrees times sgn. Index 1440 repeats index 0
					// to close the ring.
					int maxpoints = (int)(360.0 / delta + 0.5) + 1;

					horizon[0] = new PeHorizon();
					horizon[0].nump      = 1;
					horizon[0].kind      = 1;
					horizon[0].inclusive = 1;   // true
					horizon[0].replicate = 0;   // horizon is not complete
					horizon[0].size      = maxpoints;
					horizon[0].coord     = new double[maxpoints,2];
					if(horizon[0].coord != null) {
						horizon[0].coord[0,0]                    = PeDefinition.PE_PI * sgn;
						horizon[0].coord[0,1]                    = boundary;

						double radian_delta = degreetorad * delta;
						for(ifor = 1; ifor<maxpoints-1; ifor++) {
							point = (PeDefinition.PE_PI -ifor*radian_delta)*sgn;
							horizon[0].coord[ifor,0] = point;
							horizon[0].coord[ifor,1] = boundary;
						}
						// Close the horizon at its first point
						horizon[0].coord[maxpoints-1,0] = horizon[0].coord[0,0];
						horizon[0].coord[maxpoints-1,1] = boundary;
					} else {
						horizon = null;
					}
				}
			}
			if(horizon != null) {
				double[] dummy = null;
				// The forward routine runs with a zero central meridian, so the projected outline
				// is centred on longitude zero; this writes into the caller's parm array.
				parm[2] = 0.0;
				ifor = PePrjNeyModifiedConic.forward(sph, parm, horizon[0].size, horizon[0].coord, dummy, dummy);
			}
			return horizon;
		}
		/// <summary>
		/// Fills slots 0 to 6 of parms with parameters looked up by number and returns 7, the count
		/// of filled slots.
		/// </summary>
		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);

			parms[5] = PeParmList.getParameter(100003);

			parms[2] = PeParmList.getParameter(100010);
			parms[6] = PeParmList.getParameter(100021);

			parms[3] = PeParmList.getParameter(100025);
			parms[4] = PeParmList.getParameter(100026);

			return 7;
		}
		/// <summary>
		/// Reports pole and shape flags and returns 0, or -1 for the anti-symmetric and single-pole
		/// cases that have no horizon. The pole on the dominant parallel's side gets location 2 and
		/// geometry 1, the other pole 0 and 0; is_entire_world is always false here.
		/// </summary>
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double  stdlat1     = parm[3];
			double  stdlat2     = parm[4];

			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_entire_world            = false;
			
			// Both parallels on the same pole: the hull is marked convex, but
			// is_densification_needed is not set in this branch, unlike the general branch.
			if( PeMacros.PE_EQ(stdlat1, stdlat2)
			 && PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2)
			)
			{
			    // Handle pole case

			    pcsinfo.is_horizon_convex_hull = true;
			    if(stdlat1 > 0.0)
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
			else if(PeMacros.PE_EQ(stdlat1, -stdlat2))
			{
			    // Handle anti-symmetric case
			    return -1;
			}
			else if(PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2) ||
			        PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat2), PeDefinition.PE_PI_BY_2)
			)
			{
			    // Handle pole case
			    return -1;
			}
			else
			{
			    // As in the horizons, the parallel with the larger absolute value picks the
			    // hemisphere, with stdlat2 winning ties.
			    int  type;
			    if(PeMacros.PE_ABS(stdlat1) > PeMacros.PE_ABS(stdlat2))
			    {
			        type = (int)PeMacros.PE_SGN(1.0, stdlat1);
			    }
			    else
			    {
			        type = (int)PeMacros.PE_SGN(1.0, stdlat2);
			    }

			    if(type == 1)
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
			    pcsinfo.is_horizon_convex_hull = true;
			    pcsinfo.is_densification_needed = true;
			}
			// Common section
			pcsinfo.is_central_meridian_vertical = true;
			// central_meridian is parm[2] divided by ang; this is the same slot the horizon
			// routines zero before projecting.
			pcsinfo.central_meridian = parm[2]/ang;
			return 0;
		}

		/// <summary>
		/// Finds the projected x/y extent by projecting four points on the Lloyd boundary latitude
		/// through a clone of projcs whose central meridian is set to zero. Returns false when the
		/// clone is null or for the anti-symmetric and single-pole cases, leaving xymin and xymax
		/// untouched.
		/// </summary>
		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
		    int   numpoints = 4;  // Two or more to get correct minmax

		    int  dim = numpoints;
		    double  degrees_to_radians = (PeDefinition.PE_PI/180.0);
		    double  factor, total;

		    double     conlat = 0.0;
		    double[] parm = new double[16];

		    bool   success = false;
		    bool  retval  = true;

		    double[,] coords = new double[numpoints, 2];

		    // First, let's create copy
		    PeProjcs projcs_copy = (PeProjcs)projcs.clone();
		    if(projcs_copy != null)
		    {
		        // Afer this one, let's set
		        // the central longitude to zero value:
		        PeAngunit angunit = projcs_copy.getGeogcs().getUnit();

		        factor    = angunit.getUnitFactor();
		        total = PeDefinition.PE_PI_BY_2 / factor;

		        PeParameter[] prmv = projcs_copy.getParameters();

		        // A missing central-meridian slot is filled with an unnamed parameter of value
		        // zero, so getParmArray sees zero either way.
		        if(prmv[2] != null)
		        {
		            prmv[2].setValue(0.0);
		        }
		        else
		        {
		            prmv[2] = PeParameter.fromArgs("", 0.0);
		        }

		        // After this one, we'll load the rest of the elements
		        // in a standard double precision array:
		        projcs_copy.getParmArray(parm);

		        // Let's assess the values:
		        double phi1 = parm[3];
		        double phi2 = parm[4];
		        double delta = parm[5];

				// Same latitude logic as horizonGCS, reading parm[5] here as delta: the polar case
				// puts conlat at the band's far edge, e.g. parm[5] = 2 on the north pole gives
				// conlat = 0.
				if(PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2)) {
					// Both standard parallels lie on the same pole
					double tttdelta = PeDefinition.PE_PI - 0.25 * PeDefinition.PE_PI * delta;
					double maxlat = PeDefinition.PE_PI - degrees_to_radians;
					tttdelta = (tttdelta > maxlat) ? maxlat : tttdelta;
					tttdelta = (tttdelta < degrees_to_radians) ? degrees_to_radians : tttdelta;
					if(phi1 > 0.0) {
						conlat = PeDefinition.PE_PI_BY_2 - tttdelta;
					} else {
						conlat = -PeDefinition.PE_PI_BY_2 + tttdelta;
					}
				} else if(PeMacros.PE_EQ(phi1, (-phi2))) {
					// Handle anti-symmetric leg case
					retval = false;
				} else if(PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefinition.PE_PI_BY_2) ||
					PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefinition.PE_PI_BY_2)) {
					// Handle pole case
					retval = false;
				} else {
					// As in horizonGCS, the hemisphere is taken from whichever parallel lies nearer
					// a pole, and the band is applied towards the opposite side.
					double average = (phi1+phi2) / 2.0;
					// General case: conlat = average - lat_diff * sign of the dominant parallel,
					// matching horizonPCS's boundary; parallels 30 and 60 degrees north give -67
					// degrees.
					double points  = PeDefinition.PE_PI_BY_2 - degrees_to_radians + 46.0*degrees_to_radians*PeMacros.PE_ABS(average) / PeDefinition.PE_PI_BY_2;
					if(PeMacros.PE_ABS(phi1) > PeMacros.PE_ABS(phi2)) {
						conlat = average - points * PeMacros.PE_SGN(1.0, phi1);
					} else {
						conlat = average - points * PeMacros.PE_SGN(1.0, phi2);
					}
				}

				if(retval) {
					// conlat and the longitudes are in the geographic system's unit: total is PI/2
					// divided by factor, so with a factor of PI/180 the samples sit at longitudes
					// 0, 90, -90 and 180 on latitude conlat.
					conlat /= factor;
					coords[0,0] = 0.0;  /*Long*/
					coords[0,1] = conlat; /*Lat*/

					coords[1,0] = total;  
					coords[1,1] = conlat;

					coords[2,0] = -total;   
					coords[2,1] = conlat;

					coords[3,0] = total * 2;   
					coords[3,1] = conlat;

					// The coordinates are projected in place, then their bounding box is written
					// to xymin and xymax.
					PeCSTransformations.geogToProj(projcs_copy, dim, coords);
					PeMath2.pe_xyminmax_from_coordarray(coords, dim, xymin, xymax);
					success = true;
				}
				// The clone is deleted once its extent is taken; it is never handed back to the
				// caller.
				projcs_copy.Delete();
			}
			return success;
		}
	}


	//---------------------------------------------------*
	// Horizon generation: Equidistant Conic             *
	//---------------------------------------------------*
	internal class PeHznEquidistantConic {

		/// <summary>
		/// Registers the Equidistant Conic callbacks in the same slot order as the Ney Modified
		/// Conic entry.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(
			43027,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax)
		);

		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			// The geographic horizon is the one computed for Albers from the same sph and parm.
			return PeHznAlbers.horizonGCS(sph, parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			double[] dummy;

			// parm[2] is zeroed before conic1 builds the outline, so conic1 already sees a zero
			// central meridian; the caller's array keeps the zero. The outline is then projected
			// in place by the forward routine.
			parm[2] = 0.0;

			horizon = PeHorizonPCSrtns.conic1(sph, parm);

			if(horizon != null) {
				dummy = null;

				PePrjEquidistantConic.forward(sph, parm, horizon[0].size, horizon[0].coord, dummy, dummy);
			}
			return horizon;
		}

		/// <summary>
		/// Fills slots 0 to 4 and 6, leaves slot 5 as it was, and returns 6, the number of slots
		/// set.
		/// </summary>
		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);

			parms[2] = PeParmList.getParameter(100010);

			parms[6] = PeParmList.getParameter(100021);

			parms[3] = PeParmList.getParameter(100025);
			parms[4] = PeParmList.getParameter(100026);

			return 6;
		}
		/// <summary>
		/// Marks the horizon as covering the whole world and returns -1 only when the parallels sit
		/// on opposite poles. A pole carrying a parallel gets geometry 1, the anti-symmetric case
		/// gives both poles location 1 and geometry 2, and any remaining pole gets location 1 with
		/// geometry 3.
		/// </summary>
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double  stdlat1     = parm[3];
			double  stdlat2     = parm[4];

			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_entire_world            = true;

			// Order matters: the opposite-poles test must come before the general anti-symmetric
			// test, which would otherwise catch it first.
			if(PeMacros.PE_EQ(stdlat1, -stdlat2) && PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2)) {
				// Handle anti-symmetric cases
				return -1;
			} else if(PeMacros.PE_EQ(stdlat1, -stdlat2)) {
				// Anti-symmetric leg case
				pcsinfo.north_pole_location = 1;
				pcsinfo.north_pole_geometry = 2;
				pcsinfo.south_pole_location = 1;
				pcsinfo.south_pole_geometry = 2;
				pcsinfo.is_horizon_convex_hull = true;
			} else if(PeMacros.PE_EQ(stdlat1, stdlat2) && PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2)) {
				// Handle pole case
				pcsinfo.is_horizon_convex_hull = true;
				if(stdlat1 > 0.0) {
					pcsinfo.north_pole_location = 2;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 1;
					pcsinfo.south_pole_geometry = 3;
				} else {
					pcsinfo.north_pole_location = 1;
					pcsinfo.north_pole_geometry = 3;
					pcsinfo.south_pole_location = 2;
					pcsinfo.south_pole_geometry = 1;
				}

			} else if(PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2) ||
				PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat2), PeDefinition.PE_PI_BY_2)) {
				// Handle pole case
				pcsinfo.is_horizon_convex_hull = true;
				double  tmp_type;
				// Exactly one parallel is at a pole here, since both-pole cases were handled
				// above; sgn is that pole's hemisphere.
				int    sgn = PeMacros.PE_EQ(PeMacros.PE_ABS(stdlat1), PeDefinition.PE_PI_BY_2) ? (int)PeMacros.PE_SGN(1.0, stdlat1) : (int)PeMacros.PE_SGN(1.0, stdlat2);
				if(sgn > 0) {
					pcsinfo.north_pole_location = 1;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 1;
					pcsinfo.south_pole_geometry = 3;
				} else {
					pcsinfo.north_pole_location = 1;
					pcsinfo.north_pole_geometry = 3;
					pcsinfo.south_pole_location = 1;
					pcsinfo.south_pole_geometry = 1;
				}

				double semimajor = sph[0];
				double e = sph[1];
				// tmp_type is the cone constant. For a sphere it is (cos stdlat1 - cos
				// stdlat2)/(stdlat2 - stdlat1), or sin stdlat1 when the parallels coincide; the
				// ellipsoid branch builds it from PeMath.q and PeMath.w values. For example
				// stdlat1 = 0 and stdlat2 = PI/2 give 1/(PI/2) = 0.637.
				if(PeMacros.PE_SPHERE(e)) {
					tmp_type = PeMacros.PE_EQ(stdlat1,stdlat2) ? Math.Sin(stdlat1) : (Math.Cos(stdlat1)-Math.Cos(stdlat2))/(stdlat2-stdlat1);
				} else {
					double slt1 = semimajor;
					double qs1 = PeMath.q(slt1, e, stdlat1);
					double qs2 = PeMath.q(slt1, e, stdlat2);

					double mc1 = Math.Cos(stdlat1) / PeMath.w(e, stdlat1);
					double mc2 = Math.Cos(stdlat2) / PeMath.w(e, stdlat2);

					tmp_type = PeMacros.PE_EQ(qs1,qs2) ? Math.Sin(stdlat1) : slt1*(mc1-mc2)/(qs2-qs1);
				}
				// The hull counts as convex only when the absolute value is at most 0.5, so the
				// 0.637 example above is reported as not convex.
				pcsinfo.is_horizon_convex_hull = (PeMacros.PE_ABS(tmp_type)>0.5) ? false : true;
				pcsinfo.is_densification_needed = true;
			} else {
				// Handle non-symmetric cases
				pcsinfo.north_pole_location = 1;
				pcsinfo.north_pole_geometry = 3;
				pcsinfo.south_pole_location = 1;
				pcsinfo.south_pole_geometry = 3;
				pcsinfo.is_horizon_convex_hull = false;
				pcsinfo.is_densification_needed = true;
			}
			
			// Common section
			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.central_meridian = parm[2]/ang; // This is central meridian
			return 0;
		}

		/// <summary>
		/// Projects ten sample points through a zero-central-meridian clone of projcs and returns
		/// their extent. Five points sit at latitude +PI/2/factor and five at -PI/2/factor with
		/// matching longitudes. Returns false only if the clone is null.
		/// </summary>
		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{

			int numpoints = 10; // Number of sampling points along parallel
			
			int  i, j;
            int dim = numpoints;
            // horzbit = 5 points per latitude row, and horzbitbit = 2 is the index of the middle
            // point, which lands on longitude zero.
            int      horzbit = dim/2;
            int horzbitbit = horzbit/2;

            double      factor, degree_delta, total;

            double[] parm = new double[16];
            bool retval = false;

            PeAngunit angunit;

            double[,] coords = new double[numpoints, 2];

            // First, let's create copy
            PeProjcs projcs_copy = (PeProjcs)projcs.clone();

            if(projcs_copy != null)
            {
                // Afer this one, let's set
                // the central longitude to zero value:
                angunit = projcs_copy.getGeogcs().getUnit();

                factor    = angunit.getUnitFactor();
                degree_delta = PeDefinition.PE_PI_BY_2/factor;

                PeParameter[] prmv = projcs_copy.getParameters();
                if(prmv[2] != null)
                {
                    prmv[2].setValue(0.0);
                }
                else
                {
                    prmv[2] = PeParameter.fromArgs("", 0.0);
                }

                // After this one, we'll load the rest of the elements
                // in a standard double precision array:
                projcs_copy.getParmArray(parm);

                double   stdlat1 = parm[3];
                double   stdlat2 = parm[4];
                // Parallels symmetric about the equator put the outer samples PI/factor away from
                // the zeroed central meridian.
                if(PeMacros.PE_EQ(stdlat1, -stdlat2))  // Cross-Boundary test
                {
                    total = PeDefinition.PE_PI / factor;
                }
                else
                {
                    // Otherwise the projection's constants are loaded and dvals[0] sets the
                    // spread. A value of 0.5 or less keeps PI, and larger values give PI/2 divided
                    // by it, e.g. 0.75 gives 2PI/3. The result is then divided by factor.
                    projcs_copy.loadConstants();
                    PeConstants picky = projcs_copy.getPCSConstants();
                    double[] dvals = picky.getDvals();
                    double conlat = dvals[0];

                    if(conlat <= 0.5)
                    {
                        total = PeDefinition.PE_PI;
                    }
                    else
                    {
                        total = PeDefinition.PE_PI_BY_2/conlat;
                    }
                    total /= factor;
                }

                // Sampled points in the first and second quadrants
                // First, the sampled points along the equator:

                for(i = 0, j = horzbit; i<horzbit; i++, j++)
                {
                    // Row i holds latitude +degree_delta, which is PI/2 in the geographic unit,
                    // and row j holds the matching -degree_delta.
                    coords[i,1] = degree_delta;
                    coords[j,1] = -degree_delta;

                    // Longitudes per row, with factor PI/180 and total = 120: even i give (i - 2)
                    // * 90, i.e. -180, 0 and 180 at i = 0, 2 and 4; odd i give -total at i = 1 and
                    // +total at i = 3.
                    if(i%2 == 1)
                    {
                        double number = i - horzbitbit;
                        coords[i,0] = total * PeMacros.PE_SGN(1.0, number);
                    }
                    else
                    {
                        coords[i,0] = (i-horzbitbit) * degree_delta;
                    }

                    // Points #i and #i + horzbit will have
                    // the same geographic projection:

                    coords[j, 0] = coords[i, 0];
                }

                // To project the sampled points:
                PeCSTransformations.geogToProj(projcs_copy, numpoints, coords);

                // To find out the min max values of the projected points
                PeMath2.pe_xyminmax_from_coordarray(coords, numpoints, xymin, xymax);
                retval = true;

                // Now, let's clean up the mess.
                projcs_copy.Delete();
            }
            return retval;
		}
	}

	//-------------------------------------------------*
	// Horizon generation: Eckert VI                   *
	//-------------------------------------------------*

	internal class PeHznEckertVI {
		
		/// <summary>
		/// Registers the Eckert VI callbacks; the geographic horizon, info and extent come from
		/// shared routines.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(
			43010,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax)
		);

        internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			return PeHorizonGCSrtns.normalCylindrical(sph, parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;

			// The outline comes from a shared world setup with straight-line poles. It is then
			// projected in place by the Eckert VI forward routine after parm[2] is zeroed.
			horizon = PeHorizonPCSrtns.worldStraightLinePolesSetup(0.25,
				   0.1,
				   89.0,
				   2.0e-13
			);

			// Zeroing happens before the null check, so the caller's parm[2] is changed even when
			// no horizon is returned.
			parm[2] = 0.0;
			if(horizon != null) {
				double[] dummy = null;
				PePrjEckertVI.forward(sph, parm, horizon[0].size, horizon[0].coord, dummy, dummy);
			}

			return horizon;
		}

		/// <summary>
		/// Fills slots 0 to 2 and returns 3.
		/// </summary>
		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[2] = PeParmList.getParameter(100010);
			return 3;
		}

		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			// Eckert VI reports the same pole and shape info as Eckert I.
			return PeHznEckertI.pcsinfo(pcsinfo, projcs, sph, ang, parm);
		}

		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax);
		}
	}

	//------------------------------------------------*
	// Horizon generation: Behrmann                   *
	//------------------------------------------------*
	internal class PeHznBehrmann {

		/// <summary>
		/// Registers the Behrmann callbacks; its PCS horizon is computed directly in projected
		/// units and never calls a forward routine.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(
			43017,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax)
		);

		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			return PeHorizonGCSrtns.normalCylindrical(sph, parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;

			double semimajor = sph[0];
			double e = sph[1];

			double min_x, max_x, min_y, max_y;
			// 0.8660254 is sqrt(3)/2, equal to cos 30 degrees and used as the scale k. For a
			// sphere of radius a the box is x in [-a*k*PI, a*k*PI] and y in [-a/k, a/k]; with a =
			// 1 that is about +/-2.7207 by +/-1.1547.
			double dummy_sin_phi1 = 0.8660254037844386; // (Sqrt(3))/2.0
			if(PeMacros.PE_SPHERE(e)) {
				max_x = semimajor*dummy_sin_phi1*PeDefinition.PE_PI;
				max_y = semimajor/dummy_sin_phi1;
			} else {
				// Ellipsoid branch: sphi is the square root of sph[1], and k1 divides the same
				// constant by PeMath.w at PI/6. q1 = 1 - (1 - e)/(2*sphi) * ln((1 - sphi)/(1 +
				// sphi)), giving max_y = a*q1/(2*k1).
				double sphi = Math.Sqrt(e);
				double k1   = dummy_sin_phi1/PeMath.w(e, PeDefinition.PE_PI_BY_2/3.0);
				double q1   = 1.0-Math.Log((1.0-sphi)/(1.0+sphi))/(2.0*sphi)*(1.0-e);
				max_x = semimajor*k1*PeDefinition.PE_PI;
				max_y = semimajor/(2.0*k1)*q1;
			}
			min_x = -max_x;
			min_y = -max_y;

			// Create the horizon object now:
			horizon    = new PeHorizon[1];
			if(horizon != null) {
				horizon[0] = new PeHorizon();
				horizon[0].nump      = 1;
				horizon[0].kind      = 0;
				horizon[0].inclusive = 1;
				horizon[0].replicate = 0;
				horizon[0].size      = 2;
				horizon[0].coord = new double[horizon[0].size,2];
				if(horizon[0].coord != null) {
					// x is pulled in by 1e-06 on each side while y is not; coord[0] is the
					// south-west corner and coord[1] the north-east corner.
					horizon[0].coord[0,0] = min_x + 1e-06;
					horizon[0].coord[0,1] = min_y; // SW
					horizon[0].coord[1,0] = max_x - 1e-06;
					horizon[0].coord[1,1] = max_y; // NE
				} else {
					horizon = null;
				}
			}
			return horizon;
		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[2] = PeParmList.getParameter(100010);

			return 3;
		}

		/// <summary>
		/// Fixed answer independent of parameters: both poles get location 1 and geometry 2, and
		/// the projected box is convex, covers the world and is pannable.
		/// </summary>
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			pcsinfo.north_pole_location = 1;
			pcsinfo.north_pole_geometry = 2;
			pcsinfo.south_pole_location = 1;
			pcsinfo.south_pole_geometry = 2;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = true; // Normal cylinderical projection
			pcsinfo.is_pannable_rectangle = true; // Safe Rectangle
			pcsinfo.central_meridian = parm[2]/ang;
			return 0;
		}

		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			// The extent comes from the shared world-box routine rather than from this class's
			// horizonPCS.
			return PeHorizonPCSrtns.world_box_pcsminmax(projcs, xymin, xymax);
		}
	}}
