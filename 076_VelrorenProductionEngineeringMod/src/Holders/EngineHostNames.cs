// Written for the build: the names under which OperationEngine starts and reaches the engine host
// (092, Velroren.Production.EngineHost). The host takes a base name (a GUID in format "N"), opens its
// service at net.pipe://localhost/pipe/<name>, sets the event Local\<name>-Ready once the pipe is
// open (OperationEngine waits on it after starting the process) and stops when Local\<name>-Close
// is set (OperationEngine sets its own handle on clean-up).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    internal static partial class Constants
    {
        internal const string SimulationEngineExeName = "Velroren.Production.EngineHost.exe";
        internal const string RelativeWCFAddress = "net.pipe://localhost/pipe/";
        internal const string EngineUniqueIdName = @"Local\";
        internal const string EngineGuidFormat = "N";
        internal const string OwnCloseEventHandleName = "-Close";
        internal const string EngineCloseEventHandleName = "-Ready";
    }
}
