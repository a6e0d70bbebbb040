/*
 * Builds the node path for a branch of type SlidingSleeveToSlidingSleeve. Nodes come from
 * FilterBranchNodes with Perforation and Esp as the filter types, are sorted by MD for the flow
 * direction, and only sliding sleeves and nodes on flowPath's own string are kept.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    partial class d30qu048mqwp8yn2c88dc40flqm02rb1yk17h2hyab1b3pz2 : z022h3he2_1vjd9z5fwo_093kee1x91ur
    {
        #region constructor
        public d30qu048mqwp8yn2c88dc40flqm02rb1yk17h2hyab1b3pz2(FlowPath flowPath, FlowDirectionType flowDirection, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches) : base(flowPath, flowDirection, branches)
        {
            SystemBranchType = ihpi2juehv457x5z.SlidingSleeveToSlidingSleeve;
        }
        #endregion
        public override FlowPath GetFlowPath(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz sysPerformanceBranchCollection)
        {
            var path = flowPath.Clone();
            path.Clear();

            var nodes = FilterBranchNodes(flowPath, FlowPathNodeType.Perforation, FlowPathNodeType.Esp).ToList();

            // Production runs from FromMd toward ToMd, so FromMd 1800 and ToMd 1200 gives
            // descending MD; any other direction uses the reverse order.
            if (FlowDirection == FlowDirectionType.Production)
            {
                nodes = FromMd > ToMd ? nodes.OrderByDescending(n => n.MD).ToList() : nodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                nodes = FromMd > ToMd ? nodes.OrderBy(n => n.MD).ToList() : nodes.OrderByDescending(n => n.MD).ToList();
            }

            foreach (var node in nodes)
            {
                var isAcceptableNode = node.FlowPathNodeType == FlowPathNodeType.SlidingSleeve || node.ParentString == flowPath.ParentString;
                if (isAcceptableNode)
                {
                    // Unlike the JunctionPerfToSlidingSleeve branch, the listed node itself is
                    // moved onto flowPath's string, not a clone.
                    node.ParentString = flowPath.ParentString;
                    path.Add(node);
                }

            }
            return path;
        }
    }
}
