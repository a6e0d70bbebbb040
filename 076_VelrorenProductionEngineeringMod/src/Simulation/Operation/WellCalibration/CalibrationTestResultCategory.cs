namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// Written for the build: the engine's names of the result categories of a calibration test
    /// that the case results provider reads. Each holds its own name (the engine's names are
    /// hidden strings in this assembly).
    /// </summary>
    internal static class CalibrationTestResultCategory
    {
        internal const string INSITU_WATER_CUT = "INSITU_WATER_CUT";
        internal const string MASS_TRANSFER_COEFFICIENT = "MASS_TRANSFER_COEFFICIENT";
        internal const string RESERVOIR_FLOW = "RESERVOIR_FLOW";
        internal const string ENTHALPY_TOP_NODE = "ENTHALPY_TOP_NODE";
        internal const string LIQUID_FLOW = "LIQUID_FLOW";
        internal const string GAS_FLOW = "GAS_FLOW";
        internal const string ENTHALPY = "ENTHALPY";
        internal const string PRESSURE_MEASURED = "PRESSURE_MEASURED";
        internal const string TEMPERATURE_MEASURED = "TEMPERATURE_MEASURED";
        internal const string WELLHEAD_PRESSURE_MEASURED = "WELLHEAD_PRESSURE_MEASURED";
        internal const string WELLHEAD_TEMPERATURE_MEASURED = "WELLHEAD_TEMPERATURE_MEASURED";
    }
}
