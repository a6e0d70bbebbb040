/*
 * Models an injection-only branch between two gas lift valves. Its nodes are just two GroundLevel
 * nodes built from the valves. The flow path is ordered by measured depth and limited to the first
 * valve's string. Result equipment is the tubing found on the casing string at each valve depth.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal class InjectionGasLiftValveToGasLiftValveBranch : SystemPerformanceBranch
    {
        private readonly GasLiftInjectionValvePathNode firstValveNode; 
        private readonly GasLiftInjectionValvePathNode secondValveNode; 
        private GasLiftInjectionValvePathNode FirstValveNode { get { return firstValveNode; } }
        private GasLiftInjectionValvePathNode SecondValveNode { get { return secondValveNode; } }

        public InjectionGasLiftValveToGasLiftValveBranch(FlowPath flowPath, GasLiftInjectionValvePathNode node1, GasLiftInjectionValvePathNode node2, SystemPerformanceBranchCollection branches)
            : base(flowPath, FlowDirectionType.Injection, branches)
        {
            SystemBranchType = SystemBranchKind.GasLiftValveToGasLiftValve;
            firstValveNode = node1;
            secondValveNode = node2;
        }

        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var fp = flowPath.Clone();
            fp.Clear();
            var t = nodes;
            // If FromMd > ToMd the nodes run shallow to deep, otherwise deep to shallow. For
            // example, From 1500 and To 900 give the order 900 then 1500.
            t = FromMd > ToMd ? t.OrderBy(n => n.MD).ToList() : t.OrderByDescending(n => n.MD).ToList();
            // Nodes on a string other than the first valve's parent string are left out of the
            // exported path.
            fp.AddRange(t.Where(n => n.ParentString == FirstValveNode.ParentString));
            return fp;
        }

        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            return true;
        }

        /// <summary>
        /// Each access builds a fresh list with new GroundLevel objects, so callers never share
        /// node instances.
        /// </summary>
        private IEnumerable<FlowPathNode> nodes
        {
            get 
            {
                return new List<FlowPathNode>() { new GroundLevel(FirstValveNode, Branches), new GroundLevel(SecondValveNode, Branches) };
            }
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                var result = new HashSet<INamedExtension>();
                // Tubing is always looked up on the casing string. Depths with no section are
                // skipped, and two valves in the same section produce one entry through the
                // HashSet.
                var ws = this.flowPath.WellStringTopBottomHelper.Casing;
                var t = nodes.ToList();
                t = t.ToList().OrderBy(n => n.MD).ToList();
                var tubingSections = t.Select((node) =>
                {
                    return ws.GetTubingAtDepth(node.MD, true, false);
                }).Where((ts) => ts != null);
                
                foreach (var item in tubingSections)
                {
                    result.Add(item);
                }
                return result;
            }
        }
    }
}
