/*
 * Vertical transformation synonym table. The field has no initializer, so getList returns null
 * until it is assigned.
 */
namespace ESRI.ArcGIS.PE
{
// -----------------------------------------------------------
public class PeVerttranSyns
{
	private static PeSynonymEntry[] list;

	public static PeSynonymEntry[] getList()
	{
		return list;
	}
}
}
