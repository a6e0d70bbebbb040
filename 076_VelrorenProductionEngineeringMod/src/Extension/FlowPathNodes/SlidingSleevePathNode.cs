/*
 * Represents a sliding sleeve or flow control valve as a flow path node, and can also create
 * virtual nodes with no equipment, for calculation or drawing, at a chosen depth. A real node
 * becomes a flow split only when the device is open or active or when ignoreInactive is set;
 * otherwise FlowEffect is not assigned here. FindChildren sorts the node into previous or next
 * legs by comparing its depth with its parent's before exploring neighbours. Esp virtual nodes
 * answer range queries with OriginalDepth instead of MD.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public partial class SlidingSleevePathNode : FlowPathNode
    {
        public enum SlidingSleeveVirtualNodeTypes
        {
            None,
            TubingBottom,
            TailTop,
            TailBottom,
            Esp
        }

        private SlidingSleevePathNode()
          : base(FlowPathNodeType.SlidingSleeve)
        {
        }

        /// <summary>
        /// With ignoreInactive set, a closed sleeve still splits flow.
        /// </summary>
        public SlidingSleevePathNode(SlidingSleeve sleeve, WellString owner, FlowPathNode parent, bool ignoreInactive)
          : base(sleeve, owner, parent, FlowPathNodeType.SlidingSleeve)
        {
            if (ignoreInactive || sleeve.IsOpen)
            {
                FlowEffect = FlowEffectType.enFlowSplit;
            }
        }

        /// <summary>
        /// Uses node type Fcv, which tells valves apart from sleeves although both share this
        /// class.
        /// </summary>
        public SlidingSleevePathNode(FlowControlValve flowControlValve, WellString owner, FlowPathNode parent, bool ignoreInactive)
            : base(flowControlValve, owner, parent,FlowPathNodeType.Fcv)
        {
            if (ignoreInactive || flowControlValve.IsActive)
            {
                FlowEffect = FlowEffectType.enFlowSplit;
            }
        }

        
        /// <summary>
        /// Virtual nodes are always flow splits with no parent object; only VirtualStatus differs
        /// between this factory and VirtualDrawingNode.
        /// </summary>
        public static SlidingSleevePathNode VirtualCalculationNode(WellString owner, double md, SlidingSleeveVirtualNodeTypes type, double originalDepth)
        {
         var node = new SlidingSleevePathNode()
            {
                FlowEffect = FlowEffectType.enFlowSplit,
                MD = md,
                ParentString = owner,
                VirtualStatus = NodeVirtualStatus.Calculation,
                VirtualNodeType = type,
                OriginalDepth = originalDepth
            };
            return node;
        }

        public static SlidingSleevePathNode VirtualDrawingNode(WellString owner, double md, SlidingSleeveVirtualNodeTypes type,double originalDepth)
        {
            var newNode = new SlidingSleevePathNode()
            {
                FlowEffect = FlowEffectType.enFlowSplit,
                MD = md,
                ParentString = owner,
                VirtualStatus = NodeVirtualStatus.Drawing,
                VirtualNodeType = type,
                OriginalDepth = originalDepth
            };
            return newNode;
        }

        public SlidingSleeveVirtualNodeTypes VirtualNodeType { get; set; }

        /// <summary>
        /// A node with no parent is treated as the start and goes only to next legs. Otherwise a
        /// split node also sets UpdateNeighborsAsSplitForSource, and the parent's depth picks the
        /// legs, with both legs when neither depth is strictly smaller.
        /// </summary>
        internal override void FindChildren(List<FlowPathNode> previousLegs, List<FlowPathNode> nextLegs, Dictionary<FlowPathNode, bool> visited,
          bool useWellStringFlowBoundaries, WellStringTopBottomHelper wellStructureHelper)
        {
            if (ParentNode == null)
            {
                AddToNextLegs = true;
            }
            else
            {
                if(FlowEffect == FlowEffectType.enFlowSplit)
                    UpdateNeighborsAsSplitForSource = true;

                if (ParentNode.MD < MD)
                {
                    AddToNextLegs = true;
                }
                else if (ParentNode.MD > MD)
                {
                    AddToPreviousLegs = true;
                }
                else if (ParentNode.MD.AlmostEqual(MD))
                {
                    AddToPreviousLegs = true;
                    AddToNextLegs = true;
                }
            }
            ExploreNeighborsAndAddChildren(previousLegs, nextLegs, visited, useWellStringFlowBoundaries, wellStructureHelper);
        }

        public double OriginalDepth { get; set; }
        /// <summary>
        /// An Esp virtual node is located by OriginalDepth, so a range containing the device depth
        /// matches it whatever MD holds.
        /// </summary>
        public override bool IsWithinRange(DoubleRange range)
        {
            if (VirtualNodeType == SlidingSleeveVirtualNodeTypes.Esp)
                return range.IsWithin(OriginalDepth);
            return base.IsWithinRange(range);
        }
        
        protected override FlowPathNode CreateNew()
        {
            return new SlidingSleevePathNode();
        }

        /// <summary>
        /// Copies the two properties the base clone does not handle.
        /// </summary>
        internal override FlowPathNode Clone()
        {
            var nodeClone = base.Clone() as SlidingSleevePathNode;
            nodeClone.VirtualNodeType = VirtualNodeType;
            nodeClone.OriginalDepth = OriginalDepth;
            return nodeClone;
        }
    }
}
