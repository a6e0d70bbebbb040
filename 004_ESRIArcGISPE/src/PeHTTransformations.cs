/*
 * Runs an adjusted coordinate system's transformation on a coordinate array. Each method takes the
 * PeHTMethod and PeArray from adjhcs and picks the forward or the inverse delegate. It then passes
 * that delegate the array's value count, the values themselves, n and coord.
 */
namespace ESRI.ArcGIS.PE
{
	#region Imports

	#endregion

	public class PeHTTransformations
	{
		#region Static Functions

		public static int coordsysToAdjhcs(PeAdjhcs adjhcs, int n, double[,] coord)
		{
			PeHTMethod htmethod;
			PeHTMethodFunction function;
			PeArray array;
			double[] values;
			int num_values;

			int status;
		
			status = 0;

			htmethod = adjhcs.getHTMethod();
			array = adjhcs.getArray();

			function = htmethod.getForward();

			num_values = array.getNumValues();
			values = array.getValues();

			// Status is whatever the delegate returns. adjhcs, its method, its array and the
			// chosen delegate must all be non-null beforehand.
			status = function.Invoke(num_values, values, n, coord);

			return status;
		}

		public static int adjhcsToCoordsys(PeAdjhcs adjhcs, int n, double[,] coord)
		{
			PeHTMethod htmethod;
			PeHTMethodFunction function;
			PeArray array;
			double[] values;
			int num_values;

			int status;
		
			status = 0;

			htmethod = adjhcs.getHTMethod();
			array = adjhcs.getArray();

			// Same path as coordsysToAdjhcs; the only difference is that the inverse delegate is
			// taken instead of the forward one.
			function = htmethod.getInverse();

			num_values = array.getNumValues();
			values = array.getValues();

			status = function.Invoke(num_values, values, n, coord);

			return status;
		}	
		#endregion
	}
}
