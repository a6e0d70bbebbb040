// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    partial class BaseFluidsWriter
    {
        private const string CurrentWorkingDirectory = "CurrentWorkingDirectory";
        private const string EngineOperationTypeId = "EngineOperationTypeId";
    }


    partial class HistoryMatchingOperationWriter
    {
        private const string NewLineString = "NewLineString";
    }


    partial class OperationODTInputWriter
    {
        private const string CHANGE_RATING = "CHANGE_RATING";
        private const string HX_CODE = "HX_CODE";
        private const string ODT_CONFIG_TEMPLATE = "ODT_CONFIG_TEMPLATE";
        private const string ODT_OUT_TEMPERATURE_MEASUREMENT = "ODT_OUT_TEMPERATURE_MEASUREMENT";
        private const string ODT_PROFILE_TEMPLATE = "ODT_PROFILE_TEMPLATE";
        private const string ODT_PUMP_CURVE_HEADER_TEMPLATE = "ODT_PUMP_CURVE_HEADER_TEMPLATE";
        private const string ODT_PUMP_TEMPATE = "ODT_PUMP_TEMPATE";
        private const string ODT_TEMPERATURE_KEY = "ODT_TEMPERATURE_KEY";
        private const string ODT_TEMPERATURE_MEASUREMENT = "ODT_TEMPERATURE_MEASUREMENT";
        private const string ODT_THERMAL_TEMPLATE = "ODT_THERMAL_TEMPLATE";
        private const string ODT_USER_CURVE_POINTS_DATA_TEMPLATE = "ODT_USER_CURVE_POINTS_DATA_TEMPLATE";
        private const string ODT_USER_CURVE_POINTS_FOOTER = "ODT_USER_CURVE_POINTS_FOOTER";
        private const string ODT_USER_CURVE_POINTS_HEADER = "ODT_USER_CURVE_POINTS_HEADER";
        private const string ODT_USER_CURVE_POINTS_TEMPLATE = "ODT_USER_CURVE_POINTS_TEMPLATE";
        private const string PUMP_CODE = "PUMP_CODE";
        private const string PUMP_CURVE_TEMPLATE = "PUMP_CURVE_TEMPLATE";
        private const string STRING_PARAMETER_RIGHT_BRACE = "STRING_PARAMETER_RIGHT_BRACE";
        private const string STRING_XOR = "STRING_XOR";
        private const string USER_CODE = "USER_CODE";
    }

    partial class r4lycfs_boabnjrwnc
    {
        private const string NoErrorMessage = "NoErrorMessage";
        private const string PipesimNamespace = "PipesimNamespace";
        private global::Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.EngineUIDGenerator _engineUIDGenerator;
        private global::Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter.KeywordWriterGasLiftTemperatureCorrection jxx5eltqc9ff5gqaxr5zs8h4053kqaki6svz83i3s;
    }
}
