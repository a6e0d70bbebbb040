/*
 * Read-only view of one multiphase booster's operating details: its name, speed, limiting
 * condition, pressure and temperature changes, power, rates and cooler duties, plus a wet gas
 * compressor flag and the name of the flowrate measurement. No units are fixed here.
 */
namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public interface IMultiphaseBoosterDetails
    {
        string PumpName { get; }
        double Speed { get; }

        string LimitedBy { get; }
        double PressureRatio { get; }

        double PressureDifference { get; }

        double Power { get; }

        double OutletPressure { get; }

        double TemperatureDifference { get; }

        double GasVolumeFraction { get; }

        double TotalVolumeRate { get; }

        double AbsoluteSpeed { get; }

        double UpstreamCoolerDuty { get; }
        double DownstreamCoolerDuty { get; }

        bool IsWetGasCompressor { get; }

        string FlowrateMeasurement { get; }
    }
}
