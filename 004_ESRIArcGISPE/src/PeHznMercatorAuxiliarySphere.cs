using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Valid area of the Mercator auxiliary sphere projection, in geographic and in projected
    /// coordinates, plus the projected min/max extent.
    /// </summary>
    internal class PeHznMercatorAuxiliarySphere
    {
        public PeHznMercatorAuxiliarySphere()
        {
        }
        private const int NUMP = 1;

        private const int PARM_FE = 0;
        private const int PARM_FN = 1;
        private const int PARM_CEN_MER = 2;
        private const int PARM_SCP = 3;
        private const int PARM_AUTH = 12;
        private const int LENGTH_DEFAULTS = 5;

        private const int AUTH_NONE = 0;
        private const int AUTH_ARC = 1;
        private const int AUTH_CA = 2;
        private const int AUTH_LAM = 3;

        private const int SIMPLE_POLYGON = 0;
        private const int INCLUDED = 1;
        private const int CLOSED = 2;
        private const int INTERIOR = 3;

        /// <summary>
        /// EPS insets longitude bounds in radians from the antimeridian. EPS6 insets projected x
        /// bounds in linear units.
        /// </summary>
        private const double EPS = 2e-07;
        private const double EPS6 = 1e-06;
        /*                      ******************************
         *                          Function Code
         *                      ******************************
         *
         * Returns:	 Horizon array, or null.
         *
         * Precision:	Double Precision
         *
         *      INPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  sph1		 PeDouble[2] 0..1	    angular(radians)	Spheroid definition associated with CS from
         * 					which the point coordinates are expressed.
         *  parm       PeDouble[15] 0..14                       Parameter array as computed by PeResource.resolve.
         * 					Parameter locations are defined in the const definitions
         *
         *      OUTPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  horizon    PeHorizon Horizon structure containing the resultant horizon cut along each N or
         *                               NP pole.  The horizons are oriented with the pole or poles
         *                               inside the bounds, within the region between the two poles.
         */
        internal static PeHorizon[] horizonGCS(
            double[] sph,
            double[] parm)
        {
            PeHorizon[] horizon;
            double f = sph[1];
            double lon0 = parm[PARM_CEN_MER];
            double dtmp;
            double rholim;
            double latlim;
            double delta = 2.0 * Math.PI;
            // Stopping 1 degree short of the poles keeps the Mercator y finite.
            double epsilon = 1.0 * Math.PI / 180.0; /* 1 degree */
            double lonmin = 0.0, lonmax = 0.0;
            int replicate = 0;
            double[] dconst = new double[18];
            int i, j;
            bool doConvert = false;
            /*
             * Get parameter that is needed to perform transformation
             */
            int jc = (int)(parm[PARM_AUTH] + .001); /* ARC AAS */

            /*
             ** Check for Lambert Auth Beta.
             */
            if (!PeMacros.PE_SPHERE(f) && jc == AUTH_LAM)
            {
                doConvert = true;
            }

            if (doConvert)
            {   /* Fill in the constants */
                switch (jc)
                {
                    case 3: /* ARC Auth Beta */
                        PeMath3.beta_authalic_constants(f, dconst, 3);
                        break;
                    default:
                        break;
                }
                latlim = Math.PI / 2.0 - epsilon;
                // The limit goes from phi to beta here, and the stored bounds go from beta back to
                // phi below.
                latlim = PeMath3.phi_to_beta_wconst(f, latlim, dconst);
            }
            else
            {
                latlim = Math.PI / 2.0 - epsilon;
            }
            lon0 = PeMath.delta(lon0);
            // rholim is the meridian opposite the central meridian. For example, lon0 = 0.5 gives
            // -2.6416, and the span becomes [-2.6416 + EPS, 3.6416 - EPS]. lon0 = 0 gives pi, and
            // the span becomes [-pi + EPS, pi - EPS].
            rholim = lon0 > 0.0 ? -Math.PI + lon0 : Math.PI + lon0;
            // When the opposite meridian is zero (lon0 near plus or minus pi), the span is [EPS, 2
            // pi - EPS] and is marked CLOSED, not INTERIOR.
            if (Math.Abs(rholim) <= EPS)
            {
                lonmin = rholim + EPS;
                lonmax = rholim + delta - EPS;
                replicate = CLOSED;
            }
            else if (rholim < 0.0)
            {
                // In every branch the span is 2 pi - 2 EPS wide, starting just past the opposite
                // meridian.
                lonmin = rholim + EPS;
                lonmax = rholim + delta - EPS;
                replicate = INTERIOR;
            }
            else if (rholim > 0.0)
            {
                lonmin = rholim - delta + EPS;
                lonmax = rholim - EPS;
                replicate = INTERIOR;
            }

            horizon = new PeHorizon[NUMP];
            if (horizon != null)
            {
                horizon[0] = new PeHorizon();
                horizon[0].nump = 1;
                horizon[0].kind = SIMPLE_POLYGON;
                horizon[0].inclusive = INCLUDED;
                horizon[0].replicate = replicate;
                horizon[0].size = 2;
                horizon[0].coord = new double[horizon[0].size, 2];
                if (horizon[0].coord != null)
                {
                    // The two rows are the southwest and northeast corners of the area.
                    horizon[0].coord[0, 0] = lonmin;
                    horizon[0].coord[0, 1] = -latlim;
                    horizon[0].coord[1, 0] = lonmax;
                    horizon[0].coord[1, 1] = latlim;
                }
                else
                {
                    horizon = null;
                }
            }
            /*
             ** If the latitudes are authalic, convert them to phi
             */
            if (doConvert && horizon != null)
            {
                // nump is 1, so only horizon[0] is converted.
                for (i = 0; i < horizon[0].nump; i++)
                {
                    if (horizon[i].coord != null)
                    {
                        for (j = 0; j < horizon[i].size; j++)
                        {
                            dtmp = PeMath3.beta_to_phi_wconst(f,
                                horizon[i].coord[j, 1], dconst);
                            horizon[i].coord[j, 1] = dtmp;
                        }
                    }
                }
            }
            return horizon;
        }
        /*                      ******************************
         *                          Function Code
         *                      ******************************
         *
         * Returns:	 Horizon array, or null.
         *
         * Precision:	Double Precision
         *
         *      INPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----    ----   -----------
         *  sph		 PeDouble[2] 0..1  angular(radians)	Spheroid definition associated with CS from
         * 					which the point coordinates are expressed.
         *  parm       PeDouble[15] 0..14                       Parameter array as computed by PeResource.resolve.
         * 					Parameter locations are defined in the const definitions
         *
         *      OUTPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  horizon    PeHorizon Horizon structure containing the resultant horizon cut along each N or
         *                               NP pole.  The horizons are oriented with the pole or poles
         *                               inside the bounds, within the region between the two poles.
         */
        internal static PeHorizon[] horizonPCS(
            double[] sph,
            double[] parm
            ) 
        {
            PeHorizon[] horizon;
            double a = sph[0];
            double f = sph[1];
            double scp = parm[PARM_SCP];
            double epsilon = 1.0 * Math.PI / 180.0; /* 1 degree */
            double cs;
            double r1lim, r2lim, rho1lim, rho2lim;
            /*
             * rho1lim and rho2lim are the x limits of the horizon, cs * -PI
             * and cs * PI. r1lim and r2lim are the y limits, computed at
             * latitude -pi / 2 + epsilon and pi / 2 - epsilon, where epsilon
             * is one degree.
             *
             * cs is the radius of the auxiliary sphere, chosen by the
             * auxiliary sphere type, scaled by the cosine of the standard
             * parallel.
             */
            if (PeMacros.PE_SPHERE(f))
            {
                r1lim = a;
                // These radius choices match the cases in
                // PePrjEquidistantCylindricalAuxiliarySphere: a, a * sqrt(1 - f), or the authalic
                // radius.
                cs = r1lim * Math.Cos(scp);
            }
            else
            {
                int iType = (int)(parm[PARM_AUTH]+0.001);
                switch (iType)
                {
                    case AUTH_NONE:
                        r1lim = a;
                        cs = r1lim * Math.Cos(scp);
                        break;
                    case AUTH_ARC:
                        r1lim = a * Math.Sqrt(1.0 - f);
                        cs = r1lim * Math.Cos(scp);
                        break;
                    case AUTH_CA:
                        r1lim = PeMath.auth_r(a, f);
                        cs = r1lim * Math.Cos(scp);
                        break;
                    case AUTH_LAM:
                        r1lim = PeMath.auth_r(a, f);
                        // For the Lambert type the standard parallel is scaled as beta.
                        cs = r1lim * Math.Cos(PeMath.phi_to_beta(f, scp));
                        break;
                    default:
                        r1lim = a;
                        cs = r1lim * Math.Cos(scp);
                        break;
                }
            }
            // For example, a = 6378137 with scp = 0 gives x limits of plus or minus 20037508.34 m.
            rho1lim = cs * -Math.PI;
            rho2lim = cs * Math.PI;
            // r1lim held the radius up to here; from here it is the southern y limit. At 89
            // degrees ln(tan(89.5 degrees)) is about 4.7414, so with cs = 6378137 the limits are
            // about plus or minus 30.24 million meters.
            r1lim = cs * Math.Log(
                    Math.Tan(Math.PI / 4.0 + (-Math.PI / 2.0 + epsilon) / 2));
            r2lim = cs * Math.Log(
                    Math.Tan(Math.PI / 4.0 + (Math.PI / 2.0 - epsilon) / 2));
            horizon = new PeHorizon[NUMP];
            if (horizon != null)
            {
                horizon[0] = new PeHorizon();
                horizon[0].nump = 1;
                horizon[0].kind = SIMPLE_POLYGON;
                horizon[0].inclusive = INCLUDED;
                // The projected area is not replicated.
                horizon[0].replicate = 0;
                horizon[0].size = 2;
                horizon[0].coord = new double[horizon[0].size, 2];
                if (horizon[0].coord != null)
                {

                    // x is inset by EPS6 so that the edge points stay inside the plus or minus pi
                    // extent.
                    horizon[0].coord[0, 0] = rho1lim + EPS6;
                    horizon[0].coord[0, 1] = r1lim;
                    horizon[0].coord[1, 0] = rho2lim - EPS6;
                    horizon[0].coord[1, 1] = r2lim;
                }
                else
                {
                    horizon = null;
                }
            }
            return horizon;
        }

        internal static int defaults(PeParameter[] parms)
        {
            parms[PARM_FE] = PeParmList.getParameter(100001);
            parms[PARM_FN] = PeParmList.getParameter(100002);
            parms[PARM_CEN_MER] = PeParmList.getParameter(100010);
            parms[PARM_SCP] = PeParmList.getParameter(100025);
            parms[PARM_AUTH] = PeParmList.getParameter(100035);
            return LENGTH_DEFAULTS;
        }
        /*
         * pcsinfo routine for the Mercator Auxiliary Sphere projection
         */
        internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang,
            double[] parm)
        {
            // Uses the plain Mercator pcsinfo routine unchanged.
            return PeHznMercator.pcsinfo(pcsinfo, projcs, sph, ang, parm);
        }
        /*
         * pcsminmax routine for the Mercator Auxiliary Sphere projection
         */
        internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax) 
        {
            // Projects the two corners at plus or minus pi longitude and plus or minus 89 degrees
            // latitude on a clone whose central meridian is forced to 0, then takes their min/max.
            int n = 2;
            double d, x1;
            double latlim;
            bool retval = false;
            PeAngunit u;
            double[,] xy = new double[n, 2];
            PeProjcs p = (PeProjcs)projcs.clone();
            if (p != null) 
            {
			    /*
			     * Compute the min/max points in the projected coordinate
			     * system.  This is done by first finding the limits of the
			     * horizon in the projected coordinate system, then selecting 
			     * the lowest, northernmost corner and the highest, southern-
			     * most corner.
			     */
			    u = p.getGeogcs().getUnit();
			    d = u.getUnitFactor();
			    // x1 is pi in the units of the geogcs; for example, a degree unit factor of
			    // 0.0174533 gives 180.
			    x1 = Math.PI / d;
                PeSpheroid q = p.getGeogcs().getDatum().getSpheroid();
                double f = q.getFlattening();
                // From the flattening to the eccentricity squared: f = 1/298.257 gives 0.00669438.
                double e_2 = f * (2.0 - f);
                PeParameter[] ppa = p.getParameters();
                if (ppa[PARM_CEN_MER] != null)
                {
                    ppa[PARM_CEN_MER].setValue(0.0);
                }
                else
                {
                    ppa[PARM_CEN_MER] = PeParameter.fromArgs("", 0.0);
                }
                latlim = Math.PI / 2.0 - 1.0*Math.PI / 180.0;
                if (!PeMacros.PE_SPHERE(e_2))
                {
                    int jc = (int)(ppa[PARM_AUTH].getValue()+0.001);
                    switch (jc)
                    {
                        case AUTH_NONE:
                            break;
                        case AUTH_LAM:
                            // For the Lambert type the 89 degree limit is treated as beta and
                            // converted to phi.
                            latlim = PeMath.beta_to_phi(e_2, latlim);
                            break;
                        default:
                            break;
                    }
                }
                // Converted from radians to geogcs units, because geogToProj takes coordinates in
                // those units.
                latlim = latlim / d;
                xy[0, 0] = -x1;
                xy[0, 1] = -latlim;
                xy[1, 0] = x1;
                xy[1, 1] = latlim;
                PeCSTransformations.geogToProj(p, n, xy);
                PeMath2.pe_xyminmax_from_coordarray(xy, n, xymin, xymax);
                retval = true;
                // The clone is deleted only on this path.
                p.Delete();
            }
            // false only when the clone came back null.
            return retval;
        }
        internal static PeHorzListEntry vector = new PeHorzListEntry(
            43104,
            new PeHorizonFunction(horizonGCS),
            new PeHorizonFunction(horizonPCS),
            null,
            null,
            new PePCSDefaultsFunction(defaults),
            new PePCSInfoFunction(pcsinfo),
            new PePCSMinMaxFunction(pcsminmax)
            );
    }
}
