/*
 * Supplies the routine table for the built-in database: getVector wraps twelve PeDBbuiltin static
 * methods, from Open and Close through Search, in their matching delegate types and passes them to
 * a new PeDatabaseRoutineVector on each call.
 */
#pragma warning disable 1591

namespace ESRI.ArcGIS.PE.DB.Builtin
{
using System;


/// <summary>
/// 
/// class PeDBbuiltinPrimemDep
/// 
/// </summary>
internal class PeDBbuiltinPrimemDep 
{
	private static int [][] list;

	/// <summary>
	/// Returns the static array reference itself, so every caller sees, and can alter, the one
	/// shared array.
	/// </summary>
	internal static int[][] getList() { return list; }
}

public class PeDatabaseVector
{
	public static PeDatabaseRoutineVector getVector()
	{
		return new PeDatabaseRoutineVector(
			new PeDatabaseOpenRtn(DB.Builtin.PeDBbuiltin.Open),
			new PeDatabaseCloseRtn(DB.Builtin.PeDBbuiltin.Close),
			new PeDatabaseMaskRtn(DB.Builtin.PeDBbuiltin.Mask),
			new PeDatabaseCreateRtn(DB.Builtin.PeDBbuiltin.Create),
			new PeDatabaseDeleteRtn(DB.Builtin.PeDBbuiltin.Delete),
			new PeDatabaseFlushRtn(DB.Builtin.PeDBbuiltin.Flush),
			new PeDatabaseAddrecRtn(DB.Builtin.PeDBbuiltin.Addrec),
			new PeDatabaseUpdrecRtn(DB.Builtin.PeDBbuiltin.Updrec),
			new PeDatabaseDelrecRtn(DB.Builtin.PeDBbuiltin.Delrec),
			new PeDatabaseCountRtn(DB.Builtin.PeDBbuiltin.Count),
			new PeDatabaseIndexRtn(DB.Builtin.PeDBbuiltin.Index),
			new PeDatabaseSearchRtn(DB.Builtin.PeDBbuiltin.Search)
            	);
	}
}

}
