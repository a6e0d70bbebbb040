// Written for the build: the constants the VFP tables operation writes with. A keyword or option
// holds its own name (the engine's keywords are hidden in this assembly); a quantity whose engine
// unit symbol is written holds the name of its measurement.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class VFPTablesConstants
    {
        internal static class EngineSymbols
        {
            internal const string BottomHolePressure = "Pressure";
        }

        internal static class EngineRateUnits
        {
            internal const string GasMassRate = "GasMassRate";
            internal const string LiquidMassRate = "LiquidMassRate";
        }

        internal static class EngineKeywords
        {
            internal const string WhElevation = "WhElevation";
        }

        internal static class ModelFields
        {
            internal const string Elevation = "Elevation";
            internal const string GasRate = "GasRate";
            internal const string GasWaterRatio = "GasWaterRatio";
            internal const string MassGasRate = "MassGasRate";
            internal const string WaterCut = "WaterCut";
        }

        internal static class TableOptions
        {
            internal const string V037 = "V037";
        }

        internal static class GOROption
        {
            internal const string SCMSTM = "SCMSTM";
            internal const string STMSCM = "STMSCM";
        }

        internal static class GORoption
        {
            internal const string SCMSTM = GOROption.SCMSTM;
        }
    }
}
