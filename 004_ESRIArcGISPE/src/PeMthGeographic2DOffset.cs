using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Geographic 2D offset. It shifts longitude and latitude by fixed amounts from parm[10] and
    /// parm[11], in radians. Only parm, n and coord are read.
    /// </summary>
    internal class PeMthGeographic2DOffset
    {
        private const int PARM_LON_OFFSET = 10;
        private const int PARM_LAT_OFFSET = 11;
        private const int PARM_CODE_LON_OFFSET = 100051;
        private const int PARM_CODE_LAT_OFFSET = 100052;
        private const int LENGTH_DEFAULTS = 2;
        private const double HALF_PI = Math.PI / 2.0;

        public PeMthGeographic2DOffset()
        {
        }
        /*                      ******************************
         *                          Function Code
         *                      ******************************
         *
         * Returns:	Number of coordinate pairs actually transformed.
         *
         * Precision:	Double Precision
         *
         *      INPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  sph/sph1   PeDouble[2] 0..n-1      angular(radians)   Spheroid definition as computed from the wk
         *                                                        global spheroid (sph)
         *             PeDouble[2] 0..n-1      angular(radians)   sph1 Spheroid definition associated
         *                                                        with CS from
         *                                                        which the point coordinates
         *                                                        are expressed.
         *  parm       PeDouble[15] 0..14      Parameter array as computed by PeResource.resolve.
         * 				        Parameter locations are defined in the const definitions	
         *  n		 PeInteger n-1	          Number of coordinates (x,y) pairs to convert.  Must be
         *                                        greater than zero).
         *  coord	 PeDouble[n][3] 0..n-1    angular(radians), linear     Coordinate Array of (longitude, latitutde, h) points
         *					          (angular(radians), linear)
         *
         * *      OUTPUT:
         *
         *  Name        Type  Count   Range     Unit   Description
         *  ----	 ----  -----   -----     ----   -----------
         *  coord	 PeDouble[n][3] 0..nOut-1  angular(radians), linear     Coordinate Array of (longitude, latitutde, h) points
         *					          (angular(radians), linear)
         *
         */
        internal static int forward(
            PeGeogtran geogtran,
            double[] sph1,
            double[] sph2,
            double[] parm,
            int n,
            double[,] coord,
            double[] h
            ) 
        {
            double p, l;
            double roffset = parm[PARM_LON_OFFSET];
            double poffset = parm[PARM_LAT_OFFSET];
						
            for (int i = 0; i < n; i++) 
            {
                p = coord[i, 1];
                l = coord[i, 0];
                // Forward subtracts the offsets and inverse adds them. A latitude past a pole is
                // clamped to plus or minus pi/2, not wrapped. For example, p = 1.5 with offset
                // -0.2 gives 1.7, which is stored as 1.5708. A clamped point does not return to
                // its input under inverse.
                double temp1 = p - poffset;
                coord[i, 1] =
                PeMacros.PE_ABS(temp1) > HALF_PI
                    ? PeMacros.PE_SGN(HALF_PI, temp1)
                    : temp1;
                double temp2 = l - roffset;
                // After the shift the longitude is normalized by delta.
                coord[i, 0] = PeMath.delta(temp2);
            }
            // No point is ever rejected, so the count is always n.
            return n;
        }

        internal static int inverse(
            PeGeogtran geogtran,
            double[] sph1,
            double[] sph2,
            double[] parm,
            int n,
            double[,] coord,
            double[] h
            )
        {
            double p, l;
            double roffset = parm[PARM_LON_OFFSET];
            double poffset = parm[PARM_LAT_OFFSET];
						
            for (int i = 0; i < n; i++) 
            {
                p = coord[i, 1];
                l = coord[i, 0];
                double temp1 = p + poffset;
                coord[i, 1] =
                PeMacros.PE_ABS(temp1) > HALF_PI
                    ? PeMacros.PE_SGN(HALF_PI, temp1)
                    : temp1;
                double temp2 = l + roffset;
                coord[i, 0] = PeMath.delta(temp2);
            }
            return n;
        }

        /// <summary>
        /// Fills only slots 10 and 11; the return value is the count of defaults set, which is 2.
        /// </summary>
        internal static int defaults(PeParameter[] parms)
        {
            parms[PARM_LON_OFFSET] = PeParmList.getParameter(PARM_CODE_LON_OFFSET);
            parms[PARM_LAT_OFFSET] = PeParmList.getParameter(PARM_CODE_LAT_OFFSET);
            return LENGTH_DEFAULTS;
        }

        /// <summary>
        /// Registration entry; the null slot means this method has no constant function.
        /// </summary>
        internal static PeMethListEntry vector = new PeMethListEntry(
            9619,
            "EPSG", "8.6.2",
            "Geographic_2D_Offset",
            new PeMethodFunction(forward),
            new PeMethodFunction(inverse),
            null,
            new PeGTDefaultsFunction(defaults)
            );
    }
}
