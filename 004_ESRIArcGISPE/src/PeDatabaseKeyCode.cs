/*
 * Database key that identifies an entry by a single integer code.
 */
namespace ESRI.ArcGIS.PE
{
public class PeDatabaseKeyCode : PeDatabaseKey
{
	public int code;
	public PeDatabaseKeyCode(int code)
	{
		this.code = code;
	}
}
}
