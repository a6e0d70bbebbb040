namespace ESRI.ArcGIS.PE
{
    class PePrjHotineObliqueMercatorTwoPointNaturalOrigin
    {

        /// <summary>
        /// Function to perform forward Mercator on an array of coordinates.
        /// </summary>
        /// <param name="sph">array of Sphere parameters</param>
        /// <param name="parm">array of Projection parameters</param>
        /// <param name="n_in">number of points in the arrary to transform</param>
        /// <param name="coord">coordinates</param>
        /// <param name="iconst">index array of intermediate values pre-calculated by the setup function</param>
        /// <param name="dconst">array of precalculated constants</param>
        /// <returns>actual number of points transformed</returns>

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
            // When no precomputed constants are passed in, they are built here. If that fails, 0
            // points are transformed.
            PeConstants cnst = null;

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

            double easting, northing, x, y;
            double sin_alpha_azim, cos_alpha_azim;
            int n,count;

            sin_alpha_azim = dconst[5];
            cos_alpha_azim = dconst[6];

            /* Perform the normal hotine-fwd on all points */
            n = PePrjHotineTwoPoint.forward(sph, parm, n_in, coord, iconst, dconst);

            // Every point is rotated, but the return value is the count reported by the Hotine
            // call.
            for (count = 0; count < n_in; count++)
            {

                x = coord[count, 0];
                y = coord[count, 1];

                /* Rolled the hotine N and E here. Rotate about center */
                easting = (x * cos_alpha_azim) + (y * sin_alpha_azim);
                northing = (y * cos_alpha_azim) - (x * sin_alpha_azim);

                coord[count, 0] = easting;
                coord[count, 1] = northing;
            }
            return n;
        }

        /// <summary>
        /// Function to perform inverse Mercator on an array of Cartesian coordinates. 
        /// </summary>
        /// <param name="sph">array of Sphere parameters</param>
        /// <param name="parm">array of Projection parameters</param>
        /// <param name="n_in">number of points in the CoordinateArray to transform</param>
        /// <param name="coord">coordinates</param>
        /// <param name="iconst">index array of intermediate values pre-calculated by the setup function</param>
        /// <param name="dconst">array of precalculated constants</param>
        /// <returns>actual number of points transformed</returns>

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

            double easting, northing, x, y;
            double sin_alpha_azim, cos_alpha_azim;
            int count;
            int n;

            sin_alpha_azim = dconst[5];
            cos_alpha_azim = dconst[6];

            for (count = 0; count < n_in; count++)
            {
                easting = coord[count, 0];
                northing = coord[count, 1];

                /* Rolled the hotine Easting and Northing before processing */
                x = easting * cos_alpha_azim - northing * sin_alpha_azim;
                y = northing * cos_alpha_azim + easting * sin_alpha_azim;

                coord[count, 0] = x;
                coord[count, 1] = y;
            }

            /* Perform Hotine Two point inverse on all points */
            n = PePrjHotineTwoPoint.inverse(sph, parm, n_in, coord, iconst, dconst);
            return n;
        }

        internal static PeConstants constants(double[] sph, double[] parm)
        {
            return PePrjHotineTwoPoint.constants(sph,parm);
        }

        internal static PeProjListEntry vector = new PeProjListEntry(
            43025,
            "ESRI", "10.3.1",
            "Hotine_Oblique_Mercator_Two_Point_Natural_Origin", new PeProjectionFunction(forward), new PeProjectionFunction(inverse), new PePCSConstFunction(constants)
            );
    }
}
