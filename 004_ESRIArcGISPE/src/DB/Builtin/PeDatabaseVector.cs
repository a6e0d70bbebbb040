#pragma warning disable 1591

namespace ESRI.ArcGIS.PE.DB.Builtin
{
using System;

using ESRI.ArcGIS.CoreAE;

/// <summary>
/// 
/// class PeDBbuiltinPrimemDep
/// 
/// </summary>
internal class PeDBbuiltinPrimemDep 
{
	/// <summary>
	/// Never assigned here, so getList returns null unless the field is set elsewhere in the class.
	/// </summary>
	private static int [][] list;

	internal static int[][] getList() { return list; }
}

/// <summary>
/// Supplies the routine table for the built-in database, with every entry bound to a static method
/// of PeDBbuiltin.
/// </summary>
public class PeDatabaseVector
{
	public static PeDatabaseRoutineVector getVector()
	{
		// Arguments are positional. Keep the order open, close, mask, create, delete, flush,
		// addrec, updrec, delrec, count, index, search in step with the PeDatabaseRoutineVector
		// constructor.
		return new PeDatabaseRoutineVector(
			new DB.PeDatabaseOpenRtn(DB.Builtin.PeDBbuiltin.Open),
			new DB.PeDatabaseCloseRtn(DB.Builtin.PeDBbuiltin.Close),
			new DB.PeDatabaseMaskRtn(DB.Builtin.PeDBbuiltin.Mask),
			new DB.PeDatabaseCreateRtn(DB.Builtin.PeDBbuiltin.Create),
			new DB.PeDatabaseDeleteRtn(DB.Builtin.PeDBbuiltin.Delete),
			new DB.PeDatabaseFlushRtn(DB.Builtin.PeDBbuiltin.Flush),
			new DB.PeDatabaseAddrecRtn(DB.Builtin.PeDBbuiltin.Addrec),
			new DB.PeDatabaseUpdrecRtn(DB.Builtin.PeDBbuiltin.Updrec),
			new DB.PeDatabaseDelrecRtn(DB.Builtin.PeDBbuiltin.Delrec),
			new DB.PeDatabaseCountRtn(DB.Builtin.PeDBbuiltin.Count),
			new DB.PeDatabaseIndexRtn(DB.Builtin.PeDBbuiltin.Index),
			new DB.PeDatabaseSearchRtn(DB.Builtin.PeDBbuiltin.Search)
            	);
	}
}

}
