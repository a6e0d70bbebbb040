/*
 * Builds FCV branches between gas lift injection valve nodes that sit next to each other in depth
 * but belong to different tubing strings. The GLV node lists and the dual-system check come from a
 * SystemPerformanceResources built over the same flow path collection that the new branches are
 * added to. CreateBranches merges both tubings' nodes, sorts them by MD and walks each adjacent
 * pair, linking only pairs whose parent injections differ in tubing type.
 */
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    /// <summary>
    /// Allocates FCV branches to handle the quantity of GLIV (gas lift injection valve) nodes in flow paths
    /// </summary>
    internal class GlivFcvBranchCreator
    {
        private readonly FlowPathsVoCollection _flowPathsVoCollection;
        private readonly SystemPerformanceResources _systemPerformanceResources;

        private SystemPerformanceResources Resources
        {
            get { return _systemPerformanceResources; }
        }

        private IEnumerable<GasLiftInjectionValvePathNode> FirstTubingGlvNodes
        {
            get { return Resources.FirstTubingGlvFlowPathNodes; }
        }

        private IEnumerable<GasLiftInjectionValvePathNode> SecondTubingGlvNodes
        {
            get { return Resources.SecondTubingGlvFlowPathNodes; }
        }

        public GlivFcvBranchCreator( FlowPathsVoCollection collection )
        {
            // Resources is derived from the same collection that receives the branches, so the
            // node lists describe those flow paths.
            _systemPerformanceResources = new SystemPerformanceResources( collection );
            _flowPathsVoCollection = collection;
        }

        /// <summary>
        /// Create any FCV branch that is necessary for handling distinct gas lift nodes
        /// </summary>
        public void CreateBranches()
        {
            if ( !Resources.IsValidDualGlvSystem )
            {
                return;
            }

            // Sorting by MD interleaves the two tubings; for example, first-tubing nodes at 1000
            // and 2000 with a second-tubing node at 1500 give the order 1000, 1500, 2000, which
            // yields two branches.
            var orderedNodes = FirstTubingGlvNodes.Concat( SecondTubingGlvNodes ).OrderBy( ( n ) => n.MD ).ToList();

            // With zero or one node, lastIndex is -1 or 0, so the loop body never runs and no
            // branch is created.
            var lastIndex = orderedNodes.Count - 1; // The highest index limit of our node list
            for ( var i = 0; i < lastIndex; ++i )
            {
                var nextIndex = i + 1; // We need the next node to be able to get the remaining info that we need for the FCV branch
                if ( nextIndex > lastIndex )
                {
                    break;
                }

                var fromNode = orderedNodes[i];
                var toNode = orderedNodes[nextIndex];

                var fromInjection = fromNode.ParentObject as GasLiftInjection;
                var toInjection = toNode.ParentObject as GasLiftInjection;

                if ( fromInjection == null || toInjection == null )
                {
                    continue;
                }

                // Adjacent nodes on the same tubing type get no branch, so a second-tubing node at
                // 2500 after 1000 and 2000 would give only the 2000-to-2500 branch.
                if ( fromInjection.WellString.TubingSectionsType == toInjection.WellString.TubingSectionsType )
                {
                    continue;
                }

                // Because the list is ordered by MD, fromNode is never deeper than toNode, and
                // every branch is attached to the first flow path.
                var fcvBranch = new InjectionGasLiftValveToGasLiftValveBranch( _flowPathsVoCollection.FlowPaths[0], fromNode, toNode, _flowPathsVoCollection );
                var fromJunctionName = JunctionNames.FcvJunctionName( _flowPathsVoCollection, fromNode.ParentObject.Name, true );
                var toJunctionName = JunctionNames.FcvJunctionName( _flowPathsVoCollection, toNode.ParentObject.Name, true );
                fcvBranch.SetFromNode( fromJunctionName, fromNode.MD );
                fcvBranch.SetToNode( toJunctionName, toNode.MD );
                _flowPathsVoCollection.Add( fcvBranch );
            }
        }
    }
}
