/*
 * Holds two settable paths: a base map folder and a bookmarks file.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeographicalOptionsService
	{
		string BaseMapFolder { get; set; }

		string BookmarksFile { get; set; }
	}
}
