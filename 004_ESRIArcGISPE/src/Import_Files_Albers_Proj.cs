using System;
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{
    /**
     * Albers Conical Equal Area projection, sphere or ellipsoid.
     * <p>
     * The Albers projection is a modification of the simple conic projection,
     * with two standard parallels. However, it differs in that it is an
     * equal-area projection. The distances along
     * the meridians between standard parallels are true to scale, and scale
     * is constant along any given parallel.
     * <p>
     * Reference:  John P. Snyder, Map Projections--A Working Manual, 
     *             U.S. Geological Survey Professional Paper 1395, Washington, D.C., 
     *             United States Government Printing Office, 1987, pp.100-101
     */
    internal class PePrjAlbers
    {
        /// <summary>
        /// Registers Albers under its projection code with the forward, inverse and constants
        /// functions, so the caller can build the cached constants once and pass them to both
        /// directions.
        /// </summary>
        static internal PeProjListEntry vector = new PeProjListEntry(PeProj.PJ_ALBERS, "ESRI", 
            "10.3.1", "Albers",
            new PeProjectionFunction(forward),new PeProjectionFunction(inverse),
            new PePCSConstFunction(constants));

        /**
         * Direction of albers (forward) function
         * @param sph Sphere parameters (radius in [projection units] and 
         *        eccentricity squared
         * @param parm parameters List. Items used are:
         *     parm[2] longitude of central meridian
         *     parm[3] first standard parallel latitude
         *     parm[4] second standard parallel latitude
         *     parm[6] latitude of grid origin
         * @param n_in number of coordinates to project
         * @param coord (geographic) coordinates to project. These are the input as well as
         *        the reprojected (output) coordinates after the function returns.
         *        coord[i,0] longitudes, coord[i,1] latitudes
         * @param iconst Integer constants (may be null)
         * @param dconst Double constants (may be null)
         * @returns Integer number of coordinates succesfully projected
         */
        static internal int forward 
        (double[] sph,
         double[] parm, 
         int n_in,
         double[,] coord,
         int[] iconst,
         double[] dconst)
        {
            //  The projection itself begins here
            PeConstants constptr = null; /*optional constants passed
                to the projection function, if hasn't already been done*/
            double a, e2;
            // All angles here are in radians. lam0 is the central meridian and phi1/phi2 are the
            // standard parallels.
            double lam0, lam1, phi1, phi2, phi, n, m;
            double prec;
            double r, c, rho, nsin;
            double[] auth_dconst = null;
            double Qp = 0, r0 = 0;
            int count = 0;

            // sph[0] is the radius or semi-major axis and sph[1] is the eccentricity squared. Zero
            // e2 selects the sphere formulas throughout.
            a = sph[0]; e2 = sph[1]; lam0 = parm[2];
            phi1 = parm[3]; phi2 = parm[4]; phi = parm[6];

            /*check for special cases */
            /* parallels are parallel or 90 degess from each other */
            if ((PeMacros.PE_EQ (phi1, -phi2) &&
                PeMacros.PE_EQ (phi1, -phi2) &&/* in case away from equator */
                PeMacros.PE_EQ (PeMacros.PE_ABS (phi1), (PeMath.HALF_PI)))) 
            {
                // Standard parallels that are opposite and both at a pole give no usable cone, so
                // nothing is projected and 0 is returned.
                return (0);
            }

            /* cache values dependant only on proj parameters */
            if (dconst == null)
            {
                // When the caller passes no cached constants, they are built here for this call
                // only. A null result means the parameters cannot be projected, so 0 points are
                // reported.
                constptr = constants (sph, parm);
                if (constptr == null)
                {
                    return (0);
                }
                dconst = constptr.getDvals ();
                iconst = constptr.getIvals ();
            }

            // The dconst layout depends on the model. The sphere uses slots 0 to 5. The ellipsoid
            // uses slots 0 to 6, followed by the authalic-latitude series from slot 7 on.
            if (PeMacros.PE_SPHERE (e2))
            {
                r0 = dconst[0];
                m = dconst[1];
                n = dconst[2];
                rho = dconst[3];
                c = dconst[4];
                nsin = dconst[5];
            }
            else
            {/*ellipsoid */
                r0 = dconst[0];
                m = dconst[1];
                n = dconst[2];
                Qp = dconst[3];
                rho = dconst[4];
                c = dconst[5];
                nsin = dconst[6];
                // The authalic series is copied out of dconst because phi_to_beta_wconst expects
                // it to start at index 0.
                auth_dconst =  new double [ (int)PeAuth_Consts.AUTH_CONSTS ];
                Array.Copy (dconst, 7, auth_dconst, 0, (int)PeAuth_Consts.AUTH_CONSTS);
            }
            for (int i = 0; i < n_in; i++)
            {
                // delta wraps the longitude difference into the principal range, so points across
                // the antimeridian from lam0 stay on the map.
                lam1 = PeMath.delta (coord[i, 0] - lam0);
                phi = coord[i, 1];

                // A zero cone constant n means the cone has degenerated to a cylinder ("straight
                // pipe"). The cylindrical equal-area formulas are used instead of dividing by n.
                if (PeMacros.PE_ZERO (n))
                {
                    /* straight pipe */
                    if (PeMacros.PE_SPHERE (e2))
                    {
                        coord[i, 0] = (rho * lam1);
                        coord[i, 1] = (c * (Math.Sin (phi) - nsin));
                    }
                    else
                    {
                        /* true authalic latitude */

                        phi = PeMath3.phi_to_beta_wconst (e2, phi, auth_dconst);
                        // On the ellipsoid, the latitude is first replaced by its authalic
                        // latitude. After that the cylindrical formula is the same one the sphere
                        // uses.
                        coord[i, 0] = (rho * lam1);
                        coord[i, 1] = (c * (Math.Sin (phi) - nsin));
                    }
                }
                else
                {
                    /* not a straight pipe */
                    prec = PeMacros.PE_SPHERE (e2) ?
                        (2 * Math.Sin (phi)) : (Qp * Math.Sin (PeMath3.phi_to_beta_wconst (e2, phi, auth_dconst)));

                    // rho = a*sqrt(C - n*q)/n. On the sphere, q = 2 sin(phi). On the ellipsoid, q
                    // = qp * sin(beta).
                    r = a * Math.Sqrt (m - n * prec) / n;
                    // c is reused here as the polar angle theta = n*(lon - lon0). This overwrites
                    // the cached cylinder constant, but that constant is only read when n is zero.
                    c = n * lam1;

                    coord[i, 0] = r * Math.Sin (c);
                    // y is measured from the grid-origin radius r0, so the origin latitude maps to
                    // y = 0 on the central meridian.
                    coord[i, 1] = r0 - r * Math.Cos (c);
                }
                // Every input point is counted. No per-point failure is detected, so the return
                // value always equals n_in once the constants are valid.
                count++;
            }
            return count;
        }

        /**
         * Direction of albers (inverse) function
         * @param sph Sphere parameters (radius in [projection units] and 
         *        eccentricity squared
         * @param parm parameters List. Items used are:
         *     parm[2] longitude of central meridian
         *     parm[3] first standard parallel latitude
         *     parm[4] second standard parallel latitude
         *     parm[6] latitude of grid origin
         * @param n_in number of coordinates to project
         * @param coord (geographic) coordinates to inverse project. These are 
         *        the input as well as
         *        the original (output) coordinates after the function returns
         *        coord[i,0] longitudes, coord[i,1] latitudes
         * @param iconst Integer constants (may be null)
         * @param dconst Double constants (may be null)
         * @returns Integer number of coordinates succesfully projected
         */
        static internal int inverse 
        (double[] sph, 
         double[] parm, 
         int n_in,
         double[,] coord,
         int[] iconst,
         double[] dconst)
        {
            PeConstants constptr = null; /*optional constants passed
                to the projection function, if hasn't already been done*/
            double a, e2;
            double lam0, lam1, phi1, phi2, phi, n, m;
            double prec = 0;
            double r, c, rho, nsin, rtemp, d;
            // The buffer is allocated up front. It is only filled for the ellipsoid, because the
            // sphere path never reads it.
            double[] auth_dconst = new double[(int)PeAuth_Consts.AUTH_CONSTS];
            double r0 = 0;
            double x = 0, y = 0;
            double atemp;
            int count = 0;

            a  = sph[0]; e2 = sph[1]; lam0 = parm[2]; 
            phi1 = parm[3]; phi2 = parm[4]; phi = parm[6];

            /*check for special cases */
            if (PeMacros.PE_EQ (phi1, -phi2)/* parallels are parallel */
                &&/* 90 degess from each other */
                PeMacros.PE_EQ (PeMacros.PE_ABS (phi1), (PeMath.HALF_PI))) 
            {
                // This is the same degenerate-cone rejection as in forward, so the two directions
                // accept the same parameters.
                return (0);
            }

            /* cache values dependant only on proj parameters */
            if (dconst == null)
            {
                constptr = constants (sph, parm);
                if (constptr == null)
                {
                    return (0);
                }
                dconst = constptr.getDvals ();
                iconst = constptr.getIvals ();
            }

            if (PeMacros.PE_SPHERE (e2))
            {
                r0 = dconst[0];
                m = dconst[1];
                n = dconst[2];
                // prec holds the factor that turns q into sin(latitude). It is 2 on the sphere,
                // because q = 2 sin(phi), and qp on the ellipsoid.
                prec = 2;
                rho = dconst[3];
                c = dconst[4];
                nsin = dconst[5];
            }
            else
            {/*ellipsoid */
                r0 = dconst[0];
                m = dconst[1];
                n = dconst[2];
                prec = dconst[3];
                rho = dconst[4];
                c = dconst[5];
                nsin = dconst[6];
                Array.Copy (dconst, 7, auth_dconst, 0, (int)PeAuth_Consts.AUTH_CONSTS);

            }
            for (int i = 0; i < n_in; i++)
            {
                x = coord[i, 0];
                y = coord[i, 1];

                if (PeMacros.PE_ZERO (n))
                {
                    /* straight pipe */
                    if (PeMacros.PE_SPHERE (e2))
                    {
                        lam1 = x/rho;
                        d = y/c + nsin;
                        // Rounding can push the sine slightly outside [-1, 1]. Clamping keeps Asin
                        // from returning NaN near the poles.
                        d = PeMacros.PE_ABS (d) <= 1 ? d : d > 0 ? 1 : -1;
                        // Exact 0 and +/-1 are mapped to 0 and +/-pi/2 directly, so the equator
                        // and the poles come out without rounding noise.
                        phi = PeMacros.PE_ZERO (d) ? 0.0 : (PeMacros.PE_EQ(1.0, PeMacros.PE_ABS (d)) ? PeMacros.PE_SGN(PeMath.HALF_PI, d) : Math.Asin (d));
                    }
                    else
                    {
                        /* true authalic latitude */
                        lam1 = x/rho;
                        d = y/c + nsin;
                        d = PeMacros.PE_ABS (d) <= 1 ? d : d > 0 ? 1 : -1;
                        phi = PeMacros.PE_ZERO (d) ? 0.0 : (PeMacros.PE_EQ(1.0, PeMacros.PE_ABS (d)) ? PeMacros.PE_SGN(PeMath.HALF_PI, d) : PeMath3.beta_to_phi_wconst (e2, Math.Asin (d), auth_dconst));
                    }
                }
                else
                {
                    /* not a straight pipe */
                    atemp = PeMath2.zabs (x, r0 - y);
                    // For a negative cone constant, both arguments are negated. This keeps theta
                    // on the same side as n, so lam1 = theta/n gets the right sign.
                    rtemp = (n < 0) ? Math.Atan2(-x, -r0+y) : Math.Atan2(x, r0-y); 

                    // With r = rho*n/a, the forward relation rho = a*sqrt(C - n*q)/n inverts to q
                    // = (C - r^2)/n.
                    r = atemp * n / a;
                    d = (m - r*r)/n;

                    d = d/prec;

                    // As in the cylinder case, the value is clamped to [-1, 1] before Asin, and a
                    // near-zero value is snapped to exactly 0.
                    d = PeMacros.PE_ABS (d) <= 1 ? (PeMacros.PE_ZERO (d) ? 0.0 : d) : d > 0 ? 1 : -1;

                    lam1 = rtemp / n;
                    phi = PeMacros.PE_SPHERE (e2) ? Math.Asin (d) : PeMath3.beta_to_phi_wconst (e2, Math.Asin (d), auth_dconst);
                }
                lam1 = PeMath.delta (lam1 + lam0);
                // A near-zero longitude is snapped to 0.0. This avoids returning a negative zero
                // or a tiny residue on the central meridian.
                lam1 = PeMacros.PE_ZERO (lam1) ? 0.0 : lam1;
                coord[i, 0] = lam1;
                coord[i, 1] = phi;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Builds the cached constants shared by forward and inverse. It returns null for
        /// parameters that cannot be projected.
        /// </summary>
        static internal PeConstants constants 
        (double[] sph,
         double[] parm)
        {
            PeConstants pj = new PeConstants ();
            double a, e2;
            double phi1, phi2, phi;
            double n;
            bool canproject_flag = false;

            a = sph[0]; e2 = sph[1]; 
            phi1 = parm[3];
            phi2 = parm[4];
            phi = parm[6];

            // Standard parallels symmetric about the equator give n = 0. At the poles that case is
            // rejected. Otherwise it is marked for the cylindrical form.
            if (PeMacros.PE_EQ (phi1, -phi2))
            {
                if (PeMacros.PE_EQ (PeMacros.PE_ABS (phi1), (PeMath.HALF_PI))) 
                {
                    return null;
                }
                canproject_flag = true;
            }

            int ip = 2; 
            // The double count is 6 for the sphere. For the ellipsoid it is 7 slots plus the
            // authalic series copied from index 7.
            int dp = PeMacros.PE_SPHERE (e2) ? 6 : (int)PeAuth_Consts.AUTH_CONSTS + 7;

            pj.ivals = new int [ip];
            pj.dvals = new double[ dp ];
            if (pj.ivals == null || pj.dvals == null) {
                pj.ivals = null;
                pj.dvals = null;
                return null;
            }
            // ivals records the two array lengths, so users of the constants can tell the sphere
            // and ellipsoid layouts apart.
            pj.ivals[0] = ip;
            pj.ivals[1] = dp;

            /*cache values dependant only on proj parameters */
            if (PeMacros.PE_SPHERE (e2))
            {
                double sin_phi1 = Math.Sin (phi1);
                n =  ((sin_phi1 + Math.Sin (phi2)) / 2);
	 
                // The cylinder's scale comes from the mean absolute standard latitude. For
                // example, parallels at +/-30 degrees give cos(30 degrees) ≈ 0.866, so x is scaled
                // by a*0.866 and y by a/0.866.
                if (PeMacros.PE_ZERO (n) || canproject_flag) /* do not project on tangent */
                {
                    n = 0;
                    double prec = Math.Cos ((Math.Abs(phi1) + Math.Abs(phi2)) / 2);
                    double r0 = a * prec;
                    double c = a/prec;
                    double nsin = Math.Sin (phi);
                    pj.dvals[2] = n;
                    pj.dvals[3] = r0;
                    pj.dvals[4] = c;
                    pj.dvals[5] = nsin;
                }
                else
                {
                    double cos_phi1 = Math.Cos (phi1);
                    // This is Snyder's C = cos^2(phi1) + 2n sin(phi1), with n the mean of the
                    // sines of the two standard parallels.
                    double m = cos_phi1 * cos_phi1 + 2 * n * sin_phi1;
                    double r0 = a * Math.Sqrt (m - 2 * n * Math.Sin (phi)) / n;
                    pj.dvals[0] = r0;
                    pj.dvals[1] = m;
                    pj.dvals[2] = n;
                }
            }
            else
            {
                /* authalic constants a la snyder */
                double qp = 0;
                double q0=0, q1= 0, q2 = 0;
                double m = 0, m0 = 0;
                double[] w = new double[(int)PeAuth_Consts.AUTH_CONSTS];
                PeMath3.beta_authalic_constants (e2, w, 0);
                // The authalic series is computed once from e2 and stored at slot 7 and up, where
                // forward and inverse copy it back out.
                Array.Copy (w, 0, pj.dvals, 7, (int)PeAuth_Consts.AUTH_CONSTS);

                n = 0;
                if (!canproject_flag)
                {
                    double ecc = Math.Sqrt(e2);
                    // qp is q at the pole, 1 - (1-e2)/(2e) * ln((1-e)/(1+e)). Each q_i = qp *
                    // sin(beta_i) equals Snyder's q for that latitude.
                    qp = 1-(1-e2)/(2*ecc)*Math.Log((1-ecc)/(1+ecc));
                    q0 = qp * Math.Sin(PeMath3.phi_to_beta_wconst(e2, phi, w));
                    q1 = qp * Math.Sin(PeMath3.phi_to_beta_wconst(e2, phi1, w));
                    q2 = qp * Math.Sin(PeMath3.phi_to_beta_wconst(e2, phi2, w));

                    m = Math.Cos(phi1) / PeMath.w(e2, phi1);
                    m0 = Math.Cos(phi2) / PeMath.w(e2, phi2);
                    // Equal q values at the two parallels mean they coincide. In that case n falls
                    // back to sin(phi1), the single-parallel cone constant.
                    if (PeMacros.PE_EQ (q1, q2))
                    {
                        n = Math.Sin(phi1);
                    }
                    else
                    {
                        // When the cosine terms tie, they are recomputed from sin(phi). This goes
                        // through the same arithmetic as the q values, so the difference in the
                        // formula below stays consistent.
                        if (PeMacros.PE_EQ (m, m0))/* avoid 0/0 problem */
                        {
                            m = Math.Sin(phi1);
                            m = Math.Sqrt(1-m*m)/PeMath.w(e2, phi1);
                            m0 = Math.Sin(phi2);
                            m0 = Math.Sqrt(1-m0*m0)/PeMath.w(e2, phi2);
                        }
                        // n = (m1^2 - m2^2)/(q2 - q1), Snyder's equal-area cone constant for two
                        // standard parallels.
                        n = (m*m - m0*m0)/(q2-q1);
                    }
                }

                if (PeMacros.PE_ZERO (n) || canproject_flag)
                {
                    n = 0; /*assure not a negative zero */
                    double phiprec = (Math.Abs(phi1) + Math.Abs(phi2))/2;
                    double mprec = Math.Cos (phiprec) / PeMath.w(e2, phiprec);
                    // The cylinder uses the authalic sphere radius, so areas stay true on the
                    // ellipsoid.
                    double r0 = PeMath.auth_r (a, e2);

                    double c = a*mprec;

                    double rho = r0*(r0/a)/mprec;
                    double nsin = Math.Sin (PeMath3.phi_to_beta_wconst(e2, phi, w));
                    pj.dvals[2] = n;
                    pj.dvals[4] = c;
                    pj.dvals[5] = rho;
                    pj.dvals[6] = nsin;
                }
                else
                {
                    // mp is Snyder's C = m1^2 + n*q1, and rho is the radius to the grid-origin
                    // latitude. qp is kept so inverse can turn q back into sin(beta).
                    double mp = m * m + n * q1;
                    double rho = a *  Math.Sqrt (mp - n * q0) / n;

                    pj.dvals[0] = rho;
                    pj.dvals[1] = mp;
                    pj.dvals[2] = n;
                    pj.dvals[3] = qp;
                }
            }
            return pj;
        }
    }
    /// <summary>
    /// Each entry gives the parameter code, its authority and version, display name, default value,
    /// and the slot it fills in the parm array. The last number selects the family: 2 for
    /// projections, 128 for geographic transformations, 8 and 524288 for other method groups.
    /// </summary>
    internal class PeParmListTable
    {
        /// <summary>
        /// Several names share one slot; for example Central_Meridian and Longitude_Of_Origin both
        /// fill parm[2]. Only one parameter per slot should appear in a definition.
        /// </summary>
        internal static PeParmListEntry[] mList = new PeParmListEntry[] {
            new PeParmListEntry(PeParm.PARM_false_east,  "ESRI", "10.3.1",
            "False_Easting",          0.0, 0, 2),
            new PeParmListEntry(PeParm.PARM_false_north, "ESRI", "10.3.1",
            "False_Northing",         0.0, 1, 2),
            new PeParmListEntry(PeParm.PARM_K_param,     "ESRI", "10.3.1",
            "Scale_Factor",           1.0, 5, 2),
            new PeParmListEntry(PeParm.PARM_azimuth,     "ESRI", "10.3.1",
            "Azimuth",               45.0, 7, 2),
            new PeParmListEntry(PeParm.PARM_height,      "ESRI", "10.3.1",
            "Height",                 0.0, 15, 2),
            new PeParmListEntry(PeParm.PARM_vertical_shift,"ESRI", "10.3.1",
            "Vertical_Shift",      0.0, 0, 8),
            new PeParmListEntry(PeParm.PARM_Rod2Geo,"ESRI", "10.3.1",
            "Direction", 1, 1, 8),
            new PeParmListEntry(PeParm.PARM_lon_cent,    "ESRI", "10.3.1",
            "Central_Meridian",       0.0, 2, 2),
            new PeParmListEntry(PeParm.PARM_lon_orig,    "ESRI", "10.3.1",
            "Longitude_Of_Origin",    0.0, 2, 2),
            new PeParmListEntry(PeParm.PARM_lon_center, "ESRI", "10.3.1",
            "Longitude_Of_Center",  -75, 10, 2),
            new PeParmListEntry(PeParm.PARM_lam1, "ESRI", "10.3.1",
            "Longitude_Of_1st_Point", 0, 8, 2),
            new PeParmListEntry(PeParm.PARM_lam2, "ESRI", "10.3.1",
            "Longitude_Of_2nd_Point", 60, 9, 2),
            new PeParmListEntry(PeParm.PARM_phi_cent,    "ESRI", "10.3.1",
            "Central_Parallel",       0.0, 6, 2),
            new PeParmListEntry(PeParm.PARM_phi_orig,    "ESRI", "10.3.1",
            "Latitude_Of_Origin",     0.0, 6, 2),
            new PeParmListEntry(PeParm.PARM_phi_center, "ESRI", "10.3.1",
            "Latitude_Of_Center",      40, 11, 2),
            new PeParmListEntry(PeParm.PARM_phi1, "ESRI", "10.3.1",
            "Latitude_Of_1st_Point",  0.0, 3, 2),
            new PeParmListEntry(PeParm.PARM_phi2, "ESRI", "10.3.1",
            "Latitude_Of_2nd_Point",   60.0, 4, 2),
            new PeParmListEntry(PeParm.PARM_phi_std_1,   "ESRI", "10.3.1",
            "Standard_Parallel_1",    60, 3, 2),
            new PeParmListEntry(PeParm.PARM_phi_std_2,   "ESRI", "10.3.1",
            "Standard_Parallel_2",    60, 4, 2),
            new PeParmListEntry(PeParm.PARM_phi_std_pseudo_1, "ESRI", "10.3.1",
                "Pseudo_Standard_Parallel_1",    60, 3, 2),
            new PeParmListEntry(PeParm.PARM_Aux_Sphere,  "ESRI", "10.3.1",
            "Auxiliary_Sphere_Type",  0.0, 12, 2),
            new PeParmListEntry(PeParm.PARM_option, "ESRI", "10.3.1",
            "Option", 0, 15, 2),
            new PeParmListEntry(PeParm.PARM_scale_x, "ESRI", "10.3.1",
            "X_Scale", 1.0, 12, 2),
            new PeParmListEntry(PeParm.PARM_scale_y, "ESRI", "10.3.1",
            "Y_Scale", 1.0, 13, 2),
            new PeParmListEntry(PeParm.PARM_xy_rot, "ESRI", "10.3.1",
            "XY_Plane_Rotation", 0.0, 14, 2),
            new PeParmListEntry(PeParm.PARM_delta_X, "ESRI", "10.3.1",
            "X_Axis_Translation", 0.0, 0, 128),
            new PeParmListEntry(PeParm.PARM_delta_Y, "ESRI", "10.3.1",
            "Y_Axis_Translation", 0.0, 1, 128),
            new PeParmListEntry(PeParm.PARM_delta_Z, "ESRI", "10.3.1",
            "Z_Axis_Translation", 0.0, 2, 128),
            new PeParmListEntry(PeParm.PARM_delta_RX, "ESRI", "10.3.1",
            "X_Axis_Rotation", 0.0, 3, 128),
            new PeParmListEntry(PeParm.PARM_delta_RY, "ESRI", "10.3.1",
            "Y_Axis_Rotation", 0.0, 4, 128),
            new PeParmListEntry(PeParm.PARM_delta_RZ, "ESRI", "10.3.1",
            "Z_Axis_Rotation", 0.0, 5, 128),
            new PeParmListEntry(PeParm.PARM_delta_scale, "ESRI", "10.3.1",
            "Scale_Difference", 0.0, 6, 128),
            new PeParmListEntry(PeParm.PARM_gridshift_dataset, "ESRI", "10.3.1",
            "Dataset_", 0.0, 15, 524416),
            new PeParmListEntry(PeParm.PARM_x_cen_diff, "ESRI", "10.3.1",
            "X_Coordinate_of_Rotation_Origin", 0.0, 7, 128),
            new PeParmListEntry(PeParm.PARM_y_cen_diff, "ESRI", "10.3.1",
            "Y_Coordinate_of_Rotation_Origin", 0.0, 8, 128),
            new PeParmListEntry(PeParm.PARM_z_cen_diff, "ESRI", "10.3.1", 
            "Z_Coordinate_of_Rotation_Origin", 0.0, 9, 128),

            new PeParmListEntry(PeParm.PARM_lon_offset, "ESRI", "10.3.1",
            "Longitude_Offset", 0.0, 10, 128),
            new PeParmListEntry(PeParm.PARM_lat_offset, "ESRI", "10.3.1",
            "Latitude_Offset", 0.0, 11, 128),
            new PeParmListEntry(PeParm.PARM_vertical_offset, "ESRI", "10.3.1",
            "Vertical_Offset", 0.0, 0, 524288),
            new PeParmListEntry(PeParm.PARM_Latitude_Evaluation, "ESRI", "10.3.1",
            "Latitude_Of_Evaluation", 0.0, 6, 524288),
            new PeParmListEntry(PeParm.PARM_Longitude_Evaluation, "ESRI", "10.3.1",
            "Longitude_Of_Evaluation", 0.0, 2, 524288),
            new PeParmListEntry(PeParm.PARM_Inclination_North, "ESRI", "10.3.1",
            "Inclination_North", 0.0, 13, 524288),
            new PeParmListEntry(PeParm.PARM_Inclination_East, "ESRI", "10.3.1",
            "Inclination_East", 0.0, 14, 524288),
            new PeParmListEntry(PeParm.PARM_Interpolation_Type, "ESRI", "10.3.1",
            "Interpolation_Type", 0.0, 12, 524288)
        };
    }
}
