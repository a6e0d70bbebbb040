/*
 * Registers a coordinate-frame transformation under its own code and name whose forward and
 * inverse go straight to PeMthBursaWolf, so matrix, rotation signs, slot order and clamping are
 * identical.
 */
namespace ESRI.ArcGIS.PE
{
	internal class PeMthCoordinateFrame
	{
		internal static PeMethListEntry vector = new PeMethListEntry (
									9607, "EPSG", "8.6.2",
									"Coordinate_Frame",
									new PeMethodFunction(forward),
									new PeMethodFunction(inverse),
									null,
									new PeGTDefaultsFunction(defaults)
									);

		internal static int forward(PeGeogtran geogtran, double[] sph1, double[] sph2, double[] parm, int n,
			double[,] coord, double[] h)
		{
			return PeMthBursaWolf.forward(geogtran, sph1, sph2, parm, n, coord, h);
		}

		internal static int inverse(PeGeogtran geogtran, double[] sph1, double[] sph2, double[] parm, int n,
			double[,] coord, double[] h)
		{
			return PeMthBursaWolf.inverse(geogtran, sph1, sph2, parm, n, coord, h);
		}

		/// <summary>
		/// Fills the same seven slots as PeMthBursaWolf.defaults and returns 7.
		/// </summary>
		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100040);
			parms[1] = PeParmList.getParameter (100041);
			parms[2] = PeParmList.getParameter (100042);	
			parms[3] = PeParmList.getParameter (100043);
			parms[4] = PeParmList.getParameter (100044);
			parms[5] = PeParmList.getParameter (100045);
			parms[6] = PeParmList.getParameter (100046);
		    return 7;
		}
	}
}
