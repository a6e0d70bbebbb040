// Written for the build: the names of model options that the operation input writer reads
// (Model.GetDefaultOption, GetBoolOption); each holds its own name, as the option tables store
// options by name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal static class ModelOption
    {
        internal const string MULTIPHASE_PRESSURE_EFFICIENCY = "MULTIPHASE_PRESSURE_EFFICIENCY";
        internal const string GeothermalModel = "GeothermalModel";
    }

    internal static class MatchingDataFittingPackage
    {
        internal const string ModelOptionName_UserModelMultiphaseFitCorrelation = "ModelOptionName_UserModelMultiphaseFitCorrelation";
    }

    /// <summary>The main and sub codes under which an operation's inlet conditions keep their sensitivity keywords.</summary>
    internal static class ItemTypeGroup
    {
        internal const string SystemAnalysis = "SystemAnalysis";
        internal const string WellOptimizer = "WellOptimizer";
        internal const string Global = "Global";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    internal static class ModelOptionKeys
    {
        internal const string HeatTransferOptionsDefault = "HeatTransferOptionsDefault";
    }
}
