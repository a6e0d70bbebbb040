// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    partial class CalibrationNormalizedTestDataKeywordWriter
    {
        internal const string Suffix = "Suffix";
    }
}
