namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
	using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

	/// <summary>
	/// Interface for a branch of the system performance branch collection.
	/// </summary>
	internal interface ISysPerformanceBranch
	{
		#region Properties

		/// <summary>
		/// Gets the name of the branch.
		/// </summary>
		string BranchName { get; }

		/// <summary>
		/// Gets the label of the start node.
		/// </summary>
		string FromLabel { get; }

		/// <summary>
		/// Gets the label of the end node.
		/// </summary>
		string ToLabel { get; }

		/// <summary>
		/// Gets the measured depth of the start node.
		/// </summary>
		double FromMd { get; }

		/// <summary>
		/// Gets the measured depth of the end node.
		/// </summary>
		double ToMd { get; }

		/// <summary>
		/// Gets or sets the flow direction of the branch.
		/// </summary>
		FlowDirectionType FlowDirection { get; set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Determines whether the branch is connected to the given junction.
		/// </summary>
		/// <param name="junctionName">Name of the junction.</param>
		bool IsConnectedTo(string junctionName);

		/// <summary>
		/// Gets the depth of the node opposite to the given junction.
		/// </summary>
		/// <param name="junctionName">Name of the junction.</param>
		double? OppositeNodeDepth(string junctionName);

		/// <summary>
		/// Gets the flow path of the branch.
		/// </summary>
		/// <param name="sysPerformanceBranchCollection">The branch collection.</param>
		FlowPath GetFlowPath(ISysPerformanceBranchCollection sysPerformanceBranchCollection);

		/// <summary>
		/// Determines whether the branch is valid within the given branch collection.
		/// </summary>
		/// <param name="sysPerformanceBranchCollection">The branch collection.</param>
		bool IsBranchValid(ISysPerformanceBranchCollection sysPerformanceBranchCollection);

		#endregion Methods
	}
}
