namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    using System.Diagnostics.CodeAnalysis;

    using Common;
    using Common.Services;

    using Northwoods.Go;

    using Common.Primitives;

    [ExcludeFromCodeCoverage] // Refactored code, tested by automated tests in place.
    public class JunctionNode : NodeBase
    {
        public JunctionNode(
            GoDocument doc,
            Canvas view,
            IPresentation presentation,
            INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, 0, 1)
        {
            // The single port is created by CreatePort below; its spots are moved to the middle so
            // links meet at the centre of the junction.
            var outPort = (NodePortBase)GetRightPort(0);
            // Change the default spot styles for connecting ports. 
            // This is going to make the arrowheads original.
            // Alternatively we could create new ports, instead of the default ones.
            outPort.FromSpot = Northwoods.Go.GoObject.Middle;
            outPort.ToSpot = Northwoods.Go.GoObject.Middle;
            // A junction port has no specific model port, so it is marked unconnected.
            outPort.ModelItemPort = ModelItemPort.UnconnectedPort;

            IsJunction = true;
            CanFlipIcon = false;
            PortsAtCenter = true;
        }

        protected override GoGeneralNodePort CreatePort(bool input)
        {
            NodePortBase outPort = new NodePortBase(this);
            outPort.ModelItemPort = ModelItemPort.UnconnectedPort;
            outPort.IsValidFrom = true;
            outPort.IsValidTo = true;
            outPort.Style = Northwoods.Go.GoPortStyle.Ellipse;
            outPort.AutoRescales = false;
            outPort.EndSegmentLength = 0;
            outPort.Position = this.GetLinkPoint(ModelItemPort.UnconnectedPort);
            // Very high link limits let practically any number of links join at one junction in
            // either direction.
            outPort.MaxLinksIn = 100000;
            outPort.MaxLinksOut = 100000;
            return outPort;
        }
    }
}
