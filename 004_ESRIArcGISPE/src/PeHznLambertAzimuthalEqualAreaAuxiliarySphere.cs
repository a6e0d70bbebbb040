/*
 * Supplies the horizon and extent routines for Lambert Azimuthal Equal Area Auxiliary Sphere, code
 * 43133. Both horizon methods read the center latitude from parm[6] and the sphere type from
 * parm[12]; a 3 on an ellipsoid selects authalic latitudes. A center within 2e-7 radians of a pole
 * gets a latitude band, or in projected terms a ring around the opposite pole. Any other center
 * gets a circle reaching 179.75 degrees from it. The projected horizon is forward projected in
 * place, and the extent comes from projecting four points on a clone.
 */
namespace ESRI.ArcGIS.PE
{
	// Lambert Azimuthal Equal Area Auxiliary Sphere, code 43133
	///<exclude/>
	internal class PeHznLambertAzimuthalEqualAreaAuxiliarySphere
	{
		internal static PeHorizon[] horizonGCS (
			double[] sph,
			double[] parm)
		{
			// an oval around the center, or a band of latitudes
			// when the center is too close to a pole

			PeHorizon[] horizon;
			double a = sph[0];
			double axis = sph[1];
			double two_pi = 2.0 * PeConstants.PE_PI;
			double ang = PeConstants.PE_D2R;
			double central_longitude = parm[2];
			double phi_1 = parm[6];
			double HORIZONTAL_TOLERANCE = .25;
			double deltalat, deltalatlimit, lat;

			double[] apa = new double[18];
			int i, j, loops;
			bool isAuthalic = false;

			// Adding .001 before truncating makes a stored 2.9999999 count as 3. Only a 3 on a
			// non-spherical axis is treated as authalic.
			loops = (int) (parm[12] + .001);
			if (!PeMacros.PE_SPHERE (axis) && loops == 3) {
				isAuthalic = true;
			}

			double old_phi_1, maxphi_1, minlon, maxlon, minlat, maxlat;
			if (isAuthalic) {
				if (loops == 3) {
					PeMath3.beta_authalic_constants (axis, apa, 3);
				}
				old_phi_1 = PeMath3.phi_to_beta_wconst (axis, phi_1, apa);
				maxphi_1 = PeConstants.PE_HALF_PI - 2e-7;
				maxphi_1 = PeMath3.phi_to_beta_wconst (axis, maxphi_1, apa);
			}
			else {
				old_phi_1 = phi_1;
				maxphi_1 = PeConstants.PE_HALF_PI - 2e-7;
			}
			// Both sides are authalic when isAuthalic is set and geodetic otherwise. For example,
			// a sphere with phi_1 = π/2 exceeds π/2 − 2e-7. That gives longitudes from −2π−2e-7 to
			// 2π+2e-7 and latitudes from −(π/2−2e-7) to π/2.
			if (PeMacros.PE_ABS (old_phi_1) > maxphi_1) {
				minlon = -two_pi - 2e-7;
				maxlon = two_pi + 2e-7;
				if (phi_1 > 0.0) {
					minlat = -maxphi_1;
					maxlat = PeConstants.PE_HALF_PI;
				}
				else {
					minlat = -PeConstants.PE_HALF_PI;
					maxlat = maxphi_1;
				}
				horizon = new PeHorizon[1];
				if (horizon != null) {
					horizon[0] = new PeHorizon ();
					horizon[0].nump = 1;
					horizon[0].kind = (int) PeHorizonKind.PE_HORIZON_CLOSED;
					horizon[0].inclusive = PeConstants.PE_TRUE;
					horizon[0].replicate = 0;

					// two corners
					horizon[0].size = 2;
					horizon[0].coord = new double[horizon[0].size, 2];
					if (horizon[0].coord != null) {
						// first coordinate
						horizon[0].coord[0, 0] = minlon;
						horizon[0].coord[0, 1] = minlat;

						// second coordinate
						horizon[0].coord[1, 0] = maxlon;
						horizon[0].coord[1, 1] = maxlat;
					}
					else {
						horizon = null;
					}
				}
			}
			else {
				// choose a slightly smaller value than the edge of the main body
				deltalatlimit = 179.75 * ang;
				horizon = PeHorizonGCSrtns.circleSetup (a, 0.0, central_longitude, old_phi_1, deltalatlimit, HORIZONTAL_TOLERANCE);
			}

			// convert back from authalic latitudes
			if (isAuthalic && horizon != null) {
				// Every ring was built with authalic latitudes, so each latitude is converted back
				// to geodetic. The loop bound is horizon[0].nump.
				for (i = 0; i < horizon[0].nump; i++) {
					if (horizon[i].coord != null) {
						for (j = 0; j < horizon[i].size; j++) {
							deltalat = PeMath3.beta_to_phi_wconst (axis, horizon[i].coord[j, 1], apa);
							horizon[i].coord[j, 1] = deltalat;
						}
					}
				}
			}
			return horizon;
		}

