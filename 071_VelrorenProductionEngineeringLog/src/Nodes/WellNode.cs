/*
 * Well node whose port layout depends on the WellHead resolved from the presentation's durable id.
 * An advanced well gets three right-side ports: FlowLine, Annulus and MeasurementWellbore. Any
 * other well gets the standard ports. _areAdvancedWellPorts records which layout was last built,
 * so UpdatePorts rebuilds only when the well's type has changed, while PositionPorts always
 * rebuilds. Port numbers, link points and port points all follow the same advanced or standard
 * split.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;

    using Northwoods.Go;

    [ExcludeFromCodeCoverage]
    public class WellNode : NodeBase
    {
        /// <summary>
        /// True when the ports were last built for an advanced well; UpdatePorts compares it with
        /// the current type.
        /// </summary>
        private bool _areAdvancedWellPorts;
        public WellNode(GoDocument doc, Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
            : base(doc, view, presentation, layoutService, 1, 3)
        {
            IsWell = true;
            InitializePorts();
        }

        /// <summary>
        /// Resolves the well on each call; if nothing resolves, the static overload throws
        /// ArgumentNullException.
        /// </summary>
        public override ModelItemPort NumericPortToLogicalPort(int numericPort)
        {
            return NumericPortToLogicalPort(FacadeAccessor.Resolve<WellHead>(Presentation.DurableId), numericPort);
        }

        /// <summary>
        /// For a well that is not advanced, the number is ignored: production wells map to Bottom
        /// and all other types map to Annulus. For an advanced well, 1, 2 and 3 map to FlowLine,
        /// Annulus and MeasurementWellbore, and any other number maps to Bottom.
        /// </summary>
        public static ModelItemPort NumericPortToLogicalPort(WellHead well, int numericPort)
        {
            if (well == null)
            {
                throw new ArgumentNullException();
            }

            if (!well.IsAdvancedType())
            {
                return well.WellType == WellType.Production ? ModelItemPort.Bottom : ModelItemPort.Annulus;
            }

            switch (numericPort)
            {
                case 1:
                    return ModelItemPort.FlowLine;

                case 2:
                    return ModelItemPort.Annulus;

                case 3:
                    return ModelItemPort.MeasurementWellbore;

                default:
                    return ModelItemPort.Bottom;
            }
        }

        public override void PositionPorts()
        {
            // Rebuilding first means that base positioning always works on ports that match the
            // well's current type.
            this.InitializePorts();
            base.PositionPorts();
        }

        /// <summary>
        /// An advanced well returns one point for each outlet port listed by the presentation, in
        /// that order. Any other well returns the single point for the given number.
        /// </summary>
        public override IEnumerable<PointF> GetPortPoints(int numericPort)
        {
            if (!IsAdvancedWell())
            {
                return new List<PointF> { GetPortPoint(numericPort) };
            }

            return Presentation.AdvancedWellOutletPorts.Select(x => GetLinkPoint(x.ToModelItemPort())).ToList();
        }

        public override System.Drawing.PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            if (!this.IsAdvancedWell())
            {
                // For a well that is not advanced, the requested port is ignored and every link
                // attaches at the same Right outlet point.
                return this.GetLinkPointForOutletPort(this.DesiredDistanceFromCenter, ModelItemPort.Right, 10);
            }

            // Advanced ports other than the three listed, including the value from an unmapped
            // ToModelItemPort, fall through to NodeBase.
            switch (modelItemPort)
            {
                case ModelItemPort.FlowLine:
                case ModelItemPort.Annulus:
                case ModelItemPort.MeasurementWellbore:
                    return this.GetLinkPointForOutletPort(modelItemPort);
            }

            return base.GetLinkPoint(modelItemPort);
        }

        public override float DesiredDistanceFromCenter => 10;

        public override float DesiredVerticalDistanceBetweenPorts => 12;

        internal override void UpdatePorts()
        {
            if (IsAdvancedWell() == this._areAdvancedWellPorts)
            {
                return;
            }

            this.InitializePorts();
        }

        private void InitializePorts()
        {
            if (IsAdvancedWell())
            {
                this._areAdvancedWellPorts = true;
                this.SetupRightPort(0, 4, ModelItemPort.FlowLine);
                this.SetupRightPort(1, 64, ModelItemPort.Annulus);
                this.SetupRightPort(2, 8, ModelItemPort.MeasurementWellbore);
            }
            else
            {
                this._areAdvancedWellPorts = false;
                SetupStandardPortInfo(true, true);
            }
        }

        /// <summary>
        /// A durable id that resolves to no WellHead counts as not advanced, so the node uses the
        /// standard port layout in that case.
        /// </summary>
        public bool IsAdvancedWell()
        {
            var well = FacadeAccessor.Resolve<WellHead>(this.Presentation.DurableId);
            if (well == null)
            {
                return false;
            }
            return well.IsAdvancedType();
        }
    }

    internal static class ModelItemPortPositionExtensions
    {
        /// <summary>
        /// Maps the three well port positions to the ports of the same name. Any other position
        /// yields the value one below ModelItemPort.Left.
        /// </summary>
        public static ModelItemPort ToModelItemPort(this ModelItemPortPosition position)
        {
            switch (position)
            {
                case ModelItemPortPosition.FlowLine:
                {
                    return ModelItemPort.FlowLine;
                }

                case ModelItemPortPosition.Annulus:
                {
                    return ModelItemPort.Annulus;
                }

                case ModelItemPortPosition.MeasurementWellbore:
                {
                    return ModelItemPort.MeasurementWellbore;
                }
            }

            return ModelItemPort.Left - 1;
        }
    }
}
