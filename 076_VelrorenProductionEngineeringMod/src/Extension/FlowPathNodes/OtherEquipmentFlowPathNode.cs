/*
 * Equipment without a more specific node class becomes an OtherEquipment node. CreateNew uses the
 * private constructor to make an empty instance of this type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public class OtherEquipmentFlowPathNode : FlowPathNode
    {
        #region Constructors
        private OtherEquipmentFlowPathNode() : base(FlowPathNodeType.OtherEquipment) { }
        
        public OtherEquipmentFlowPathNode(Equipment equip, WellString owner, FlowPathNode parent) : base(equip, owner, parent, FlowPathNodeType.OtherEquipment) { }
        #endregion

        #region Protected Methods
        protected override FlowPathNode CreateNew()
        {
            return new OtherEquipmentFlowPathNode();
        }
        #endregion
    }
}
