/*
 * Models one gas lift injection valve as a single-node system performance branch. The branch
 * exposes two junction boundary lines named after the valve's parent object, a flow path
 * containing only the valve node, and that parent object as its result equipment. It is valid in
 * every case and keeps the flow direction it was built with.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal class GasLiftValveBranch : SystemPerformanceBranch
    {
        private readonly GasLiftInjectionValvePathNode gasLiftValveNode;

        public GasLiftInjectionValvePathNode GasLiftValveNode
        {
            get
            {
                return gasLiftValveNode;
            }
        }

        public GasLiftValveBranch(FlowPath flowPath, GasLiftInjectionValvePathNode glvNode, FlowDirectionType flowDirection, SystemPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            gasLiftValveNode = glvNode;
        }

        /// <summary>
        /// Yields two junction boundary lines built from the same parent object name and differing
        /// only in the boolean passed to FcvJunctionName, giving the valve a pair of named
        /// junctions in the branch's flow direction.
        /// </summary>
        public override IEnumerable<BoundaryLineBase> BoundaryLines()
        {
            yield return new JunctionBoundaryLine(SystemPerformanceNames.FcvJunctionName(Branches, GasLiftValveNode.ParentObject.Name, true), null, FlowDirection);
            yield return new JunctionBoundaryLine(SystemPerformanceNames.FcvJunctionName(Branches, GasLiftValveNode.ParentObject.Name, false), null, FlowDirection);
        }

        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // The clone is emptied so the returned path keeps the source path's object but holds
            // only this valve node.
            var fp = flowPath.Clone();
            fp.Clear();
            fp.Add(GasLiftValveNode);
            return fp;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // Results for this branch map to the valve's parent object alone.
                return new NamedItem[] { this.GasLiftValveNode.ParentObject };
            }
        }

        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            return true;
        }
    }
}
