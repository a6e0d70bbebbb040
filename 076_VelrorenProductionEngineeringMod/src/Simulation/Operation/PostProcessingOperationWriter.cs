namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using System.Collections.Generic;

	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

	/// <summary>
	/// post processing operation writer base
	/// </summary>
	internal abstract class PostProcessingOperationWriter : OperationWriter
	{
		/// <summary>
		/// Backing field for <see cref="BoundaryCondition" />.
		/// </summary>
		private BoundaryPair boundaryCondition;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="PostProcessingOperationWriter" /> class.
		/// </summary>
		/// <param name="operation">operation to generate inputs.</param>
		/// <param name="mainCodeItems">main code items.</param>
		/// <param name="ignoreInactive">whether to ignore inactive Models.</param>
		public PostProcessingOperationWriter(StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
			: base(operation, mainCodeItems, ignoreInactive)
		{
		}

		/// <summary>
		/// Gets or sets the boundary condition of operation.
		/// </summary>
		public BoundaryPair BoundaryCondition { get { return this.boundaryCondition; } set { this.boundaryCondition = value; } }
	}
}
