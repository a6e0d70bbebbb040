namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using Velroren.Production.Engineering.Model.Infrastructure;

	/// <summary>
	/// Validates a Data Comparison operation for completeness.
	/// </summary>
	internal class DataComparisonValidator : OperationValidatorBase, IOperationStatusProvider<DataComparisonOperation>
	{
		/// <summary>
		/// Gets the OperationStatus for the operation.
		/// </summary>
		/// <param name="operation">The operation to validate.</param>
		/// <returns>Status result.</returns>
		public OperationStatus GetOperationStatus(DataComparisonOperation operation)
		{
			return base.GetOperationStatus(operation);
		}
	}
}
