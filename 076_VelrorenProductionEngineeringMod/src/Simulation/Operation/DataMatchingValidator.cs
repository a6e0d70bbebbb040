namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using JetBrains.Annotations;

	using Velroren.Production.Engineering.Model.Infrastructure;

	/// <summary>
	/// Validates a Data Matching operation for completeness.
	/// </summary>
	internal class DataMatchingValidator : OperationValidatorBase, IOperationStatusProvider<DataMatchingOperation>
	{
		/// <summary>
		/// Gets the OperationStatus for the operation.
		/// </summary>
		/// <param name="operation">The operation to validate.</param>
		/// <returns>Status result.</returns>
		public OperationStatus GetOperationStatus(DataMatchingOperation operation)
		{
			return base.GetOperationStatus(operation);
		}
	}
}
