/*
 * Defines a NodeBase subclass identical in shape to the plain equipment nodes. Its constructor
 * forwards the collaborators to the base and sets up the standard port info, and the base helper
 * supplies its link points.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    using System.Diagnostics.CodeAnalysis;

    using Common;
    using Common.Services;

    using Northwoods.Go;

    using Common.Primitives;
    using System.Drawing;

    [ExcludeFromCodeCoverage] // Refactored code, tested by automated tests in place.
    public class MultiphaseBoosterNode : NodeBase
    {
        public MultiphaseBoosterNode(
            GoDocument doc,
            Canvas view,
            IPresentation presentation,
            INetworkLayoutService _layoutService)
            : base(doc, view, presentation, _layoutService, 1, 1)
        {
            // Port setup runs once, after the base constructor has completed.
            this.SetupStandardPortInfo(true, true);
        }

        public override PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            // Delegates to the base helper, so this type gets no custom link anchoring.
            return this.GetLinkPointForAPort(modelItemPort);
        }
    }
}
