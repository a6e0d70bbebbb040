using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Equidistant conic projection on a sphere or spheroid. Standard parallels that mirror each
    /// other across the equator (parm[3] == -parm[4]) are handled on their own, as a cylinder-like
    /// case.
    /// </summary>
    internal class PePrjEquidistantConic
    {
        private const int PARM_CEN_MER = 2;
        private const int PARM_SCP = 3;
        private const int PARM_SPCP2 = 4;
        private const int PARM_LAT_ORIGIN = 6;

        public PePrjEquidistantConic()
        {
        }
        /*                      ******************************
         *                          Function Code
         *                      ******************************
         *
         * Returns:	 Number of coordinate pairs actually transformed.
         *
         * Precision:	Double Precision
         *
         *      INPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  sph		 PeDouble[2] 0..n-1	  angular(radians) Spheroid definition as computed from the wk
         *					      global spheroid (sph)
         *  parm       PeDouble[15] 0..n-1                      Parameter array as computed by PeResource.resolve.
         * 					Parameter locations are defined in the const definitions
         *  n_in		 PeInteger n-1                            Number of coordinates (x,y) pairs to convert.
         *  input		 PeDouble[2][n_in] 0..n-1                 Coordinate Array of (x,y) points
         *					      (angular(radians), linear)
         *  iconst		 PeInteger[] 0..n			  Pointer to output integer constats that may be computed
         * 					by the constant function
         *  dconst		 PeDouble[] 0..n			  Pointer to output double constats that may be computed
         * 					by the constant function
         *
         *      OUTPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  output		 PeDouble[n][2] 0..nOut-1                 Contains forward transformed coordinate data
         *					      (linear(meters), linear(meters)), orthogonal coordinates(in meters).
         *
         *
         * Description:
         * ------------
         *	This function performs the forward conversion, on a series
         *	of values in geodetic coordinates, of an equidistance
         *      conic projection on a sphere or spheroid. Geodetic coordinates
         *      (longitudes and latitudes) are presumed to be radians.
         *      However, they may very well be non-normalized angles,
         *      for instance, they are allowed to be angles greater than
         *      pi. There will be no valid results if the input exceeds
         *      normal range by a large amount.
         *
         */

        internal static int forward(
            double[] sph,
            double[] parm,
            int n_in,
            double[,] coord,
            int[] iconst,
            double[] dconst
            )
        {
            PeConstants c = null;
            double a, e_2, l0, p0, p1, p2;
            double l, p, x, y, ro, mu, theta;
            double t1 = 0.0, ml0 = 0.0, ro2 = 0.0;
            double ns = 0.0, g = 0.0, rho0 = 0.0;
            double[] pd = null;
            int i, nn;

            a = sph[0];
            e_2 = sph[1];
            p0 = parm[PARM_LAT_ORIGIN];
            l0 = parm[PARM_CEN_MER];
            p1 = parm[PARM_SCP];
            p2 = parm[PARM_SPCP2];

            // With p1 == -p2 the two parallel cosines are equal, so the general cone constant
            // would be 0, and constants() would then divide by it. This branch uses x = t1 * l and
            // y = meridian distance from the origin instead.
            if (PeMacros.PE_EQ(p1, -p2))
            {
                if (dconst == null)
                {   /* set up constant block */
                    c = constants(sph, parm);
                    if (c == null) return 0; /* out of memory */
                    dconst = c.getDvals();
                    iconst = c.getIvals();
                }
                /*
                ** Case where f1 is equal to -f2
                */
                t1 = dconst[0];
                // Layout of the block for this case: [0] = t1. A spheroid also has [1] = meridian
                // arc at the origin, [2] = rectifying radius, and [3..] = rectifying constants. A
                // sphere's block has only one element.
                if (!PeMacros.PE_SPHERE(e_2))
                {
                    ml0 = dconst[1];
                    ro2 = dconst[2];
                    // The rectifying constants are copied out on every call, so phi_to_mu_wconst
                    // can read them from index 0.
                    pd = new double[dconst.Length - 3];
                    Array.Copy(dconst, 3, pd, 0, dconst.Length - 3);
                }
            }
            else
            {
                if (dconst == null)
                {   /* set up constant block */
                    c = constants(sph, parm);
                    if (c == null) return 0; /* out of memory */
                    dconst = c.getDvals();
                    iconst = c.getIvals();
                }
                // Layout of the general block: [0] = cone constant, [1] = rho0 in units of a, [2]
                // = radius at the latitude of origin in meters. A spheroid adds [3] = rectifying
                // radius and [4..] = constants. Here g holds the rho0 of constants(), and rho0
                // holds its rho2.
                ns = dconst[0];
                g = dconst[1];
                rho0 = dconst[2];
                if (!PeMacros.PE_SPHERE(e_2))
                {
                    ro2 = dconst[3];
                    pd = new double[dconst.Length - 4];
                    Array.Copy(dconst, 4, pd, 0, dconst.Length - 4);
                }
            }
            /*
            ** Now do the work
            */
            if (PeMacros.PE_EQ(p1, -p2))
            {
                for (i = nn = 0; i < n_in; i++)
                {
                    p = coord[i, 1];
                    // delta normalizes the longitude difference, so input longitudes beyond pi
                    // still give a sensible theta.
                    l = PeMath.delta(coord[i, 0] - l0);
                    x = t1 * l;
                    if (PeMacros.PE_SPHERE(e_2)) 
                    {
                        // For example, a = 6378137 and p - p0 = 0.01 rad gives y = 63781.37 m.
                        y = a * (p - p0);
                    }
                    else
                    {
                        // Meridian arc from the equator in meters, measured from the arc at the
                        // origin latitude.
                        mu = ro2 * PeMath3.phi_to_mu_wconst(e_2, p, pd);
                        y = mu - ml0;
                    }
                    coord[i, 0] = x;
                    coord[i, 1] = y;
                    nn++;               
                }
            }
            else
            {
                for (i = nn = 0; i < n_in; i++)
                {
                    p = coord[i, 1];
                    l = PeMath.delta(coord[i, 0] - l0);
                    if (PeMacros.PE_SPHERE(e_2))
                    {
                        // Both g and p are in radians of arc, so a * (g - p) is the radius in
                        // meters.
                        ro = a * (g - p);
                    }
                    else
                    {
                        mu = ro2 * PeMath3.phi_to_mu_wconst(e_2, p, pd);
                        // g is stored divided by a, so a * g puts it back in meters before the arc
                        // is subtracted.
                        ro = a * g - mu;
                    }
                    theta = ns * l;
                    x = ro * Math.Sin(theta);
                    // y is measured from the origin latitude because rho0 is the radius at that
                    // latitude.
                    y = rho0 - ro * Math.Cos(theta);
                    coord[i, 0] = x;
                    coord[i, 1] = y;
                    nn++;
                }
            }

            // No point is ever rejected, so the count always equals n_in.
            return nn;
        }
        /*************************************************/
        /*** Equidistant Conic inverse transformation	  */
        /*************************************************/

        internal static int inverse(
            double[] sph,
            double[] parm,
            int n_in,
            double[,] coord,
            int[] iconst,
            double[] dconst
            )
        {
            PeConstants c = null;
            double a, e_2, l0, p0, p1, p2;
            double l, p, x, y, ro, mu, theta;
            double t1 = 0.0, ml0 = 0.0, ro2 = 0.0;
            double ns = 0.0, g = 0.0, rho0 = 0.0;
            double[] pd = null;
            int i, nn;

            a = sph[0];
            e_2 = sph[1];
            p0 = parm[PARM_LAT_ORIGIN];
            l0 = parm[PARM_CEN_MER];
            p1 = parm[PARM_SCP];
            p2 = parm[PARM_SPCP2];

            if (PeMacros.PE_EQ(p1, -p2))
            {
                if (dconst == null)
                {   /* set up constant block */
                    c = constants(sph, parm);
                    if (c == null) return 0; /* out of memory */
                    dconst = c.getDvals();
                    iconst = c.getIvals();
                }
                /*
                ** Case where f1 is equal to -f2
                */
                t1 = dconst[0];
                if (!PeMacros.PE_SPHERE(e_2))
                {
                    ml0 = dconst[1];
                    ro2 = dconst[2];
                    pd = new double[dconst.Length - 3];
                    Array.Copy(dconst, 3, pd, 0, dconst.Length - 3);
                }
            }
            else
            {
                if (dconst == null)
                {   /* set up constant block */
                    c = constants(sph, parm);
                    if (c == null) return 0; /* out of memory */
                    dconst = c.getDvals();
                    iconst = c.getIvals();
                }
                ns = dconst[0];
                g = dconst[1];
                rho0 = dconst[2];
                if (!PeMacros.PE_SPHERE(e_2))
                {
                    ro2 = dconst[3];
                    pd = new double[dconst.Length - 4];
                    Array.Copy(dconst, 4, pd, 0, dconst.Length - 4);
                }
            }

            if (PeMacros.PE_EQ(p1, -p2))
            {
                for (i = nn = 0; i < n_in; i++)
                {
                    x = coord[i, 0];
                    y = coord[i, 1];
                    l = x / t1;
                    if (PeMacros.PE_SPHERE(e_2))
                    {
                        p = y / a + p0;
                    }
                    else
                    {
                        mu = y + ml0;
                        p = PeMath3.mu_to_phi_wconst(e_2, mu / ro2, pd);
                    }
                    coord[i, 1] = p;
                    coord[i, 0] = PeMath.delta(l + l0);
                    nn++;
                }
            }
            else
            {
                for (i = nn = 0; i < n_in; i++)
                {
                    x = coord[i, 0];
                    y = coord[i, 1];
                    // For a cone opening south (ns < 0), forward produces a negative radius, so
                    // the recovered radius takes the same sign.
                    ro = ns < 0.0 ? -PeMath2.zabs(x, rho0 - y) : PeMath2.zabs(x, rho0 - y);
                    // At the apex the angle is undefined, so it is set to 0. For ns < 0 both Atan2
                    // arguments are negated, so the angle matches the one forward used with a
                    // negative radius.
                    theta = PeMacros.PE_EQ(ro, 0.0) ? 0.0 : ns < 0.0 ? Math.Atan2(-x, -rho0 + y) : Math.Atan2(x, rho0 - y);

                    l = theta / ns;
                    if (PeMacros.PE_SPHERE(e_2))
                    {
                        p = g - ro / a;
                    }
                    else
                    {
                        mu = a * g - ro;
                        p = PeMath3.mu_to_phi_wconst(e_2, mu / ro2, pd);
                    }
                    coord[i, 1] = p;
                    // The output longitude is normalized by delta, like the forward difference.
                    coord[i, 0] = PeMath.delta(l + l0);
                    nn++;
                }
            }
            return nn;
        }

        /// <summary>
        /// Builds the constant block: 1 double (sphere, mirrored parallels), 21 (spheroid,
        /// mirrored: 3 plus 18 rectifying), 3 (sphere, general) or 22 (spheroid, general: 4 plus
        /// 18). ivals is always {2, length}.
        /// </summary>
        internal static PeConstants constants(double[] sph, double[] parm)
        {
            PeConstants c = new PeConstants();
            double a = sph[0];
            double e = sph[1];
            double p0 = parm[PARM_LAT_ORIGIN];
            double f  = parm[PARM_SCP];
            double p2 = parm[PARM_SPCP2];
            double n, rho0, rho2, ro2, t1;
            double ml0, ml1, ml2, m1, m2;
            double[] pd;
            int k = 2;
            int pl;

            /*
            ** Two cases:  f1 = - f2
            **             f1 <> -f2
            */
            if (PeMacros.PE_EQ(f, -p2))
            {
                if (PeMacros.PE_SPHERE(e))
                {
                    pl = 1;
                }
                else
                {
                    pl = 21;
                }
            }
            else
            {
                if (PeMacros.PE_SPHERE(e))
                {
                    pl = 3;
                }
                else
                {
                    pl = 22;
                }
            }
            c.ivals = new int[k];
            c.dvals = new double[pl];
            c.ivals[0] = k;
            c.ivals[1] = pl;

            /*
            ** Handle case where f1 = -f2
            */
            if (PeMacros.PE_EQ(f, -p2))
            {
                if (PeMacros.PE_SPHERE(e))
                {
                    // Radius of the standard parallel; for example, at 30 degrees t1 is about
                    // 0.866 * a.
                    t1 = a*Math.Cos(f);
                }
                else
                {
                    t1 = a * Math.Cos(f) / PeMath.w(e, f);
                    ro2 = PeMath.rect_r(a, e);
                    pd = new double[c.dvals.Length - 3];
                    PeMath3.mu_rectifying_constants(e, pd, 0);
                    Array.Copy(pd, 0, c.dvals, 3, pd.Length);
                    // The rectifying constants must already be in pd here, because
                    // phi_to_mu_wconst reads them.
                    ml0 = ro2 * PeMath3.phi_to_mu_wconst(e, p0, pd);
                    c.dvals[1] = ml0;
                    c.dvals[2] = ro2;
                }
                c.dvals[0] = t1;
                return c;
            }

            if (PeMacros.PE_SPHERE(e))
            {
                // With one standard parallel (f == p2) the difference quotient is 0/0, so n = sin
                // f. For example, 20 and 40 degrees give (0.9397 - 0.7660) / 0.3491, which is
                // about 0.4975.
                n = PeMacros.PE_EQ(f, p2)
						? Math.Sin(f)
						: (Math.Cos(f) - Math.Cos(p2)) / (p2 - f);
                // rho0 is kept in units of a; rho2 is in meters.
                rho0 = Math.Cos(f) / n + f;
                rho2 = a * (rho0 - p0);
            }
            else
            {
                ro2 = PeMath.rect_r(a, e);
                pd = new double[c.dvals.Length - 4];
                PeMath3.mu_rectifying_constants(e, pd, 0);
                Array.Copy(pd, 0, c.dvals, 4, pd.Length);
                ml0 = ro2 * PeMath3.phi_to_mu_wconst(e, p0, pd);
                ml1 = ro2 * PeMath3.phi_to_mu_wconst(e, f, pd);
                ml2 = ro2 * PeMath3.phi_to_mu_wconst(e, p2, pd);
                m1 = Math.Cos(f) / PeMath.w(e, f);
                m2 = Math.Cos(p2) / PeMath.w(e, p2);
                // Same single-parallel fallback, tested on the arcs because the latitudes may
                // differ slightly.
                n = PeMacros.PE_EQ(ml1, ml2)
					? Math.Sin(f)
					: a * (m1 - m2) / (ml2 - ml1);
                // Divided by a so that forward's a * g gives meters.
                rho0 = m1 / n + ml1 / a;
                rho2 = a * rho0 - ml0;
                c.dvals[3] = ro2;
            }
            c.dvals[0] = n;
            c.dvals[1] = rho0;
            c.dvals[2] = rho2;
            return c;
        }

        internal static PeProjListEntry vector = new PeProjListEntry(
            43027,
            "ESRI", "10.3.1",  /* Code, author, version */
            "Equidistant_Conic",
            new PeProjectionFunction(forward),
            new PeProjectionFunction(inverse),
            new PePCSConstFunction(constants)
        );
    }
}
