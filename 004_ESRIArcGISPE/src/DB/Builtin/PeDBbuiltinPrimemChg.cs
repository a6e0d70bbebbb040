/**********************************************************************************
MODULE LONG NAME:   Projection Engine Database Objedit Prime Meridian Change
MODULE SHORT NAME:  peObjedit
***********************************************************************************/


namespace ESRI.ArcGIS.PE.DB.Builtin
{
	/// <summary>
	/// Holds a static jagged table of rows, each exactly four integers. The first column repeats
	/// across adjacent rows; for example, 104220 has three rows whose second values are 15, 17 and
	/// 18. Within every such group the second column rises. The first four rows carry 1098xx keys
	/// and sit out of order. From 104211 on, the first column only ascends.
	/// </summary>
	internal class PeDBbuiltinPrimemChg
	{
		//#####################################################################
		private static int[][] list = new int[][] { new int[] { 109827, 16, 20, 67 },
			new int[] { 109828, 16, 20, 67 },
			new int[] { 109819, 15, 6, 48 },
			new int[] { 109820, 15, 6, 48 },
			new int[] { 104211, 16, 18, 63 },
			new int[] { 104217, 16, 20, 67 },
			new int[] { 104220, 15, 4, 48 },
			new int[] { 104220, 17, 8, 66 },
			new int[] { 104220, 18, 24, 75 },
			new int[] { 104228, 16, 4, 42 },
			new int[] { 104231, 16, 18, 58 },
			new int[] { 104233, 15, 16, 57 },
			new int[] { 104267, 17, 6, 60 },
			new int[] { 104267, 18, 6, 67 },
			new int[] { 104283, 17, 4, 64 },
			new int[] { 104283, 18, 2, 69 },
			new int[] { 104286, 15, 20, 60 },
			new int[] { 104287, 15, 24, 74 },
			new int[] { 104294, 15, 24, 73 },
			new int[] { 104300, 18, 20, 58 },
			new int[] { 104300, 20, 2, 45 },
			new int[] { 104305, 15, 2, 37 },
			new int[] { 104305, 17, 4, 62 },
			new int[] { 104305, 18, 6, 65 },
			new int[] { 104305, 20, 2, 43 },
			new int[] { 104313, 16, 20, 67 },
			new int[] { 104315, 15, 22, 71 },
			new int[] { 104319, 15, 24, 74 },
			new int[] { 104324, 15, 4, 44 },
			new int[] { 104328, 16, 18, 58 },
			new int[] { 104331, 16, 20, 67 },
			new int[] { 104340, 17, 6, 60 },
			new int[] { 104340, 18, 6, 66 },
			new int[] { 104347, 16, 18, 64 },
			new int[] { 104348, 16, 18, 64 },
			new int[] { 104351, 16, 18, 64 },
			new int[] { 104357, 17, 4, 63 },
			new int[] { 104357, 18, 2, 69 },
			new int[] { 104358, 17, 6, 60 },
			new int[] { 104358, 18, 6, 66 },
			new int[] { 104361, 15, 20, 61 },
			new int[] { 104362, 15, 20, 61 },
			new int[] { 104368, 15, 24, 74 },
			new int[] { 104369, 15, 24, 74 },
			new int[] { 104371, 14, 4, 42 },
			new int[] { 104371, 15, 4, 40 },
			new int[] { 104376, 15, 22, 71 },
			new int[] { 104376, 16, 12, 31 },
			new int[] { 104377, 15, 22, 73 },
			new int[] { 104378, 16, 2, 50 },
			new int[] { 104385, 16, 18, 58 },
			new int[] { 104389, 16, 18, 58 },
			new int[] { 104390, 16, 20, 67 },
			new int[] { 104404, 17, 4, 72 },
			new int[] { 104404, 18, 2, 69 },
			new int[] { 104405, 17, 4, 63 },
			new int[] { 104405, 18, 2, 69 },
			new int[] { 104409, 16, 4, 69 },
			new int[] { 104409, 17, 6, 62 },
			new int[] { 104409, 18, 6, 66 },
			new int[] { 104416, 16, 18, 60 },
			new int[] { 104419, 15, 20, 56 },
			new int[] { 104421, 15, 22, 71 },
			new int[] { 104424, 16, 12, 31 },
			new int[] { 104431, 16, 2, 50 },
			new int[] { 104432, 16, 18, 58 },
			new int[] { 104434, 16, 18, 58 },
			new int[] { 104443, 17, 8, 66 },
			new int[] { 104446, 14, 4, 42 },
			new int[] { 104451, 15, 2, 43 },
			new int[] { 104451, 16, 2, 45 },
			new int[] { 104453, 15, 2, 43 },
			new int[] { 104462, 14, 18, 67 },
			new int[] { 104464, 15, 10, 52 },
			new int[] { 104465, 15, 20, 57 },
			new int[] { 104465, 16, 10, 53 },
			new int[] { 104474, 16, 18, 58 },
			new int[] { 104481, 15, 2, 45 },
			new int[] { 104482, 15, 24, 74 },
			new int[] { 104483, 15, 24, 72 },
			new int[] { 104488, 17, 8, 66 },
			new int[] { 104500, 17, 17, 63 },
			new int[] { 104501, 17, 4, 63 },
			new int[] { 104501, 18, 2, 69 },
			new int[] { 104508, 17, 6, 60 },
			new int[] { 104508, 18, 6, 65 },
			new int[] { 104515, 16, 20, 61 },
			new int[] { 104516, 16, 20, 61 },
			new int[] { 104524, 16, 8, 64 },
			new int[] { 104524, 17, 6, 60 },
			new int[] { 104524, 18, 6, 66 },
			new int[] { 104529, 14, 16, 57 },
			new int[] { 104559, 15, 22, 71 },
			new int[] { 104561, 16, 20, 67 },
			new int[] { 104567, 15, 2, 37 },
			new int[] { 104569, 15, 4, 40 },
			new int[] { 104571, 15, 22, 71 },
			new int[] { 104572, 16, 2, 49 },
			new int[] { 104573, 14, 4, 40 },
			new int[] { 104574, 15, 4, 40 }
		};

		/// <summary>
		/// Returns the shared table itself. A caller searching by first-column key must expect
		/// several rows per key. It also cannot rely on a binary search over the whole array,
		/// because the four 1098xx rows at the top break the ascending order that the 104xxx rows
		/// keep.
		/// </summary>
		internal static int[][] getList()
		{
			// No copy is made, so writing into a returned row changes the table for all later
			// callers.
			return list;
		}
	}
}
