/*
 * Origin node with one outlet and no inlet: every numeric port maps to Outlet, the icon rotates
 * along its first link without ever flipping, and PortsAtCenter is set.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    [ExcludeFromCodeCoverage]
    public class SourceNode : NodeBase
    {
        public SourceNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, numLeftPorts: 0, numRightPorts: 1)
        {
            this.SetupStandardPortInfo(false, true);

            CanRotateIcon = true;
            CanFlipIcon = false;

            PortsAtCenter = true;
        }
    }
}
