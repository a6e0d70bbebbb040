/*
 * Defines a NodeBase subclass with the standard port setup and base per-port link points. It
 * overrides DesiredDistanceFromCenter with 14, one more than CompressorNode and ExpanderNode.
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
    public class InjectionPointNode : NodeBase
    {
        public InjectionPointNode(
            GoDocument doc, 
            Canvas view,
            IPresentation presentation,
            INetworkLayoutService _layoutService)
            : base(doc, view, presentation, _layoutService, 1, 1)
        {
            this.SetupStandardPortInfo(true, true);
        }

        public override float DesiredDistanceFromCenter
        {
            // This is a fixed 14 and does not depend on instance state.
            get { return 14f; }
        }

        public override PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            // Only the distance differs from the plain node types. Link placement is still
            // delegated.
            return this.GetLinkPointForAPort(modelItemPort);
        }
    }
}
