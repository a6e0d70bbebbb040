namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// The engine input of an operation: the keyword text the engine reads.
    /// </summary>
    internal interface IEngineInput
    {
        string InputLines { get; }
    }

    /// <summary>
    /// The engine input generated for an ESP design (ESPDesignInputGenerator), its operation
    /// section left as a placeholder for each sub-operation to fill.
    /// </summary>
    internal class EngineInput : IEngineInput
    {
        public EngineInput(string inputLines)
        {
            InputLines = inputLines;
        }

        public string InputLines { get; }

        public override string ToString()
        {
            return InputLines;
        }
    }
}
