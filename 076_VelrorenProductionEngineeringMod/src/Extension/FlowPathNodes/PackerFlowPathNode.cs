/*
 * Packer nodes stop flow, and every constructor sets FlowEffect to enFlowStop. A node can be built
 * from packer equipment or from a bare depth.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public class PackerFlowPathNode : FlowPathNode
    {
        #region Constructors
        private PackerFlowPathNode() : base(FlowPathNodeType.Packer)
        {
            FlowEffect = FlowEffectType.enFlowStop;
        }
        public PackerFlowPathNode(Equipment packer, WellString owner, FlowPathNode parent) : base(packer, owner, parent, FlowPathNodeType.Packer)
        {
            FlowEffect = FlowEffectType.enFlowStop;
        }

        /// <summary>
        /// This constructor passes null equipment and takes its depth from md instead.
        /// </summary>
        public PackerFlowPathNode(WellString owner, FlowPathNode parent, double md) : base(null, owner, parent, FlowPathNodeType.Packer)
        {
            MD = md;
            FlowEffect = FlowEffectType.enFlowStop;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The virtual node has no parent and is flagged with the Calculation virtual status, so it
        /// can mark a packer depth that no equipment supplies.
        /// </summary>
        public static PackerFlowPathNode VirtualNode(WellString owner, double md)
        {
            var virtualNode = new PackerFlowPathNode(owner, null, md);
            virtualNode.VirtualStatus = NodeVirtualStatus.Calculation;            
            return virtualNode;
        }

        /// <summary>
        /// The body is empty, so the traversal explores no neighbors and adds no children through a
        /// packer.
        /// </summary>
        internal override void FindChildren(System.Collections.Generic.List<FlowPathNode> targetNodes, System.Collections.Generic.List<FlowPathNode> toVisitNodes, System.Collections.Generic.Dictionary<FlowPathNode, bool> result, bool ignoreInactive, WellStringTopBottomHelper topBottomHelper)
        {            
        }
        #endregion

        #region Private Methods
        protected override FlowPathNode CreateNew()
        {
            return new PackerFlowPathNode();
        }
        #endregion
    }
}
