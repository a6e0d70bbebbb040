/*
 * Supplies horizon callbacks for the vertical near-side perspective, where the horizon is a circle
 * around the centre point whose angular radius depends on the height. horizonGCS, horizonPCS and
 * pcsinfo each recompute that radius the same way: directly on a sphere, or through a fixed-point
 * iteration on an ellipsoid. horizonPCS then projects the circle with the forward routine, and
 * pcsinfo compares the radius with the centre latitude to place the poles. defaults fills slots
 * 10, 11 and 15, which these methods read as centre longitude, centre latitude and height. The
 * entry registers no min-max callback.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PeHznVerticalNearSidePerspective
	{
		internal static PePCSDefaultsFunction defaults_fptr = new PePCSDefaultsFunction(defaults);
		internal static PePCSInfoFunction pcsinfo_fptr = new PePCSInfoFunction(pcsinfo);

		internal static PeHorizonFunction gcshorizon_fptr = new PeHorizonFunction(horizonGCS);
		internal static PeHorizonFunction pcshorizon_fptr = new PeHorizonFunction(horizonPCS);

		/*
		 * Nothing to do here beyond what Vertical Near Sided Perspective 
		 * does to set up the parameters!
		 */

		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm) 
		{
			PeHorizon[] hptr = null;

			double r = sph[0];
			double F = sph[1];
			double CenLon = parm[10];
			double CenLat = parm[11];
			double Height = parm[15];

			// A zero or negative height produces no horizon, so null is returned.
			if ((Height < 0.0) || PeMacros.PE_ZERO(Height)) {
				return null;
			}

			double cos_CenLat = System.Math.Cos(CenLat);
			double sin_CenLat = System.Math.Sin(CenLat);
			// rp is r divided by PeMath.w at the centre latitude, and only the ellipsoid branch
			// uses it.
			double rp = r / PeMath.w(F,CenLat);
			double Magnification;
			double cos_lat_horizon;
			double angle;
			if(PeMacros.PE_SPHERE(F)) {
				// On a sphere, Magnification is (r+Height)/r and the horizon cosine is its
				// inverse. For example, Height equal to r gives Magnification 2 and cosine 0.5, so
				// acos gives 1.0472. Subtracting 0.5*100*2e-7 = 1e-5 leaves an angle of about
				// 1.04719 radians.
				Magnification = Height/r+1;
				cos_lat_horizon = 1.0/Magnification;
				angle = System.Math.Acos(cos_lat_horizon)-(1-cos_lat_horizon)*100*2e-7;
				hptr = PeHorizonGCSrtns.circleSetup(r,0,CenLon,CenLat,angle,0.1);
			} else {
				// diff starts large, so the loop body runs at least once. Each pass recomputes
				// Magnification from the previous guess and derives a new latitude from it. The
				// loop stops once two successive guesses differ by no more than 1e-15.
				double diff = 9999;
				double guess = CenLat;
				while (diff > 1e-15) { // Magic
					double previous_guess = guess;
					Magnification = cos_CenLat/System.Math.Cos(previous_guess) * (rp+Height)/r;
					guess = CenLat - System.Math.Asin(rp*F*sin_CenLat*cos_CenLat/(Magnification*r));
					diff = PeMacros.PE_ABS(guess-previous_guess);
				}	

				/* 
				 * We can divide by zero because the previous loop goes on forever
				 * when CenLat = 90 deg. 
				 */
				double cos_lat;
				cos_lat = System.Math.Cos(guess);
				// The final Magnification uses the converged guess. A zero cosine there would mean
				// dividing by zero, so that case uses (rp+Height)/r alone.
				if(PeMacros.PE_ZERO(cos_lat)) {
					Magnification=(rp+Height)/r;
				} else {
					Magnification=cos_CenLat/cos_lat * (rp+Height)/r;
				}
				cos_lat_horizon = 1.0/Magnification;
				angle = System.Math.Acos(cos_lat_horizon)-(1-cos_lat_horizon)*100*2e-7;
				hptr = PeHorizonGCSrtns.circleSetup(r,0,CenLon,CenLat,angle,0.1);
			}

			return hptr;
		}

		/// <summary>
		/// Computes the same angle as horizonGCS, but builds the circle with the
		/// projected-coordinate setup routine and then projects it.
		/// </summary>
		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm) 
		{
			PeHorizon[] hptr = null;

			double r = sph[0];
			double F = sph[1];
			double CenLon = parm[10];
			double CenLat = parm[11];
			double Height = parm[15];

			if ((Height < 0.0) || PeMacros.PE_ZERO(Height)) {
				return null;
			}

			double cos_CenLat = System.Math.Cos(CenLat);
			double sin_CenLat = System.Math.Sin(CenLat);
			double rp = r / PeMath.w(F,CenLat);
			double Magnification;
			double cos_lat_horizon;
			double angle;
			if(PeMacros.PE_SPHERE(F)) {
				Magnification = Height/r+1;
				cos_lat_horizon = 1.0/Magnification;
				angle = System.Math.Acos(cos_lat_horizon)-(1-cos_lat_horizon)*100*2e-7;
			} else {
				double diff = 9999;
				double guess = CenLat;
				while (diff > 1e-15) { // Magic
					double previous_guess = guess;
					Magnification = cos_CenLat/System.Math.Cos(previous_guess) * (rp+Height)/r;
					guess = CenLat - System.Math.Asin(rp*F*sin_CenLat*cos_CenLat/(Magnification*r));
					diff = PeMacros.PE_ABS(guess-previous_guess);
				}	

				/* 
				 * We can divide by zero because the previous loop goes on forever
				 * when CenLat = 90 deg. 
				 */
				double cos_lat;
				cos_lat = System.Math.Cos(guess);
				if(PeMacros.PE_ZERO(cos_lat)) {
					Magnification=(rp+Height)/r;
				} else {
					Magnification=cos_CenLat/cos_lat * (rp+Height)/r;
				}
				cos_lat_horizon = 1.0/Magnification;
				angle = System.Math.Acos(cos_lat_horizon)-(1-cos_lat_horizon)*100*2e-7;
			}
			// The circle is built once, after whichever branch ran, so both cases share one setup
			// call.
			hptr = PeHorizonPCSrtns.circleSetup(r,0,CenLon,CenLat,angle,0.1);

			if (hptr != null) { // Don't project the stop value
				PePrjVerticalNearSidePerspective.forward(sph,parm,hptr[0].size,hptr[0].coord, null,null);
			}
			return hptr;
		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[Peq.PE_PARM_R] = PeParmList.getParameter(100001);
			parms[Peq.PE_PARM_F] = PeParmList.getParameter(100002);
			parms[10] = PeParmList.getParameter(100012);
			parms[11] = PeParmList.getParameter(100022);
			parms[15] = PeParmList.getParameter(100005);
			// The return value 5 equals the number of slots filled above.
			return 5;
		}

		internal static int pcsinfo(PePCSInfo pcsinfo,
			   Expressions.PeProjcs projcs,
			   double[] sph,
			   double ang,
			   double[] parm)
		{
			double cenlat = parm[11];

			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_horizon_convex_hull = true;
			// The visible region is never the whole world, and it is reported as one convex
			// outline.
			pcsinfo.is_entire_world = false;
			
			double h; // horizon angle
			double r = sph[0];
			double F = sph[1];
			double Height = parm[15];

			/* 
			 * For spherical mode, this is probably correct
			 */
			double Magnification, angle;
			if (PeMacros.PE_SPHERE(F)) { // sphere 
				Magnification = Height/r+1;
			} else { // ellipsoid
				double cos_cenlat = System.Math.Cos(cenlat);
				double sin_cenlat = System.Math.Sin(cenlat);
				double rp = r / PeMath.w(F,cenlat);
				double diff = 9999;
				double guess = cenlat;
				while (diff > 1e-15) { // Magic
					double previous_guess = guess;
					Magnification = cos_cenlat/System.Math.Cos(previous_guess) 
						* (rp+Height)/r;
					guess = cenlat - System.Math.Asin(rp*F*sin_cenlat*cos_cenlat
						/(Magnification*r));
					diff = PeMacros.PE_ABS(guess-previous_guess);
				}	
				double cos_lat = System.Math.Cos(guess);
				if (PeMacros.PE_ZERO(cos_lat)) {
					Magnification = (rp+Height)/r;
				} else {
					Magnification = cos_cenlat/cos_lat
						*(rp+Height)/r;
				}
			}
			double cos_lat_horizon = 1.0/Magnification;
			angle = System.Math.Acos(cos_lat_horizon)-(1-cos_lat_horizon)*100*2e-7;
			// h is a quarter turn minus the horizon angle. Continuing the sphere example, an angle
			// of 1.04719 gives h of about 0.5236. A centre latitude of 0.3 then takes the first
			// branch, while 1.0 puts the north pole inside.
			h = 90 * Peq.DTOR - angle; // horizon angle

			// Both poles are outside when the centre latitude is within h of the equator.
			if (PeMacros.PE_ABS(cenlat) < h) { // outside
				pcsinfo.north_pole_location = Peq.PE_POINT_OUTSIDE;
				pcsinfo.north_pole_geometry = Peq.PE_POINT_DISTINCT;
				pcsinfo.south_pole_location = Peq.PE_POINT_OUTSIDE;
				pcsinfo.south_pole_geometry = Peq.PE_POINT_DISTINCT;
			} else if (PeMacros.PE_EQ(PeMacros.PE_ABS(cenlat),h)) { // border
				// On the border only the pole on the centre's side becomes a single border point.
				// The far pole stays outside.
				if (cenlat > 0) {
					pcsinfo.north_pole_location = Peq.PE_POINT_ON_BORDER;
					pcsinfo.north_pole_geometry = Peq.PE_POINT_SINGULAR;
					pcsinfo.south_pole_location = Peq.PE_POINT_OUTSIDE;
					pcsinfo.south_pole_geometry = Peq.PE_POINT_DISTINCT;
				} else { // CenLat < 0
					pcsinfo.north_pole_location = Peq.PE_POINT_OUTSIDE;
					pcsinfo.north_pole_geometry = Peq.PE_POINT_DISTINCT;
					pcsinfo.south_pole_location = Peq.PE_POINT_ON_BORDER;
					pcsinfo.south_pole_geometry = Peq.PE_POINT_SINGULAR;
				}
			} else { // near pole inside
				if (cenlat > 0) {
					pcsinfo.north_pole_location = Peq.PE_POINT_INSIDE;
					pcsinfo.north_pole_geometry = Peq.PE_POINT_SINGULAR;
					pcsinfo.south_pole_location = Peq.PE_POINT_OUTSIDE;
					pcsinfo.south_pole_geometry = Peq.PE_POINT_DISTINCT;
				} else { // CenLat < 0
					pcsinfo.north_pole_location = Peq.PE_POINT_OUTSIDE;
					pcsinfo.north_pole_geometry = Peq.PE_POINT_DISTINCT;
					pcsinfo.south_pole_location = Peq.PE_POINT_INSIDE;
					pcsinfo.south_pole_geometry = Peq.PE_POINT_SINGULAR;
				}
			}

			pcsinfo.is_central_meridian_vertical = true;
			// The stored centre longitude is divided by ang, the same conversion used by the other
			// horizon classes.
			pcsinfo.central_meridian = parm[10]/ang;
			return 0;
		}

		/// <summary>
		/// Static initializers run in textual order, so the delegate fields above are already set
		/// when this entry captures them. The last slot is null because no min-max routine is
		/// given.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(Peq.PE_PROJ_VERTICAL_NEAR_SIDED_PERSPECTIVE,
			gcshorizon_fptr, pcshorizon_fptr, null,null, 
			defaults_fptr, pcsinfo_fptr, null);
	}
}
