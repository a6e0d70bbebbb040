namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
	using System;
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
	using JetBrains.Annotations;

	/// <summary>
	/// Interface for system performance branch collection. Designed for testing purposes.
	/// </summary>
	interface ISysPerformanceBranchCollection : IList<Branch>
	{
		#region Methods

		/// <summary>
		/// Returns only the branches of type T, so callers can walk one branch kind without
		/// casting.
		/// </summary>
		IEnumerable<T> BranchesOfType<T>()
			where T : SysPerformanceBranchBase;

		/// <summary>
		/// Finds all the branches connected to the given branch name.
		/// </summary>
		/// <param name="junctionName">The string containing the name of the node of the SysPerformanceBranchCollection</param>
		/// <returns>All the branches connected to the given branch name</returns>
		[JetBrains.Annotations.NotNull]
		IEnumerable<ISysPerformanceBranch> GetConnectedBranches(string junctionName);

		/// <summary>
		/// Finds all the branches connected to the given branch.
		/// </summary>
		/// <param name="branch">The branch.</param>
		/// <returns>All the branches connected to the given branch</returns>
		[JetBrains.Annotations.NotNull]
		IEnumerable<ISysPerformanceBranch> GetConnectedBranches(ISysPerformanceBranch branch);

		/// <summary>
		/// Looks up the branch on the far side of a source branch's start or end node.
		/// isValidMethod filters the candidates; when it is null, every branch is a candidate. The
		/// result reports IsInvalid when no suitable connection is found.
		/// </summary>
		IConnectedBranchInfo GetConnectedBranchesInfo(SysPerformanceBranchBase sourceBranch, string startOrEndNodeName, Func<SysPerformanceBranchBase, bool> isValidMethod = null);

		/// <summary>
		/// Gets a value indicating whether the given node is surface equipment.
		/// </summary>
		bool IsSurfaceEquipment(string nodeName);

		/// <summary>
		/// Gets a value indicating whether the well is simulated inside a network.
		/// </summary>
		bool IsNetworkSimulation { get; }

		/// <summary>
		/// Gets the boundary lines of the branches.
		/// </summary>
		IEnumerable<BoundaryLine.BoundaryLine> BoundaryLines { get; }

		/// <summary>
		/// Splits the given perforation node into the perforation nodes it represents.
		/// </summary>
		IEnumerable<PerforationFlowPathNode> SplitPerfsNodes(PerforationFlowPathNode perfNode);

		/// <summary>
		/// Returns if this perfNode is the last perf in a short-long perf configuration.
		/// </summary>
		bool IsLastSplitInShortLongRange(PerforationFlowPathNode perfNode);

		/// <summary>
		/// Gets the boundary condition for the given perforation node.
		/// </summary>
		BoundaryPair GetPerforationBoundaryCondition(PerforationFlowPathNode perfNode);

		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets the boundary conditions.
		/// </summary>
		IEnumerable<BoundaryPair> BoundaryConditions { get; }

		/// <summary>
		/// Gets the flow status of the well.
		/// </summary>
		WellHead.FlowStatus FlowStatus { get; }

		/// <summary>
		/// Gets the flow paths of the configuration.
		/// </summary>
		List<FlowPath> FlowPaths { get; }

		/// <summary>
		/// Gets the well tubing information.
		/// </summary>
		IWellTubingInfo WellTubingInfo { get; }

		/// <summary>
		/// Gets the dual string gas lift valve information.
		/// </summary>
		IDualStringGlvInfo DualStringGlvInfo { get; }

		/// <summary>
		/// Gets a value indicating whether the well has secondary fluid flow.
		/// </summary>
		bool WellHasSecondaryFlow { get; }

		/// <summary>
		/// Gets a value indicating whether the well has main flow.
		/// </summary>
		bool WellHasMainFlow { get; }

		/// <summary>
		/// Gets a value indicating whether the well has casing flow.
		/// </summary>
		bool WellHasCasingFlow { get; }

		/// <summary>
		/// Returns a collection of FlowControlValves associated with the configuration.
		/// </summary>
		IEnumerable<FlowControlValve> FlowControlValves { get; }

		/// <summary>
		/// Returns a collection of GasLiftInjections associated with the configuration.
		/// </summary>
		IEnumerable<GasLiftInjection> GasLiftInjections { get; }

		/// <summary>
		/// Returns a collection containing all the nodes that represent FCVs.
		/// </summary>
		IEnumerable<SlidingSleevePathNode> FlowControlValveNodes { get; }

		/// <summary>
		/// Returns a collection of FlowPathNodes representing GLVs within the well configuration.
		/// </summary>
		IEnumerable<GasLiftInjectionValvePathNode> GasLiftInjectionNodes { get; }

		/// <summary>
		/// Provides a collection of perforation flow path nodes.
		/// </summary>
		IEnumerable<PerforationFlowPathNode> PerforationNodes { get; }

		/// <summary>
		/// Provides a collection of perforation flowpath nodes that are below the bottom of the longer tubing string.
		/// </summary>
		IEnumerable<PerforationFlowPathNode> PerforationNodesBelowBottomLongerTubing { get; }

		/// <summary>
		/// Provides a collection of perforation flowpath nodes that are within the configured longer tubing string range.
		/// </summary>
		IEnumerable<PerforationFlowPathNode> PerforationNodesAboveBottomLongerTubing { get; }

		/// <summary>
		/// Returns a collection containing all the packer objects found along the tubing string.
		/// </summary>
		IEnumerable<Packer> Packers { get; }

		/// <summary>
		/// Provides the well head instance that provides the source data for this collection.
		/// </summary>
		WellHead WellHead { get; }

		/// <summary>
		/// Gets the data provider.
		/// </summary>
		ISysPerformanceDataProvider DataProvider { get; }

		#endregion Properties
	}

	/// <summary>
	/// Information about a branch connected to a source branch.
	/// </summary>
	internal interface IConnectedBranchInfo
	{
		/// <summary>
		/// True when no valid connected branch was found; OtherBranch and OtherBranchDirection
		/// should not be used then.
		/// </summary>
		bool IsInvalid { get; }

		/// <summary>
		/// Gets the other branch.
		/// </summary>
		/// <value>The other branch.</value>
		SysPerformanceBranchBase OtherBranch { get; }

		/// <summary>
		/// Gets the other branch direction.
		/// </summary>
		BranchNode.OtherBranchDirectionTypes? OtherBranchDirection { get; }

		/// <summary>
		/// Gets the connected branches.
		/// </summary>
		IEnumerable<SysPerformanceBranchBase> ConnectedBranches { get; }
	}
}
