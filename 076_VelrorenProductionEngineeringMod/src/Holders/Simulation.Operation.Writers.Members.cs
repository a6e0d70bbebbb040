// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    partial class BaseFluidsWriter
    {
        // The log category of the fluid writer's messages (LogCategories.User).
        private const int EngineOperationTypeId = 0;
    }


    partial class r4lycfs_boabnjrwnc
    {
        private const string NoErrorMessage = "";
        private static readonly string NewLineString = global::System.Environment.NewLine;
        private const string PipesimNamespace = "PipesimNamespace";
    }
}
