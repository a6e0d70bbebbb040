/*
 * Projects points with a spherical gnomonic projection of radius sph[0] about a centre given by
 * parm[10] (longitude) and parm[11], and projects them back. forward and inverse rewrite coord in
 * place and return how many points they converted. Both read the cosine and sine of parm[11] from
 * dconst, and when dconst is null they call constants first, so callers can pass precomputed
 * values to skip that step. The vector entry registers the three functions under code 43047.
 */
using System;
using System.Linq;

namespace ESRI.ArcGIS.PE
{
    class PePrjGnomonic
    {
        internal static int forward(
        double[] sph,
        double[] parm,
        int n_in,
        /* number of points to transform */
        double[,] coord,
        int[] iconst,
        double[] dconst
        )
        {
            PeConstants cnst = null;

            double x, y, coslat, sinlat, dellon, coslon, rho, zm, azim;
            double a = sph[0];
            double lon_centre = parm[10];
            double azim_centre = parm[11];

            if (dconst == null)
            {
                cnst = constants(sph, parm);
                if (cnst == null)
                {
                    return 0;
                }
                dconst = cnst.getDvals();
                iconst = cnst.getIvals();
            }

            double fac_cosa = dconst[0];
            double fac_sina = dconst[1];

            int r = 0;
            for (int i = 0; i < n_in; i++)
            {
                dellon = PeMath.delta(coord[i, 0] - lon_centre);
                azim = coord[i, 1];

                coslat = System.Math.Cos(azim);
                sinlat = System.Math.Sin(azim);
                coslon = coslat * System.Math.Cos(dellon);
                /* need to check for map distortion at this point */
                zm = fac_sina * sinlat + fac_cosa * coslon;

                // zm is the cosine of the angular distance from the centre. Points with zm at or
                // below zero lie 90° or more away and have no image, so they become NaN and are
                // not counted. Example with parm[11]=0: a point on latitude 0 at dellon π/4 gives
                // zm 0.7071, rho 1.4142a, x = a and y = 0.
                if ((!PeMacros.PE_ZERO(zm)) && (zm > 0.0))
                {
                    rho = a / zm;
                    x = rho * coslat * System.Math.Sin(dellon);
                    y = rho * (fac_cosa * sinlat - fac_sina * coslon);
                    r++;
                }
                else
                {
                    x = double.NaN;
                    y = double.NaN;
                }
                coord[i, 0] = x;
                coord[i, 1] = y;
            }
            return (r);
        }

        internal static int inverse(
        double[] sph,
        double[] parm,
        int n_in,
        /* number of points to transform */
        double[,] coord,
        int[] iconst,
        double[] dconst
        )

        {
            PeConstants cnst = null;

            double azim, dellon, x, y, azim_centre;
            double dist2, rainv;
            double cosz, sinz, fac_cosa, fac_sina;
            double a = sph[0];
            double lon_centre = parm[10];
            azim_centre = parm[11];

            if (dconst == null)
            {
                cnst = constants(sph, parm);
                if (cnst == null)
                {
                    return 0;
                }
                dconst = cnst.getDvals();
                iconst = cnst.getIvals();
            }

            fac_cosa = dconst[0];
            fac_sina = dconst[1];

            int r = 0;
            for (int i = 0; i < n_in; i++)
            {
                x = coord[i, 0];
                y = coord[i, 1];
                dist2 = System.Math.Sqrt(x * x + y * y);
                // A point at the origin maps straight to the centre without the trigonometry,
                // where dividing by dist2 would divide by zero.
                if (PeMacros.PE_ZERO(dist2))
                {
                    azim = azim_centre;
                    dellon = 0.0;
                    r++;
                }
                else
                {
                    // rainv is the angular distance from the centre. Since dist2 is never
                    // negative, rainv lies in [0, π/2) and cosz is positive for finite input.
                    rainv = System.Math.Atan(dist2 / a);
                    sinz = System.Math.Sin(rainv);
                    cosz = System.Math.Cos(rainv);
                    /*
                     *  Note, I'm not sure how likely or even possible this test
                     *  is to be satisfied, that is cosz < 0.  but check it anyway
                     *  without producing an error.   Added 04/10/95.
                     */
                    if (cosz > 0.0)
                    {
                        // Example with parm[11]=0: x = a and y = 0 give rainv π/4, azim 0 and
                        // dellon π/4, which undoes the forward example.
                        azim = System.Math.Asin(cosz * fac_sina + y * sinz * fac_cosa / dist2);
                        dellon = System.Math.Atan2(x * sinz, (dist2 * fac_cosa * cosz - y * fac_sina * sinz));
                        r++;
                    }
                    else
                    {
                        azim = double.NaN;
                        dellon = double.NaN;

                    }

                }
                coord[i, 0] = PeMath.delta(dellon + lon_centre);
                coord[i, 1] = azim;
            }
            return r;
        }
        internal static PeConstants constants(double[] sph, double[] parm)
            /* compute the constants required by forward/inverse */
        {
            double azim_centre;
            double cosa, sina;
            PeConstants cnst = new PeConstants();

            int i = 2;
            int d = 2;

            // ivals records the lengths of the two arrays, 2 and 2. dvals holds the cosine and
            // sine of parm[11] in the slots that forward and inverse read.
            cnst.ivals = new int[i];
            cnst.dvals = new double[d];

            cnst.ivals[0] = i;
            cnst.ivals[1] = d;

            azim_centre = parm[11];

            /*
             * Compute az,el from node to ctr pt.  Convert to cosine of angle of
             * incidence to help in testing for map distortion
             */
            cosa = System.Math.Cos(azim_centre);
            sina = System.Math.Sin(azim_centre);

            /* now save local values in dconst for future use */
            cnst.dvals[0] = cosa;
            cnst.dvals[1] = sina;

            return cnst;

        }
        internal static PeProjListEntry vector = new PeProjListEntry(43047, "ESRI", "10.3.1", "Gnomonic", new PeProjectionFunction(forward), new PeProjectionFunction(inverse), new PePCSConstFunction(constants));
    }

}
