namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
	#region Using Directives

	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

	#endregion Using Directives

	/// <summary>
	/// Interface class to hold SP-specific method for retrieving model/op data
	/// </summary>
	public interface ISysPerformanceDataProvider
	{
		#region Properties

		/// <summary>
		/// Gets the boundary conditions of reservoir perforations and top boundary node of tubing flow path
		/// </summary>
		IEnumerable<BoundaryPair> BoundaryConditions { get; }

		/// <summary>
		/// Gets the well head.
		/// </summary>
		WellHead WellHead { get; }

		/// <summary>
		/// Gets the operation.
		/// </summary>
		Velroren.Production.Engineering.Model.StandardDomain.Operation Operation { get; }

		/// <summary>
		/// 	Returns true if the operation is a Network Simulation.
		/// </summary>
		bool IsNetworkSimulation { get; }

		/// <summary>
		/// 	Returns the boundary condition associated with the given perforation.
		/// </summary>
		BoundaryPair GetBoundaryPairFromPerf(Perforation perf);

		/// <summary>
		/// Provides information about the hydraulic condduits associated with each of the branches that comprise the
		/// configuration.
		/// </summary>
		Dictionary<string, IList<INamedExtension>> BranchEquipmentMap { get; }

		/// <summary>
		/// Provides connectivity information for the network.
		/// </summary>
		Dictionary<string, System.Tuple<INamedExtension, INamedExtension>> BranchTopologyMap { get; }

		/// <summary>
		/// Provides results-specific information about each branch that comprises the configuration.
		/// </summary>
		Dictionary<string, NetworkBranchInfoForResults> BranchInfoForResultsMap { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Gets the nodes for a branch.
		/// </summary>
		/// <param name="ws">The branch.</param>
		IEnumerable<Equipment> BranchNodes(WellString ws);

		/// <summary>
		/// Gets a value indicating whether the equipment List has surface equipment.
		/// </summary>
		bool IsSurfaceEquipment(string nodeName);

		/// <summary>
		/// Provides a collection of non-well branches with any Stream branches collapsed into their connecting
		/// non-well branch.
		/// </summary>
		IEnumerable<Branch> ProcessedNoneWellBranches { get; }
		#endregion Methods

		#region FixNodeNameForNetworkSimulation

		/// <summary>
		/// Fixes the name of the node for network simulation.
		/// </summary>
		/// <param name="tubingNodeName">Name of the tubing node.</param>
		string FixNodeNameForNetworkSimulation(WellString ws, string tubingNodeName);

		#endregion FixNodeNameForNetworkSimulation
	}
}
