using System;

namespace ESRI.ArcGIS.PE {
  /* PeHznAzimuthalEquidistantAuxiliarySphere
   *
   *	Name:
   *		PeHznAzimuthalEquidistantAuxiliarySphere
   *
   *	Description:
   *		azimuthal_equidistant auxilary sphere horizon module. The pcsinfo
   *		function is shared with the PeHznAzimuthalEquidistant class implementation.
   *
   *	Functions:
   *		horizonGCS - 
   *			Determines the geographic horizon of the map.
   *		horizonPCS -
   *			Determines the projection horizon of the map.
   *		defaults -
   *			Returns an array of default parameters for a PCS.
   *		pcsinfo - 
   *			Fills in a structure describing the PCS.
   *		pcsminmax - 
   *			Computes the minima and maxima of the PCS from its bounds.
   *
   *	Notes:
   *		See the comments for the PeHznAzimuthalEquidistant class implementation.
   */
  internal class PeHznAzimuthalEquidistantAuxiliarySphere {
    //
    // Horizons.
    //
    internal static PeHorizon[] horizonGCS(double[] sph, double[] parm) {
      PeHorizon[] horizon = null;
      double a = sph[0], e = sph[1];  // Ellipsoid 
      double MAX_LONGITUDE = 2.0 * Math.PI;
      double DEG_TO_RAD = Math.PI / 180.0;
      double central_meridian = parm[2];
      double sph_rlat_o = parm[6];
      double phi, ilim;
      double auth_rlat_o = 0.0;
      double mlim;

      double[] apa = new double[18];
      int kind, nump, i;
      bool auth_authalic = false; 

      // parm[12] holds a double, so 0.001 is added before truncation to keep a stored 2.9999 from
      // reading as kind 2. Only kind 3 on a non-spherical ellipsoid switches to authalic
      // latitudes.
      kind = (int)(parm[12] + 0.001); //Authalic Sphere parameter 
      if ((PeMacros.PE_SPHERE(e) == false) && (kind == 3)) {
        auth_authalic = true;
      }

      if (auth_authalic) {
        switch (kind) {
          case 3:
            // Fills apa with the constants used by both phi_to_beta_wconst and beta_to_phi_wconst
            // below, so it must run before either conversion.
            PeMath3.beta_authalic_constants(e, apa, 3);
            break;
        }

        auth_rlat_o = PeMath3.phi_to_beta_wconst(e, sph_rlat_o, apa);

        // The limit is set 2e-7 radians short of the pole, then converted so it is compared
        // against auth_rlat_o in the same kind of latitude.
        ilim = Math.PI / 2.0 - 2.0e-07;
        ilim = PeMath3.phi_to_beta_wconst(e, ilim, apa);
      }
      else {
        auth_rlat_o = sph_rlat_o;
        ilim = Math.PI / 2.0 - 2.0e-07;
      }

      // A polar origin gives a latitude band instead of a circle. For a north origin it runs from
      // just short of the south pole up to the north pole.
      if (PeMacros.PE_ABS(auth_rlat_o) > ilim) {
        // Longitudes span two full turns plus 2e-7 on each side, so the band does not clip at any
        // longitude.
        double min_longitude = -MAX_LONGITUDE - 2.0e-07;
        double max_longitude = MAX_LONGITUDE + 2.0e-07;
        double min_latitude, max_latitude;
        if (sph_rlat_o > 0.0) { /* North */
          min_latitude = -ilim;
          max_latitude = Math.PI / 2.0;
        }
        else {
          min_latitude = -Math.PI / 2.0;
          max_latitude = ilim;
        }
        // Kind 0 with size 2 stores the band as two corners, the minimum first and the maximum
        // second.
        horizon = new PeHorizon[1];
        if (horizon != null) {
          horizon[0] = new PeHorizon();
          horizon[0].nump = 1;
          horizon[0].kind = 0;
          horizon[0].inclusive = 1;
          horizon[0].replicate = 0;
          horizon[0].size = 2;
          horizon[0].coord = new double[horizon[0].size, 2];
          if (horizon[0].coord != null) {
            horizon[0].coord[0, 0] = min_longitude;
            horizon[0].coord[0, 1] = min_latitude;
            horizon[0].coord[1, 0] = max_longitude;
            horizon[0].coord[1, 1] = max_latitude;
          }
          else {
            horizon = null;
          }
        }
      }
      else {
        // The circle is 179.75 degrees around the origin, a quarter degree short of 180, drawn
        // with a 0.25 degree step.
        phi = 179.75 * DEG_TO_RAD;
        horizon = PeHorizonGCSrtns.circleSetup(a, 0.0, central_meridian, auth_rlat_o, phi, 0.25);
      }

      // The horizon was built in authalic latitudes. Every vertex latitude is mapped back with the
      // same apa constants, and longitudes are left unchanged.
      if (auth_authalic && (horizon != null)) {
        for (nump = 0; nump < horizon[0].nump; nump++) {
          if (horizon[nump].coord != null) {
            for (i = 0; i < horizon[nump].size; i++) {
              mlim = PeMath3.beta_to_phi_wconst(e, horizon[nump].coord[i, 1], apa);
              horizon[nump].coord[i, 1] = mlim;   //Auxiliary sphere latitude
            }
          }
        }
      }

      return horizon;
    }

