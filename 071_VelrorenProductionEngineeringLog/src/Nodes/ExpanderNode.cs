/*
 * Defines a NodeBase subclass built just like CompressorNode. It takes the standard port setup,
 * uses the base per-port link points and fixes DesiredDistanceFromCenter at 13.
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
    public class ExpanderNode : NodeBase
    {
        public ExpanderNode(
            GoDocument doc, 
            Canvas view,
            IPresentation presentation, 
            INetworkLayoutService _layoutService)
            : base(doc, view, presentation, _layoutService, 1, 1)
        {
            // Ports are configured after the base constructor runs, so the base initialisation is
            // already done.
            this.SetupStandardPortInfo(true, true);
        }

        public override float DesiredDistanceFromCenter
        {
            // This is a fixed constant of 13 with no dependence on instance state, and it matches
            // CompressorNode.
            get { return 13f; }
        }

        public override PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            return this.GetLinkPointForAPort(modelItemPort);
        }
    }
}
