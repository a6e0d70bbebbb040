// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    // Used in WellOptimizerOperationService.cs.
    internal static partial class ModelOptions
    {
        internal const string GasInjectionRateFix = "GasInjectionRateFix";
        internal const string GeothermalOption = "GeothermalOption";
    }

    // Used in WellOptimizerOperationService.cs.
    internal static partial class ModelUnits
    {
        internal const string ChokeBeandiameterDesc = "ChokeBeandiameterDesc";
        internal const string FlowratesExpressedAtStandardConditions = "FlowratesExpressedAtStandardConditions";
        internal const string PowerDesc = "PowerDesc";
        internal const string RateStandardDesc = "RateStandardDesc";
        internal const string SpeedDesc = "SpeedDesc";
    }

    // Used in OptimizerDiagnosticsFileHelper.cs.
    internal static partial class NuFeature
    {
        internal const string OptimizerDiagnosticsFile = "OptimizerDiagnosticsFile";
    }
}
