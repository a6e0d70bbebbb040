/*
 * Elevation settings: a source type, an interval, and an integer maximum point count.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISElevationSettings
    {
        double ElevationInterval { get; set; }

        int ElevationMaxPoints { get; set; }

        ElevationSourceType ElevationSourceType { get; set; }
    }
}
