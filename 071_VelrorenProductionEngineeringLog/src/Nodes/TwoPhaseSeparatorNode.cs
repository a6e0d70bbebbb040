/*
 * Separator node with one standard inlet and two ports on its right side. The constructor marks it
 * as a separator and builds the ports: the standard port setup, then right ports at indexes 0 and
 * 1 bound to RightLowerTransparent and RightLower. GetLinkPoint sends the Left port to the inlet
 * calculation and both right ports to the outlet calculation. All other ports fall back to
 * NodeBase.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;

    using Northwoods.Go;

    [ExcludeFromCodeCoverage]
    public class TwoPhaseSeparatorNode : NodeBase
    {
        public TwoPhaseSeparatorNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, 1, 2)
        {
            IsSeparator = true;
            this.InitializePorts();
        }

        public override float DesiredDistanceFromCenter => 12;

        public override float DesiredVerticalDistanceBetweenPorts => 11;

        public override System.Drawing.PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            switch (modelItemPort)
            {
                case ModelItemPort.Left:
                    return this.GetLinkPointForInletPort();
                // Both right-port variants share the outlet calculation, which receives the
                // specific port value to pick its position.
                case ModelItemPort.RightLowerTransparent:
                case ModelItemPort.RightLower:
                    return this.GetLinkPointForOutletPort(modelItemPort);
                default:
                    return base.GetLinkPoint(modelItemPort);
            }
        }

        private void InitializePorts()
        {
            // The standard setup runs first so that the two right ports set up next become the
            // node's outlets.
            this.SetupStandardPortInfo(true, false);
            this.SetupRightPort(0, 4, ModelItemPort.RightLowerTransparent);
            this.SetupRightPort(1, 8, ModelItemPort.RightLower);
        }
    }
}
