/*
 * Read-only counts of speed lines and power lines for a booster map, and of the points on each
 * line.
 */
namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public interface IMultiphaseBoosterMapSettings
    {
        int NumSpeedLines { get; }

        int SpeedPointsPerLine { get; }

        int NumPowerLines { get; }

        int PowerPointsPerLine { get; }
    }
}