		internal static PeHorizon[] horizonPCS (
			double[] sph,
			double[] parm)
		{
			PeHorizon[] horizon;
			double a = sph[0];
			double axis = sph[1];

			double central_longitude = parm[2];
			double phi_1 = parm[6];
			double HORIZONTAL_TOLERANCE = .25;
			double ang = PeConstants.PE_D2R;
			double lat, deltalat, deltalatlimit;
			double phi1 = 0.0;
			int loops;
			bool isAuthalic = false;
			loops = (int) (parm[12] + .001);
			if (!PeMacros.PE_SPHERE (axis) && loops == 3) {
				isAuthalic = true;
			}
			int i, numSegments;
			// In the authalic case the caller's arrays are rewritten: parm[6] becomes authalic,
			// parm[12] is cleared, sph[0] becomes the authalic radius and sph[1] becomes 0. This
			// makes the forward call below project on a sphere. a and central_longitude were read
			// before this rewrite.
			if (isAuthalic) {
				if (loops == 3) {
					// the projection is computed on the authalic sphere
					phi1 = PeMath.phi_to_beta (axis, phi_1);
					parm[6] = phi1;
					parm[12] = 0.0;
					sph[0] = PeMath.auth_r (a, axis);
					sph[1] = 0.0;
				}
				else {
					phi1 = phi_1;
				}
			}
			else {
				phi1 = phi_1;
			}
			if (PeConstants.PE_HALF_PI - PeMacros.PE_ABS (phi1) < 2e-7) {
				lat = -PeConstants.PE_HALF_PI + 2e-7;
				lat *= PeMacros.PE_SGN (1.0, phi1);

				// a ring of points around the opposite pole
				numSegments = (int) (360.0 / HORIZONTAL_TOLERANCE + .5);
				horizon = new PeHorizon[1];
				if (horizon != null) {
					horizon[0] = new PeHorizon ();
					horizon[0].nump = 1;
					horizon[0].kind = (int) PeHorizonKind.PE_HORIZON_POINT;
					horizon[0].inclusive = PeConstants.PE_TRUE;
					horizon[0].replicate = 0;

					horizon[0].size = numSegments + 1;
					horizon[0].coord = new double[horizon[0].size, 2];
					if (horizon[0].coord != null) {
						deltalat = PeMacros.PE_SGN (PeConstants.PE_PI, phi_1);
						deltalatlimit = ang * -PeMacros.PE_SGN (HORIZONTAL_TOLERANCE, phi1);

						// the last point closes the ring
						for (i = 0; i < numSegments; ++i) {
							horizon[0].coord[i, 0] = deltalat;
							horizon[0].coord[i, 1] = lat;
							deltalat += deltalatlimit;
						}
						horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
						horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
					}
					else {
						horizon = null;
					}
				}
			}
			else {
				// keep the horizon slightly inside 179.75 degrees from the center
				deltalat = 179.75 * ang;
				horizon = PeHorizonPCSrtns.circleSetup (a, 0.0, central_longitude, phi1, deltalat, HORIZONTAL_TOLERANCE);
			}

			// project the horizon
			if (horizon != null) {
				// The forward projection overwrites the horizon's longitude and latitude pairs
				// with projected coordinates.
				i = PePrjLambertAzimuthalEqualAreaAuxiliarySphere.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);
			}
			return horizon;
		}

		internal static int defaults (
			PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			parms[6] = PeParmList.getParameter (100021);
			parms[12] = PeParmList.getParameter (100035);
			// The method returns 5, the number of filled slots (0, 1, 2, 6 and 12), not the
			// highest index.
			return 5;
		}

		internal static int pcsinfo (
			PePCSInfo pcsinfo,
			PeProjcs projcs,
			double[] sph,
			double ang,
			double[] parm)
		{
			return PeHznLambertAzimuthalEqualArea.pcsinfo (pcsinfo, projcs, sph, ang, parm);
		}

		internal static bool pcsminmax (
			PeProjcs projcs,
			double[] xymin,
			double[] xymax)
		{
			// project four points on the parallel opposite the pole
			// and take their extent

			int numxypairs = 4;
			int path_size = numxypairs;
			double SX, SY;
			bool result = false;

			double[,] world_coords = new double[numxypairs, 2];
			// so as not to modify the external object
			PeProjcs temp_projcs = (PeProjcs) projcs.clone ();
			if (temp_projcs != null) {
				PeAngunit ang = projcs.getGeogcs().getUnit();
				double ANGFAC = ang.getUnitFactor();
				// SY is a quarter turn in the geographic unit, so ANGFAC = π/180 gives SY = 90 and
				// SX = −90.
				SY = (PeConstants.PE_HALF_PI / ANGFAC);
				SX = SY * (-1.0);

				PeParameter[] the_parms = temp_projcs.getParameters ();

				// the central meridian and the center latitude are reset to compute the sizes
				if (the_parms[2] != null) {
					the_parms[2].setValue (0.0);
				}
				else {
					the_parms[2] = PeParameter.fromArgs ("", 0.0);
				}
				if (the_parms[6] != null) {
					the_parms[6].setValue (SY);
				}
				else {
					the_parms[6] = PeParameter.fromArgs ("", SY);
				}
				// The four points lie on latitude SX at longitudes 0, −SY, SY and 2·SY, a quarter
				// turn apart on the parallel opposite the center at SY.
				world_coords[0, 0] = 0.0;
				world_coords[0, 1] = SX;
				world_coords[1, 0] = SY * (-1.0);
				world_coords[1, 1] = SX;
				world_coords[2, 0] = SY;
				world_coords[2, 1] = SX;
				world_coords[3, 0] = SY * 2.0;
				world_coords[3, 1] = SX;

				// geogToProj overwrites world_coords in place, and their minimum and maximum
				// become xymin and xymax.
				PeCSTransformations.geogToProj (temp_projcs, path_size, world_coords);

				PeMath2.pe_xyminmax_from_coordarray (world_coords, path_size, xymin, xymax);
				result = true;
				temp_projcs.Delete ();
			}

			// The method returns false only when the clone is null; the clone is deleted after
			// use.
			return result;
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry (43133,
			new PeHorizonFunction (horizonGCS), new PeHorizonFunction (horizonPCS), null, null, new PePCSDefaultsFunction (
			defaults), new PePCSInfoFunction (pcsinfo), new PePCSMinMaxFunction (pcsminmax));
	}
}
