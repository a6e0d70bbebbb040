/*
 * Builds the flow path for the branch running from the tubing top to the ESP. It keeps the nodes
 * on this branch's well string, drops node types the base class marks as not acceptable, and
 * replaces any ESP node with a flagged clone plus an extra tubing node. It then orders the nodes
 * by MD according to flow direction. The result-map overrides exclude perforations and sliding
 * sleeves. When an ESP with a gas separator shares a depth with another item, that item is moved
 * to depth minus one.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    using TubingFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

    /// <summary>
    /// Tubing level branch from TubingTopDepth to Esp DownTopDepth for ULSM-PUMP operation
    /// </summary>
    internal class UlsmWellTubingTopToEspBranch : WellBranchNodePoints
    {
        public UlsmWellTubingTopToEspBranch(
            FlowPath flowPath,
            FlowDirectionType flowDirection,
            BoundaryPair bc,
            string streamInletOutletName,
            WellString ws,
            TubingFlowPathNode otherNode,
            SystemPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, bc, streamInletOutletName, ws, otherNode, branches)
        {
            // Sets the branch type and ESP flag once, at construction, so that later branch
            // handling sees this branch as ESP-connected.
            this.SystemBranchType = SystemPerformanceBranchType.TubingTopToEsp;
            this.HasEspConnection = true;
        }

        /// <summary>
        /// Get Flow path
        /// </summary>
        /// <param name="sysPerformanceBranchCollection">Branch Collection</param>
        /// <returns>Flow path</returns>
        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Cloning and then clearing keeps the path's settings but none of its nodes, so the
            // empty-input case returns a valid empty path.
            FlowPath newFlowPath = this.flowPath.Clone();
            newFlowPath.Clear();

            List<FlowPathNode> acceptableNodes = this.flowPath.Where(s => this.WellString.Equals(s.ParentString)).ToList();
            List<FlowPathNode> filteredNodes = this.FilterBranchNodes(acceptableNodes, this.NotAcceptableNodeTypes).ToList();
             if (!filteredNodes.Any())
            {
                return newFlowPath;
            }

            // only the esp need to reposition, and need to add one tubing node to fix the calculation during the branch merge
            EspFlowPathNode espNode = filteredNodes.OfType<EspFlowPathNode>().FirstOrDefault();
            if (espNode != null)
            {
                // The original ESP node is swapped for a clone, so the offset flag is set on the
                // copy and not on the node held by the source path.
                filteredNodes.Remove(espNode);
                EspFlowPathNode clonedEspNode = espNode.Clone() as EspFlowPathNode;
                if (clonedEspNode == null)
                {
                    throw new System.ArgumentException("The parameter should be the EspFlowPathNode type.");
                }

                clonedEspNode.NeedOffsetPositionDueToSeparator = true;
                filteredNodes.Add(clonedEspNode);
				//Build a tubing node for ULSM ESP/separator operations
                var extraTubingNode = new TubingFlowPathNode(null, clonedEspNode.GetExtraTubingNodeMdWhenAtTubingDepth(), Language.FrictionCalculation, this.WellString, this.Branches);
                filteredNodes.Add(extraTubingNode);
            }

            // Nodes must run from FromMd toward ToMd in the flow direction. For example, with
            // Production, FromMd 2000 and ToMd 500, nodes are sorted by descending MD. For the
            // other direction with the same depths, they are sorted ascending.
            if (this.FlowDirection == FlowDirectionType.Production)
            {
                filteredNodes = this.FromMd > this.ToMd
                    ? filteredNodes.OrderByDescending(n => n.MD).ToList()
                    : filteredNodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                filteredNodes = this.FromMd > this.ToMd
                    ? filteredNodes.OrderBy(n => n.MD).ToList()
                    : filteredNodes.OrderByDescending(n => n.MD).ToList();
            }

            newFlowPath.AddRange(filteredNodes);
            return newFlowPath;
        }

        /// <summary>
        /// Whether an equipment can be added to Equipment map for result process
        /// </summary>
        /// <param name="item">Named item</param>
        /// <returns>true/false</returns>
        protected override bool CanAddEquipmentToEquipmentMapForResults(INamedItem item)
        {
            // Perforations and sliding sleeves are kept out of this branch's result map.
            if (item is Perforation || item is SlidingSleeve)
            {
                return false;
            }

            return true;
        }

        protected override void AddEquipmentAtSameDepth(Dictionary<double, NamedItem> downholeItems, double depth, Equipment equ)
        {
            // Only an ESP with a gas separator is handled; any other equipment leaves the
            // dictionary unchanged.
            if (!(equ is ESP esp) || !esp.HasGasSeparator) return;
            // Depth must already be a key, or the indexer throws. For example, an item at 1500
            // moves to 1499 unless 1499 is already taken, in which case TryAdd drops it. The ESP
            // is then stored under its own location depth.
            var tail = downholeItems[depth];

            downholeItems.Remove(depth);
            downholeItems.TryAdd(depth - 1, tail);

            downholeItems[equ.Location.Depth] = equ;
        }
    }
}
