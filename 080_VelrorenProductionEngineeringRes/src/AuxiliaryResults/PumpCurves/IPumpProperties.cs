/*
 * Exposes a read-only set of a pump's operating values: flow rates, pressures, temperatures, head,
 * power, efficiency, speed, frequency and stage counts, along with its name, manufacturer and
 * model strings. Every member is a getter only, so callers cannot change any value through this
 * interface.
 */
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public interface IPumpProperties
    {
        string Name { get; }
        double FlowingLiquidVolumeFlowRate { get; }
        /// <summary>
        /// The name marks this as a percent rather than a fraction; the interface itself sets no
        /// range.
        /// </summary>
        double EfficiencyPercent { get; }
        double OutletPressure { get; }
        double TotalVolumeRate { get; }
        double DifferentialTemperature { get; }
        double Power { get; }
        double InletTotalFlowingRate { get; }
        double Temperature { get; }
        double StockTankLiquidVolumeFlowRate { get; }
        /// <summary>
        /// Stages and BaseStages are separate integer counts, and nothing here ties one to the
        /// other.
        /// </summary>
        int Stages { get; }
        int BaseStages { get; }
        double Speed { get; }
        double OperatingSpeed { get; }
        double Frequency { get; }
        double TotalPressureDifference { get; }
        double OutletTotalFlowingRate { get; }
        double InletPressure { get; }
        double Head { get; }
        /// <summary>
        /// MinFlow and MaxFlow are independent getters, so any ordering between them is left to
        /// implementers.
        /// </summary>
        double MinFlow { get; }
        double MaxFlow { get; }
        double FlowingRateFactor { get; }
        double HeadRateFactor { get; }
        string Manufacturer { get; }
        string Model { get; }
    }
}
