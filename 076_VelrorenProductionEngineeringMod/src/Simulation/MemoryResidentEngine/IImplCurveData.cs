namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// Interface of implements ESP curve data.
    /// </summary>

    public interface IImplCurveData
    {
        /// <summary>
        /// Gets the efficiency.
        /// </summary>
        /// <value>
        /// The efficiency.
        /// </value>
        double Efficiency { get; }

        /// <summary>
        /// Adjusts the catalog rate for operating speed, then applies flowrateFactor.
        /// </summary>
        double GetOperationRate(double operatingSpeed, double catalogSpeed, double flowrateFactor);
        /// <summary>
        /// Head depends on speed and on working stages relative to catalog stages, then headFactor
        /// applies.
        /// </summary>
        double GetOperationHead(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages, double headFactor);
        /// <summary>
        /// Power depends on speed and on working stages relative to catalog stages, then
        /// powerFactor applies.
        /// </summary>
        double GetOperationPower(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages, double powerFactor);
        /// <summary>
        /// Derives efficiency from power, head and rate, so a power of zero gives no usable value.
        /// </summary>
        double GetOperationEfficiency(double power, double head, double rate);
    }
}
