/*
 * A gas-lift injection point becomes a node in the flow-path graph. The constructor marks it as a
 * flow split when it is active or inactivity is ignored. FindChildren then sets its upstream and
 * downstream flags by comparing its MD with its parent's, and always hands on to
 * ExploreNeighborsAndAddChildren. Clone carries OriginalDepth onto the copy.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public partial class GasLiftInjectionValvePathNode : FlowPathNode
    {
        #region Constructors
        /// <summary>
        /// The parameterless constructor gives CreateNew an empty node of this type to return.
        /// </summary>
        private GasLiftInjectionValvePathNode() : base(FlowPathNodeType.GasLiftValve) {}

        public GasLiftInjectionValvePathNode(GasLiftInjection gasLiftInjection, WellString owner, FlowPathNode parent, bool ignoreInactive) : base(gasLiftInjection, owner, parent, FlowPathNodeType.GasLiftValve) 
        {
            // With ignoreInactive true, even an inactive injection counts as a flow split;
            // otherwise FlowEffect keeps the base constructor's value.
            if(ignoreInactive || gasLiftInjection.IsActive)
            {
                FlowEffect = FlowEffectType.enFlowSplit;
            }
        }
        #endregion

        #region Public Methods
        internal override void FindChildren(System.Collections.Generic.List<FlowPathNode> targetNodes, System.Collections.Generic.List<FlowPathNode> toVisitNodes, System.Collections.Generic.Dictionary<FlowPathNode, bool> result, bool ignoreInactive, WellStringTopBottomHelper topBottomHelper)
        {
            // A node with no parent is the start of the traversal and counts as downstream.
            if (ParentNode == null) // Downstream
            {
                IsDownstreamNode = true;
            }
            else
            {
                if (FlowEffect == FlowEffectType.enFlowSplit)
                {
                    IsParentSiblingNode = true; // Apply sibling protection mode because downstream pressure must be the same for GLV nodes
                }

                // Parent deeper: Downstream
                if (ParentNode.MD < MD)
                {
                    // For example, with a parent at MD 1500 and this node at 1200, the parent is
                    // deeper, so this node is downstream.
                    IsDownstreamNode = true;
                }
                // Parent shallower: Upstream
                else if (ParentNode.MD > MD)
                {
                    IsUpstreamNode = true;
                }
                else if (DataHelper.AlmostEqual(ParentNode.MD, MD))
                {
                    // Equal depths make the node upstream. In a dual string, or at the well's
                    // wellhead depth, it is downstream as well, so both flags can be set.
                    IsUpstreamNode = true; // When tubing parent is above casing GLV

                    // Downstream in dual string completion or GLV at wellhead depth
                    if (topBottomHelper.IsDualString || DataHelper.AlmostEqual(MD, topBottomHelper.Well?.WellheadDepth))
                    {
                        IsDownstreamNode = true;
                    }
                }
            }

            // Neighbors are explored in every branch above, including the parentless case.
            ExploreNeighborsAndAddChildren(targetNodes, toVisitNodes, result, ignoreInactive, topBottomHelper);
        }

        public double OriginalDepth { get; set; }
        #endregion

        #region Private Methods
        protected override FlowPathNode CreateNew()
        {
            return new GasLiftInjectionValvePathNode();
        }

        internal override FlowPathNode Clone()
        {
            // The as cast returns null if base.Clone gives back another node type, and the next
            // line would then throw.
            GasLiftInjectionValvePathNode result = base.Clone() as GasLiftInjectionValvePathNode;
            result.OriginalDepth = OriginalDepth;
            return result;
        }
        #endregion
    }
}
