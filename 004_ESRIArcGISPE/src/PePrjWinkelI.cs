using System;

namespace ESRI.ArcGIS.PE
{
    internal class PePrjWinkelI
    {
        /*************************************************************/
        /***********            FORWARD PROJECTION             *******/
        /*************************************************************/

        internal static int forward(double[] sph, double[] parm, int n_in,
                                double[,] coord,
                                int[] iconst, double[] dconst)
        {
            double rlon = sph[0]; /* radius of longitude */
            double lng0 = parm[2];
            double std = parm[3]; /* standard parallel since it is specified */
            double lat, dlon;     /* latitude, delta longitude */
            double x, y;
            int ii;      /* loop over points */
            int ret_val = 0;

            for (ii = 0; ii < n_in; ii++)
            {
                lat = coord[ii, 1];
                /* calc dlon for ellipsoid and spherical projections */
                dlon = PeMath.delta(coord[ii, 0] - lng0);
                // x averages a width scaled by cos(std) and one scaled by cos(lat); e.g. std=0,
                // lat=π/3, dlon=0.5 gives x = R·0.5·(1+0.5)/2 = 0.375R.
                x = rlon * dlon * (Math.Cos(std) + Math.Cos(lat))/2.0;
                y = rlon * lat;

                coord[ii, 0] = x;
                coord[ii, 1] = y;
                // Every point is counted, so when n_in ≤ 0 the loop is skipped and 0 is returned.
                ret_val++;
            }

            return (ret_val);
        }


        /*************************************************************/
        /***********          INVERSE PROJECTION               *******/
        /*************************************************************/

        internal static int inverse(double[] sph, double[] parm, int n_in,
                                double[,] coord,
                                int[] iconst, double[] dconst)
        {
            double rlon = sph[0];   /* radius */
            double lng0 = parm[2];
            double std = parm[3]; // since std is specified 
            double longitude, latitude, lngtmp; /* lon = longitude, lat = latitude */
            double x, y;
            int ii; /* loop over points */
            int ret_val = 0;

            for (ii = 0; ii < n_in; ii++)
            {
                x = coord[ii, 0];
                y = coord[ii, 1];
                // Latitude is recovered first because the x scale below depends on cos(latitude).
                latitude = y/rlon; // radius equal everywhere for spheres
                // Undoes the forward scaling: dividing 2x by R(cos std + cos lat) gives the
                // longitude offset before lng0 is added back.
                lngtmp = 2.0 * x/(rlon*(Math.Cos(std)+Math.Cos(latitude)));

                coord[ii, 1] = latitude;
                coord[ii, 0] = PeMath.delta (lngtmp + lng0);
                ret_val++;
            }
            return ret_val;
        }

        /// <summary>
        /// Registers code 43018 under the name Winkel_I with the forward and inverse delegates
        /// above.
        /// </summary>
        internal static PeProjListEntry vector = new PeProjListEntry(43018, "ESRI", "10.3.1", "Winkel_I",
                                            new PeProjectionFunction(forward), new PeProjectionFunction(inverse),
                                                null);
    }
}
