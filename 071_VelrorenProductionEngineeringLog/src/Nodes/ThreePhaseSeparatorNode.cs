/*
 * Separator node with one inlet on the left and gas, plain and liquid outlets stacked on the right
 * from top to bottom. Setting IsSeparator makes the base map numeric ports 0 to 3 onto these roles
 * and draw coloured segments at outlet link ends. Link points sit 12 scaled units from the centre,
 * with outlets 12 units apart vertically.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using System.Diagnostics.CodeAnalysis;
using Point = System.Drawing.PointF;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    [ExcludeFromCodeCoverage]
    public class ThreePhaseSeparatorNode : NodeBase
    {
        public ThreePhaseSeparatorNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, 1, 3)
        {
            IsSeparator = true;

            InitializePorts();
        }

        #region Links

        /// <summary>
        /// Both values feed the base link point helpers: 12 units out from the centre and 12 units
        /// between stacked outlets.
        /// </summary>
        public override float DesiredDistanceFromCenter => 12.0f;
        public override float DesiredVerticalDistanceBetweenPorts => 12.0f;

        public override Point GetLinkPoint(ModelItemPort modelItemPort)
        {
            switch (modelItemPort)
            {
                case ModelItemPort.Inlet:
                    return GetLinkPointForInletPort();

                case ModelItemPort.GasOutlet:
                case ModelItemPort.Outlet:
                case ModelItemPort.LiquidOutlet:
                    return GetLinkPointForOutletPort(modelItemPort);

                default:
                    return base.GetLinkPoint(modelItemPort);
            }
        }

        #endregion

        #region Internal mechanics
        /// <summary>
        /// Right ports 0, 1 and 2 get the gas, plain and liquid roles with top-right, right and
        /// bottom-right spots, matching the vertical order of their link points.
        /// </summary>
        private void InitializePorts()
        {
            this.SetupStandardPortInfo(true, false);

            this.SetupRightPort(0, GoObject.TopRight, ModelItemPort.GasOutlet);
            this.SetupRightPort(1, GoObject.Right, ModelItemPort.Outlet);
            this.SetupRightPort(2, GoObject.BottomRight, ModelItemPort.LiquidOutlet);
        }

        #endregion
    }
}
