/*
 * A measurement point becomes a nodal-type node in the flow path. CreateNew uses the private
 * constructor to make a blank node of the same type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public class NodalFlowPathNode : FlowPathNode
    {
        #region Constructors
        private NodalFlowPathNode() : base(FlowPathNodeType.Nodal) {}

        public NodalFlowPathNode(MeasurementPoint nodal, WellString owner, FlowPathNode parent) : base(nodal, owner, parent, FlowPathNodeType.Nodal) {}
        #endregion

        #region Protected Methods
        protected override FlowPathNode CreateNew()
        {
            return new NodalFlowPathNode();
        }
        #endregion
    }
}
