// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    // Used in WellCalibrationSaveModelDataToResults.cs.
    internal static partial class Convensions
    {
        internal const string Parameter = "Parameter";
    }

    // Used in WellCalibrationSaveModelDataToResults.cs.
    internal static partial class Dimensions
    {
        internal const string Angle = "Angle";
        internal const string Density = "Density";
        internal const string Dimensionless = "Dimensionless";
        internal const string Length = "Length";
        internal const string MassDensity = "MassDensity";
    }

    // Used in WellCalibrationSaveModelDataToResults.cs.
    internal static partial class ResultType
    {
        internal const string NonConvergenceResult = "NonConvergenceResult";
        internal const string NumberOfTestCases = "NumberOfTestCases";
        internal const string RootResult = "RootResult";
    }
}
