using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// Interface to provide access to branch equipment and branch topology for an operation. A <see cref="ISystemPerformanceCaseResult"/> must implement this
    /// because the <see cref="ICaseResultsProvider.ParseCaseResults"/> method must populate the map between branch and equipment/ topology which is used later.
    /// </summary>
    public interface IBranchEquipmentAndTopology
    {
        /// <summary>
        /// Sets the maps of branches to it's branch equipment and to topology.
        /// </summary>
        void SetBranchEquipmentMap(object operationId, Dictionary<string, IList<INamedExtension>> branchEquipmentMap,
                                   Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap,
                                   Dictionary<string, NetworkBranchInfoForResults> branchInfoMap);


        /// <summary>
        /// Gets the id of the operation that this case belongs to.
        /// </summary>
        object OperationId { get; }

        /// <summary>
        /// Branch to equipment map.
        /// </summary>
        Dictionary<string, IList<INamedExtension>> OperationBranchEquipmentMap { get; }

        /// <summary>
        /// Branch to topology map.
        /// </summary>
        Dictionary<string, Tuple<INamedExtension, INamedExtension>> OperationBranchTopologyMap { get; }

        /// <summary>
        /// Branch information used when building network results, keyed by branch name like the
        /// other maps.
        /// </summary>
        Dictionary<string, NetworkBranchInfoForResults> OperationBranchInfoMap { get; }
    }
}
