/*
 * Plain equipment node that uses the standard port setup, and it answers every link-point request
 * with the generic per-port calculation.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;

    using Northwoods.Go;

    [ExcludeFromCodeCoverage]
    public class UserEquipmentNode : NodeBase
    {
        public UserEquipmentNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, 1, 1)
        {
            this.SetupStandardPortInfo(true, true);
        }

        public override System.Drawing.PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            return this.GetLinkPointForAPort(modelItemPort);
        }
    }
}
