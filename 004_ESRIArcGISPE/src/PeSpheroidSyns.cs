/*
 * Spheroid synonym table; getList returns one shared empty array.
 */
namespace ESRI.ArcGIS.PE
{
// -----------------------------------------------------------
public class PeSpheroidSyns
{
	public static PeSynonymEntry[] getList()
	{
		return list;
	}

	private static PeSynonymEntry[] list = new PeSynonymEntry[0];
}
}
