// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    // Used in OperationEngine.cs.
    internal static partial class Constants
    {
        internal const string BranchCategory = "BranchCategory";
        internal const string EngineCritical = "EngineCritical";
        internal const string EngineOutputErrorMarker = "EngineOutputErrorMarker";
        internal const string Engine_BRANCHES = "Engine_BRANCHES";
        internal const string Engine_COMMANDARGS = "Engine_COMMANDARGS";
        internal const string Engine_DUPSTRING = "Engine_DUPSTRING";
        internal const string Engine_ESPPROPERTIESLINE = "Engine_ESPPROPERTIESLINE";
        internal const string Engine_ESPSPEED = "Engine_ESPSPEED";
        internal const string Engine_OPERLINES = "Engine_OPERLINES";
        internal const string Engine_SEPARATOREFF = "Engine_SEPARATOREFF";
        internal const string MessageFormat1 = "MessageFormat1";
        internal const string MessageFormat2 = "MessageFormat2";
        internal const string SimulationEngineMainProcessName = "SimulationEngineMainProcessName";
        internal const string SimulationEngineMpiDefaultArgs = "SimulationEngineMpiDefaultArgs";
        internal const string SimulationEngineQueueProcessName = "SimulationEngineQueueProcessName";
        internal const string StartCleanup = "StartCleanup";
        internal const string WorkerProcessArgument = "WorkerProcessArgument";
        internal const string Wrap = "Wrap";
    }

    // Used in EngineHelper.cs.
    internal static partial class Measurements
    {
        internal const string BackPressureConstantName = "BackPressureConstantName";
    }
}
