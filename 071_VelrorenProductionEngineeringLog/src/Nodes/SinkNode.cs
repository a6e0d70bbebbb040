/*
 * Terminal node with one inlet and no outlet: every numeric port maps to Inlet, the icon turns to
 * follow its first link but never flips, and PortsAtCenter is set.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    [ExcludeFromCodeCoverage]
    public class SinkNode : NodeBase
    {
        public SinkNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, numLeftPorts: 1, numRightPorts: 0)
        {
            this.SetupStandardPortInfo(true, false);

            CanRotateIcon = true;
            CanFlipIcon = false;

            PortsAtCenter = true;
        }
    }
}
