namespace ESRI.ArcGIS.PE.DB.Builtin
{
	/// <summary>
	/// Vertical Datum - Coordinate System dependencies.
	/// </summary>
	internal class PeDBbuiltinVDatumDep
	{
		/// <summary>
		/// Never assigned here, so getList returns null unless other code sets it; callers have to
		/// handle null.
		/// </summary>
		static private int[][] list;
		internal static int[][] getList() { return list; }
	}
}
