namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Converts an operation into engine keywords.
    /// </summary>
    internal interface IOperationKeywordWriter<in TOperation> where TOperation : Velroren.Production.Engineering.Model.StandardDomain.Operation
    {
        /// <summary>
        /// Returns the engine keyword text for the whole operation.
        /// </summary>
        string ToKeywords(TOperation operation);
    }

    /// <summary>
    /// Gets the status of an operation.
    /// </summary>
    internal interface IOperationStatusProvider<in TOperation> where TOperation : Velroren.Production.Engineering.Model.StandardDomain.Operation
    {
        /// <summary>
        /// Reports the operation's status for an operation of the given type.
        /// </summary>
        OperationStatus GetOperationStatus(TOperation operation);
    }
}
