/*
 * Pass-through node with one inlet and one outlet. Where the base attaches links at the icon
 * centre, this node places the inlet and the outlet 15 scaled units to either side, swapped when
 * the icon is flipped.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    [ExcludeFromCodeCoverage]
    public class SpotReportNode : NodeBase
    {
        public SpotReportNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService) :
            base(doc, view, presentation, layoutService, numLeftPorts: 1, numRightPorts: 1)
        {
            SetupStandardPortInfo(true, true);
        }

        #region Links

        public override PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            return GetLinkPointForAPort(modelItemPort);
        }

        #endregion
    }
}
