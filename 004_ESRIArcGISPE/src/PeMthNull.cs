namespace ESRI.ArcGIS.PE
{
/// <summary>
/// Geographic transformation method. This class is PeMthNull, which maps to "Null" geographic transformation method.
/// It performs no forward or inverse transform.
/// </summary>
	internal class PeMthNull
	{
		//use the same signature as PeMethodFunction
		internal static int forward(
				PeGeogtran geogtran,
				double[] sph1, double[] sph2, double[] parm,
				int n, double[,] coord, double[] h)
		{
			return n;
		}

		internal static int inverse(
				PeGeogtran geogtran,
				double[] sph1, double[] sph2, double[] parm,
				int n, double[,] coord, double[] h)
		{
			return n;
		}

		/// <summary>
		/// No parameters need defaults; zero is returned.
		/// </summary>
		internal static int defaults(PeParameter[] parms)
		{
			return 0;
		}

//------------------ vector ---------------------
		internal static PeMethListEntry vector = new PeMethListEntry(
				(int)PeMethType.PE_METH_NULL, "EPSG", "8.6.2", 
				"Null", 
				(PeMethodFunction)forward,
				(PeMethodFunction)inverse,
				null,
				(PeGTDefaultsFunction)defaults  );

	}
}
