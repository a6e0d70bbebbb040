/*
 * Geographic transformation method that rotates longitudes by a fixed amount. It is registered
 * with forward, inverse and defaults routines and a null third function.
 */
namespace ESRI.ArcGIS.PE
{
	/// <summary>
	/// Summary description for PeMthLongitudeRotation.
	/// </summary>
	class PeMthLongitudeRotation
	{
        internal static PeMethListEntry vector =
			new PeMethListEntry(PeTransformationType.LONGITUDE_ROTATION,
			"EPSG", "8.6.2", "Longitude_Rotation",
			new PeMethodFunction(forward),
			new PeMethodFunction(inverse),
			null,
			new PeGTDefaultsFunction(defaults));

        /// <summary>
        /// Adds rot to each of the first n longitudes in place and wraps the sum with PeMath.delta;
        /// latitudes are untouched, and n is returned as the count done.
        /// </summary>
        private static int ccw(double[] parm, int n, double[,] coord)
        {
	        double lon;
	        int i;
	        double rot;

	        rot = parm[PeGeogtran.PARM_ROTATION];
	        for (i = 0; i < n; i++)
	        {
		        lon = coord[i, PeIvalues.LON] + rot;
		        coord[i, PeIvalues.LON] = PeMath.delta(lon);
	        }

	        return n;
        }

		internal static int forward(PeGeogtran geogtran,
			double[] sph1,
			double[] sph2,
			double[] parm,
			int n,
			double[,] coord,
			double[] h)
		{
            // Forward runs ccw; inverse runs ccw with the rotation negated.
            return ccw(parm, n, coord);
		}

		internal static int inverse(PeGeogtran geogtran,
			double[] sph1,
			double[] sph2,
			double[] parm,
			int n,
			double[,] coord,
			double[] h)
		{
            // The parameters are cloned so that negating the rotation doesn't change the caller's
            // array; a forward rotation of 0.5 becomes -0.5 here.
            double[] rparm = (double[])parm.Clone();
            rparm[PeGeogtran.PARM_ROTATION] = -rparm[PeGeogtran.PARM_ROTATION];
            return ccw(rparm, n, coord);
		}

		static internal int defaults(PeParameter[] parms)
		{
			// No parameter defaults are set, and 0 is returned.
			return 0;
		}
	}
}
