namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// The base of the engine instances. OperationEngine is the one engine kind of this assembly and
    /// holds all their members; the callers name it also as PipesimEngine, PipesimEngineBase,
    /// EngineInstanceBase, EngineInstance and ManagedEngineInstance (see Simulation/OtherNames.cs).
    /// </summary>
    internal abstract class OperationEngineBase
    {
    }
}
