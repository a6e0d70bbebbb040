/*
 * Exposes read-only pressure, power and speed limits, recirculation flow, tuning factor, parallel
 * pump count, and the pump model and data-file names for a booster.
 */
namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public interface IMelteToBoosterParameters
    {
        double DifferentialPressureLimit { get; }
        double PowerLimit { get; }
        double SpeedLimit { get; }
        double RecirculationFlow { get; }
        double TuningFactor { get; }
        int NumberOfPumpsInParallel { get; }
        string PumpModel { get; }
        string PumpDataFile { get; }
    }
}
