// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    // Used in WellCalibrationKeywordProvider.cs.
    internal static partial class CaseKeywords
    {
        internal const string NL = "NL";
    }

    // Used in WellCalibrationKeywordProvider.cs.
    internal static partial class EngineMeasurement
    {
        internal const string Normalized = "Normalized";
        internal const string Pressure = "Pressure";
        internal const string Temperature = "Temperature";
    }

    // Used in WellCalibrationKeywordWriter.cs.
    internal static partial class KeywordFormat
    {
        internal const string NewLine = "NewLine";
    }

    // Used in WellCalibrationKeywordProvider.cs.
    internal static partial class LayoutKeywords
    {
        internal const string LayoutValue = "LayoutValue";
        internal const string Pressure = "Pressure";
        internal const string Temperature = "Temperature";
    }

    // Used in WellCalibrationScalarResults.cs.
    internal static partial class PEConstants
    {
        internal static partial class SensitivityType
        {
            internal const string OilRate = "OilRate";
        }
    }

    // Used in WellCalibrationResultsBuilder.cs.
    internal static partial class Resources
    {
        internal const string NoArgumentString = "NoArgumentString";
    }

    // Used in WellCalibrationResultManager.cs, WellCalibrationResultManagerSync.cs.
    internal static partial class ResultType
    {
        internal const string METHODINFO = "METHODINFO";
        internal const string WELLCAL = "WELLCAL";
    }
}
