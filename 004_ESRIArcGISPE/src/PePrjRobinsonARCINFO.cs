/*
 * Implements a table-driven Robinson projection on a sphere of radius sph[0] with central meridian
 * parm[2]. forward gets the length and height factors for the absolute latitude by interpolating
 * over 5° nodes through PePrjRobinson.interpolate. inverse finds the latitude by bisection on the
 * height table and then divides out the length factor. No constants function is registered, so
 * iconst and dconst are not read.
 */
namespace ESRI.ArcGIS.PE
{
    class PePrjRobinsonARCINFO
    {
        /// <summary>
        /// π/36, the 5° step between table nodes.
        /// </summary>
        const double PI36 = 0.08726646259971647;
        /****************************ROBINSON FORWARD*****************************************
        ***************************************************************************************/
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
            double a, easting, northing, y, xl; int i; double rho, ydeg, vxal;
            // Nodes run from -5° to 90°, and the -5° entries mirror the +5° ones in both factor
            // tables. va2p rises steadily from 0 to 1.0, which the bisection in inverse depends
            // on.
            double[] vmc = {-PI36, 0.0, PI36, PI36 * 2.0, PI36 * 3, PI36 * 4, PI36 * 5, PI36 * 6,
         PI36 * 7, PI36 * 8, PI36 * 9, PI36 * 10, PI36 * 11, PI36 * 12,
         PI36 * 13, PI36 * 14, PI36 * 15, PI36 * 16, PI36 * 17, PI36 * 18};

            double[] va1p = {0.9844, 0.9858, 0.9844, 0.9813,
         0.9759, 0.9682, 0.9591, 0.9463, 0.9293, 0.9085, 0.8835, 0.8556,
         0.8231, 0.7872, 0.7489, 0.7084, 0.6636, 0.6125, 0.5641, 0.5246};

            double[] va2p = {-0.062, 0.0, 0.062, .124,
         0.186, 0.248, 0.31, 0.372, 0.434, 0.4958, 0.5571, 0.6176,
         0.6769, 0.7346, 0.7903, 0.8435, 0.8936, 0.9394, 0.9761, 1.0};
            int n = 20;

            a = sph[0];

            xl = parm[2];
            // rho is a·π/2; combined with the 90° height factor of 1.0, this is the northing of
            // the poles.
            rho = a * PeConstants.PI / 2.0;

            int r = 0;
            for (i = 0; i < n_in; i++)
            {
                ydeg = coord[i, 1];

                vxal = PeMath.delta(coord[i, 0] - xl);

                y = PeMacros.PE_ABS(ydeg);
                easting = a * vxal * PePrjRobinson.interpolate(vmc, va1p, n, y); northing = rho * PePrjRobinson.interpolate(vmc, va2p, n, y);

                // The tables cover only non-negative latitudes, so the sign is taken from the
                // input latitude afterwards. Every point is counted, so forward returns n_in.
                northing = ydeg < 0.0 ? -northing : northing;

                coord[i, 0] = easting; coord[i, 1] = northing;
                r++;
            }
            return r;
        }

        /*****************************ROBINSON INVERSE*****************************************
        ***************************************************************************************/
        internal static int inverse(
        double[] sph,
        double[] parm,
        int n_in,
        double[,] coord,
        int[] iconst,
        double[] dconst
        )
        {
            double a, diff, hr, mid, upper, lower, V, x, y, yt, xl, rho;

            int i;

            double[] vmc = {-PI36, 0.0, PI36, PI36 * 2.0, PI36 * 3, PI36 * 4, PI36 * 5, PI36 * 6,
         PI36 * 7, PI36 * 8, PI36 * 9, PI36 * 10, PI36 * 11, PI36 * 12,
         PI36 * 13, PI36 * 14, PI36 * 15, PI36 * 16, PI36 * 17, PI36 * 18};

            double[] va1p = {0.9844, 0.9858, 0.9844, 0.9813,
         0.9759, 0.9682, 0.9591, 0.9463, 0.9293, 0.9085, 0.8835, 0.8556,
         0.8231, 0.7872, 0.7489, 0.7084, 0.6636, 0.6125, 0.5641, 0.5246};

            double[] va2p = {-0.062, 0.0, 0.062, .124,
         0.186, 0.248, 0.31, 0.372, 0.434, 0.4958, 0.5571, 0.6176,
         0.6769, 0.7346, 0.7903, 0.8435, 0.8936, 0.9394, 0.9761, 1.0};

            int n = 20;


            a = sph[0];
            xl = parm[2];
            rho = a * PeConstants.PI / 2.0;

            int r = 0;
            /***************************************************************/
            for (i = 0; i < n_in; i++)
            {
                x = coord[i, 0];
                y = coord[i, 1];
                V = (PeMacros.PE_ABS(y) / rho);

                lower = 0.0;
                upper = PeConstants.PI / 2.0;
                // Bisection over [0, π/2] for the latitude whose height factor equals V: a factor
                // below V raises lower, otherwise upper drops. It stops when the difference, or
                // the gap between the bounds, reaches zero within the tolerance of PE_EQ.
                while (true)
                {
                    mid = (lower + upper) / 2.0;
                    diff = PePrjRobinson.interpolate(vmc, va2p, n, mid) - V;
                    if (PeMacros.PE_EQ(diff, 0.0))
                        break;
                    if (PeMacros.PE_EQ(lower, upper))
                        break;
                    if (diff < 0.0)
                        lower = mid;
                    else  
                        upper = mid;
                }

                yt = y >= 0.0 ? mid : -mid; hr = x / (a * PePrjRobinson.interpolate(vmc, va1p, n, mid));

                // With a zero central meridian, a longitude offset that passes π by less than
                // 1e-15 is replaced with PE_SGN(PI, hr). Larger values go to PeMath.delta
                // unchanged.
                if ((xl == 0.0) && (PeMacros.PE_ABS(hr) > PeConstants.PI))
                    hr = (PeMacros.PE_ABS(hr) - PeConstants.PI) < 1e-15 ? PeMacros.PE_SGN(PeConstants.PI, hr) : hr;

                coord[i, 1] = yt; coord[i, 0] = PeMath.delta(hr + xl);
                r++;
            }

            return r;

        }
        internal static PeProjListEntry vector = new PeProjListEntry(43057, "ESRI", "10.3.1", "Robinson_ARC_INFO", new PeProjectionFunction(forward), new PeProjectionFunction(inverse), null);

    }
}
