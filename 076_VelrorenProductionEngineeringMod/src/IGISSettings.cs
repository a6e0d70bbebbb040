/*
 * Holds a base map name string and a link to GISElevationSettings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISSettings
    {
        string BaseMap { get; set; }

        GISElevationSettings GISElevationSettings { get; set; }
    }
}
