/*
 * Models a performance branch between a tubing bottom node and an ESP node, and picks the well
 * string that its results are reported against. The constructor sets the section type and that
 * master string from the flow path, the ESP's own string and the concentric-string helper.
 * EquipmentMapForResults calls FilterBranchNodes, which yields two synthetic end nodes built on
 * the master string and then the interior path nodes. The result is ordered by depth for the flow
 * direction and converted to named extensions. UpdateFlowDirection and IsBranchValid then orient
 * the branch and reject string combinations that do not apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    class MasterNodeTovirtualShortStringESPBranch : SystemPerformanceBranchBase
    {        
        private readonly EquipmentConnectionNode _tubingBottomNode;
        private readonly EquipmentConnectionNode _espNode;
        /// <summary>
        /// Null when the ESP node's parent object is not an ESP, which makes IsBranchValid return
        /// false.
        /// </summary>
        private readonly ESP espItem;
        /// <summary>
        /// The string that the synthetic end nodes in FilterFist are attached to; exposed as
        /// MasterStringObject.
        /// </summary>
        private readonly WellString fromStringObject;

        private EquipmentConnectionNode TubingBottomNode => _tubingBottomNode;

        internal EquipmentConnectionNode EspNode => _espNode;

        private ESP ESPItem => espItem;

        public MasterNodeTovirtualShortStringESPBranch([NotNull] FlowPath flowPath, FlowDirectionType flowDirection, [NotNull] EquipmentConnectionNode espNode, [NotNull] EquipmentConnectionNode tubingBottomNode, [NotNull] IPerformanceBranches branches)
           : base(flowPath, flowDirection, branches)
        {            
            SystemBranchType = SystemPerformanceBranchType.TubingBottomToEsp;
            this.TubingSectionsType = TubingSectionsType.Tubing;
            // TubingSectionsType starts as Tubing and is replaced by the last node's string type
            // only when that type differs, for example when the path ends on a casing string.
            if ((flowPath.LastNode != null) && (flowPath.LastNode.ParentString.TubingSectionsType != TubingSectionsType.Tubing))
            {
                TubingSectionsType = flowPath.LastNode.ParentString.TubingSectionsType;
            }
            espItem = espNode.OriginalNode.ParentObject as ESP;
            // In a concentric layout the ESP's own string type takes precedence over the flow
            // path's last node.
            if (WellStringTopBottomHelper.IsConcentricString && ESPItem != null)
            {
                TubingSectionsType = ESPItem.WellString.TubingSectionsType;
            }
            _tubingBottomNode = tubingBottomNode;
            _espNode = espNode;
            fromStringObject = flowPath.Last().ParentString;
            if (ESPItem != null)
            {
                fromStringObject = ESPItem.WellString;
            }
            // The master string chosen above is kept unless the layout is concentric with the
            // inner string shorter than the outer one.
            if (!WellStringTopBottomHelper.IsConcentricString || !WellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                return;
            }
            // An ESP whose MD lies between the long and short string ends is reported against the
            // outer tubing.
            if (WellStringTopBottomHelper.IsWithinLongAndShort(EspNode.MD))
            {
                fromStringObject = WellStringTopBottomHelper.OuterTubing;
            }
                        
        }
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A HashSet drops a named extension that is returned for more than one node.
                HashSet<INamedExtension> mapForResults = new HashSet<INamedExtension>();

                IEnumerable<FlowPathNodeType> filter =
                    new[]
                    {
                        FlowPathNodeType.Perforation,
                        FlowPathNodeType.SlidingSleeve,
                        FlowPathNodeType.Fcv
                    };


                IEnumerable<FlowPathNode> branchNodes =
                  FilterBranchNodes(flowPath, filter).ToList();

                // Production orders nodes deepest first and any other direction shallowest first,
                // so the results follow the flow.
                branchNodes = FlowDirection == FlowDirectionType.Production
                    ? branchNodes.OrderByDescending(n => n.MD).ToList()
                    : branchNodes.OrderBy(n => n.MD).ToList().ToList();

                foreach (var namedItem in branchNodes.Select(FlowPathNodeToNamedExtension).Where(namedItem => namedItem != null))
                {
                    mapForResults.Add(namedItem);
                }

                return mapForResults;
            }
        }

        /// <summary>
        /// When the ESP and the tubing bottom share an MD, the branch has no length of its own, so
        /// its orientation is set later by UpdateFlowDirection.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches => DataHelper.AlmostEqual(EspNode.MD, TubingBottomNode.MD);

        private IEnumerable<FlowPathNode> FindMinandMaxEspDepth(IList<FlowPathNode> firstNode)
        {
            // For example, with FromMd 1500 and ToMd 1200, the lookup uses 1200 for the first node
            // and 1500 for the second, whatever the direction.
            double bottomDepth = Math.Min(this.FromMd, this.ToMd);
            double topDepth = Math.Max(this.FromMd, this.ToMd);
            // A node on a string with this branch's TubingSectionsType is preferred, and either
            // result may be null if no node matches the depth.
            FlowPathNode minNode = firstNode.FirstOrDefault(n => DataHelper.AlmostEqual(n.MD, bottomDepth) && n.ParentString.TubingSectionsType == this.TubingSectionsType) ??
                                firstNode.FirstOrDefault(n => DataHelper.AlmostEqual(n.MD, bottomDepth)); // if no specifc string with the same this.TubingSectionsType was found then we get a node with the depth ignoring TubingSectionsType
            FlowPathNode maxNode = firstNode.FirstOrDefault(n => DataHelper.AlmostEqual(n.MD, topDepth) && n.ParentString.TubingSectionsType == this.TubingSectionsType) ??
                                firstNode.FirstOrDefault(n => DataHelper.AlmostEqual(n.MD, topDepth)); // if no specifc string with the same this.TubingSectionsType was found then we get a node with the depth ignoring TubingSectionsType
            return new[]
               {
                   minNode,
                   maxNode
               };
        }

        private WellString MasterStringObject => fromStringObject;

        private IEnumerable<FlowPathNode> FilterFist(IList<FlowPathNode> nodes)
        {
            var firstNode = FindMinandMaxEspDepth(nodes);

            // The first node is the one at the smaller MD and the last node is the one at the
            // larger MD.
            FlowPathNode spefTubingNode = firstNode.First();
            var lastNode = firstNode.Last();
            // A node without a parent object gives its synthetic copy an empty name.
            string shortobjectName = spefTubingNode.ParentObject != null ? spefTubingNode.ParentObject.Name : "";
            string longlobjectName = lastNode.ParentObject != null ? lastNode.ParentObject.Name : "";

            // Change the parent string to the virtual short string node, 
            // this is done to generate a second tubing or casing virtual end node so that the results can be mapped to the catesian product of master and virtual short string 
            yield return new EquipmentConnectionNode(null, spefTubingNode.MD, shortobjectName, MasterStringObject, Branches);
            yield return new EquipmentConnectionNode(null, lastNode.MD, longlobjectName, MasterStringObject, Branches);
        }

        protected override IEnumerable<FlowPathNode> FilterBranchNodes(IList<FlowPathNode> nodes, IEnumerable<FlowPathNodeType> filter)
        {
            // Interior nodes must lie strictly between FromMd and ToMd, because the two end nodes
            // are yielded separately before the loop.
            DoubleRange range = new DoubleRange(FromMd, ToMd);

            IEnumerable<FlowPathNode> firstNodes = FilterFist(nodes);
            var firstNode = firstNodes.First();    
            var lastNode = firstNodes.Last();

            yield return firstNode;
            yield return lastNode;
            for (int i = 0; i < nodes.Count; i++)
            {
                FlowPathNode node = nodes[i];
                FlowPathNode nextNode = (i == nodes.Count - 1) ? null : nodes[i + 1];
                // Node types listed in the filter, and nodes without a parent string, are left out
                // of the branch.
                if (!filter.Contains(node.FlowPathNodeType) && node.ParentString != null)
                {                    
                    bool isVirtualNode = node.FlowPathNodeType is FlowPathNodeType.SlidingSleeve;
                    if (!node.IsVirtualNode || isVirtualNode)
                    {
                        if (range.IsWithinExcludingStartEnd(node.MD))
                        {
                            yield return node;
                            // After a node is yielded, the following entry is skipped if there is
                            // no next node, the next node has no string, or it belongs to a
                            // different string.
                            if (nextNode == null || nextNode.ParentString == null || node.ParentString != nextNode.ParentString)
                            {
                                i++;
                            }
                        }
                    }
                    
                }
            }
        }

        public override void UpdateFlowDirection(IPerformanceBranches branches)
        {
            // Only a zero-length branch is re-oriented, and other branches keep the From and To
            // set elsewhere.
            if (!FlowDirectionDependsOnOtherBranches)
            {
                return;
            }

            // Production runs from the tubing bottom up to the ESP, and any other direction runs
            // from the ESP to the tubing bottom.
            if (FlowDirection == FlowDirectionType.Production)
            {                
                SetFromNode(TubingBottomNode.Name, TubingBottomNode.MD);
                SetToNode(EspNode.Name, EspNode.MD);
            }
            else
            {
                SetFromNode(EspNode.Name, EspNode.MD);
                SetToNode(TubingBottomNode.Name, TubingBottomNode.MD);
            }
        }

        public override bool IsBranchValid(IPerformanceBranches sysPerformanceBranchCollection)
        {
            if (ESPItem == null || ESPItem.WellString == null)
            {
                return false;
            }
            //When ESP Short and Long String exist We expect that for each ESP equipment 
            //1 Tubing branch will be available
            //1 Casing/ Annulus branch will be available

            if (WellStringTopBottomHelper.IsConcentricString && WellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                // With a short inner string, an inner-string ESP paired with the outer tubing's
                // bottom node is not a valid branch.
                if (ESPItem.WellString.IsInnerString && TubingBottomNode.IsOuterTubingBottomNode)
                {
                    return false;
                }

                // An outer-string ESP is rejected when the tubing bottom lies at a smaller MD than
                // the ESP location. For example, a bottom at 1200 with the ESP at 1300 is
                // rejected.
                if (ESPItem.WellString.IsOuterString && DataHelper.AlmostLessThan(TubingBottomNode.MD, ESPItem.Location.Depth))
                {
                    return false;
                }
            }

            // All remaining cases are judged by the base class.
            return base.IsBranchValid(sysPerformanceBranchCollection);
        }

    }
}