    internal static PeHorizon[] horizonPCS(double[] sph, double[] parm) {
      PeHorizon[] horizon = null;
      double r = sph[0], e = sph[1];  // Ellipsoid 
      double central_meridian = parm[2];
      double sph_rlat_o = parm[6];
      double HALF_PI = Math.PI / 2.0;
      double dphi = 0.25;
      double DEG_TO_RAD = Math.PI / 180.0;
      double n, lon, phi, delta, lim;

      int i, nr, kind;
      double authlat_o = 0;
      bool auth_authalic = false; 

      kind = (int)(parm[12] + 0.001);
      if ((PeMacros.PE_SPHERE(e) == false) && (kind == 3)) {
        auth_authalic = true;
      }

      // Kind 3 rewrites the caller's sph and parm in place: the authalic origin latitude, kind 0,
      // the authalic radius and e = 0. The forward call below then projects on the auxiliary
      // sphere, and the caller sees these changes after return.
      if (auth_authalic) {
        switch (kind) {
          case 3:
            authlat_o = PeMath.phi_to_beta(e, sph_rlat_o);
            //modify arguments
            parm[6] = authlat_o;
            parm[12] = 0.0;		//sphere
            sph[0] = PeMath.auth_r(r, e);
            sph[1] = 0.0;		//sphere
            break;
          default:
            authlat_o = sph_rlat_o;
            break;
        }
      }
      else {
        authlat_o = sph_rlat_o;
      }

      // An origin within 2e-7 of a pole gives a horizon that is a ring of latitude just inside the
      // opposite pole.
      if ((HALF_PI - PeMacros.PE_ABS(authlat_o)) < 2.0e-07) {
        // For a north origin phi = -π/2 + 2e-7. For a south origin it is π/2 - 2e-7.
        phi = -HALF_PI * PeMacros.PE_SGN(1.0, authlat_o) + 2.0e-07 * PeMacros.PE_SGN(1.0, authlat_o);
        // 360 / 0.25 = 1440 ring vertices. The closing vertex makes size 1441.
        nr = (int)(360.0 / dphi + 0.5);
        horizon = new PeHorizon[1];
        if (horizon != null) {
          horizon[0] = new PeHorizon();
          horizon[0].nump = 1;
          horizon[0].kind = 1;
          horizon[0].inclusive = 1;
          horizon[0].replicate = 0;
          horizon[0].size = nr + 1;
          horizon[0].coord = new double[horizon[0].size, 2];
          if (horizon[0].coord != null) {
            // A north origin starts at +π and steps -0.25 degrees. A south origin starts at -π and
            // steps +0.25 degrees.
            lon = Math.PI * PeMacros.PE_SGN(1.0, authlat_o);
            delta = DEG_TO_RAD * -PeMacros.PE_SGN(dphi, authlat_o);
            for (i = 0; i < nr; i++) {
              horizon[0].coord[i, 0] = lon;
              horizon[0].coord[i, 1] = phi;
              lon += delta;
            }
            // Repeats the first vertex so the ring is closed.
            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
            horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
          }
          else {
            horizon = null;
          }
        }
      }
      else {
        // π minus a quarter degree in radians, matching the 179.75 degree limit used for the
        // geographic horizon.
        lim = Math.PI - DEG_TO_RAD * 0.25;
        horizon = PeHorizonPCSrtns.circleSetup(r, 0.0, central_meridian, authlat_o, lim, 0.25);
      }
      if (horizon != null) {
        // Projects only horizon[0] in place to XY, using sph and parm as possibly rewritten above.
        nr = PePrjAzimuthalEquidistantAuxiliarySphere.forward(sph, parm, horizon[0].size, horizon[0].coord, null, null);
      }

      return horizon;
    }

    //
    // Exported as a symbol.
    //
    internal static PeHorzListEntry vector = new PeHorzListEntry
      (43132, //osirisCode
      new PeHorizonFunction(horizonGCS), //horizon_geog
      new PeHorizonFunction(horizonPCS), //horizon_proj
      null, //PeHorizonFunction gt_horizon_geog, currently not implemented..
      null, //PeHorizonFunction gt_horizon_proj, currently not implemented..
      new PePCSDefaultsFunction(defaults),
      new PePCSInfoFunction(pcsinfo),
      new PePCSMinMaxFunction(pcsminmax));

