// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    partial class GLDipOperationService
    {
        private const string operationName = "operationName";
    }

    partial class WellCurvesOperationService
    {
        private const string OperationService_Validation_NoError = "OperationService_Validation_NoError";
        private const string OperationService_Validation_NoProducer = "OperationService_Validation_NoProducer";
        private const string SENSITIVITY_START_KEYWORD = "SENSITIVITY_START_KEYWORD";
        private const string SPACE = "SPACE";
    }
}
