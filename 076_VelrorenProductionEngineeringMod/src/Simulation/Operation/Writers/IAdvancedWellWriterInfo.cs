namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Provides better assess to info of Advanced well in writer
    /// </summary>
    public interface IAdvancedWellWriterInfo
    {
        /// <summary>
        /// Gets the name of the branch.
        /// </summary>
        /// <value>The name of the branch.</value>
        string BranchName { get; }
    }
}