    //
    // Misc functions.
    //
    internal static int defaults(PeParameter[] parms) {
      // Fills slots 0, 1, 2, 6 and 12, the same indices the horizon routines read from parm.
      parms[0] = PeParmList.getParameter(100001); //default major axis.
      parms[1] = PeParmList.getParameter(100002); //default minor axis.
      parms[2] = PeParmList.getParameter(100010); //default lam_o.
      parms[6] = PeParmList.getParameter(100021); //default phi_o.
      parms[12] = PeParmList.getParameter(100035); //default kind
      // 5 is the number of slots filled above.
      return 5;
    }

    /*
     * PeHznAzimuthalEquidistantAuxiliarySphere.pcsinfo
     * See the notes for the PeHorznListEntry.
     *
     * Algorithm:
     *		Fills in the pcsinfo.
     * Parameters:
     *		PePCSInfo pcsinfo	(OUT 	) returns a filled pcsinfo structure.
     *		PeProjcs  projcs	(IN		) the PCS of interest.
     *		double *sph		(IN		) array specifying spheroid
     *		double ang		(IN		) the angular unit.
     *		double *parm		(IN		) array of default parameters.
     *		
     * Return value:
     *		int -
     *			PE_SUCCESS	the pcsinfo has been successfully filled in.
     */
    internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm) {
      // The parameter layout is shared with the plain azimuthal equidistant module, so its pcsinfo
      // is reused unchanged.
      return PeHznAzimuthalEquidistant.pcsinfo(pcsinfo, projcs, sph, ang, parm);
    }

    /*
     * PeHznAzimuthalEquidistantAuxiliarySphere.pcsminmax
     * See the notes for the PeHorznListEntry.
     *
     * Algorithm:
     *		Copies the projcs, zeroes its central meridian and puts its origin at the north pole.
     *		Converts a few points along the southern edge to XY coords in the copy.
     *		Returns the minmax'es of those coords.
     *		
     * Parameters:
     *		PeProjcs projcs	(IN		) the PCS of interest.
     *		double *xymin		(OUT	) the minima of the PCS.
     *		double *xymax		(OUT	) the maxima of the PCS.
     *		
     * Return value:
     *		Bool - true: success. false: the projcs could not be copied.
     */
    internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax) {
      // Four points, all on the southern edge.
      int cb_cnt = 2 + 2;

      int n = cb_cnt;
      double angunit, min_lat, max_lat;
      bool retval_ok = false;
      PeAngunit geogUnit;
      double[,] corners_cs2 = new double[cb_cnt, 2];
      PeProjcs temp_projcs = null;

      //do all the work on a temp projcs
      temp_projcs = (PeProjcs)projcs.clone();
      // If clone returns null, the method returns false and xymin and xymax are left untouched.
      if (temp_projcs != null) {
        geogUnit = temp_projcs.getGeogcs().getUnit();
        angunit = geogUnit.getUnitFactor();	

        // Create temporary PCS with zero central meridian and a north polar origin.
        max_lat = Math.PI * 0.5/angunit;
        min_lat= max_lat * -1.0;
        PeParameter[] parm = temp_projcs.getParameters();
        // A missing central meridian or origin latitude is created, so the copy is always centred
        // on the north pole at longitude zero.
        if (parm[2] != null) {
          parm[2].setValue(0.0);
        }
        else {
          parm[2] = PeParameter.fromArgs("", 0.0);
        }
        if (parm[6] != null) {
          parm[6].setValue(max_lat);
        }
        else {
          parm[6] = PeParameter.fromArgs("", max_lat);
        }
        int i=0;
        // Longitudes 0, -90, 90 and 180 in quarter turns of the unit, all at min_lat.
        corners_cs2[i, 0] = 0.0;					    corners_cs2[i++, 1] = min_lat;
        corners_cs2[i, 0] = max_lat * -1.0;		corners_cs2[i++, 1] = min_lat;
        corners_cs2[i, 0] = max_lat;				  corners_cs2[i++, 1] = min_lat;
        corners_cs2[i, 0] = max_lat * 2.0;		corners_cs2[i++, 1] = min_lat;

        // Converts the four points in place to projected XY on the copy.
        PeCSTransformations.geogToProj(temp_projcs, cb_cnt, corners_cs2);

        PeMath2.pe_xyminmax_from_coordarray(corners_cs2, n, xymin, xymax);

        retval_ok = true;
        // The copy is released only on the path where it was created.
        temp_projcs.Delete();
      }
      return retval_ok;
    }
  }
}
