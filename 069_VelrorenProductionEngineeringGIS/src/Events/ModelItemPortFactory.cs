using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>One port of a node: the model's port and where on the node it is drawn.</summary>
    public class ModelItemPortInfo
    {
        public ModelItemPortInfo(ModelItemPort modelItemPort, ModelItemPortPosition portPosition)
        {
            ModelItemPort = modelItemPort;
            PortPosition = portPosition;
        }

        public ModelItemPort ModelItemPort { get; }

        public ModelItemPortPosition PortPosition { get; }
    }

    /// <summary>
    /// The ports of a node on the map, as the schematic diagram gives them: an advanced well's
    /// flowline, annulus and measurement wellbore outlets, a plain well's single outlet (bottom for
    /// production, annulus for injection), a separator's inlet and gas, main (three-phase) and liquid outlets,
    /// and one port in the middle of any other node.
    /// </summary>
    public static class ModelItemPortFactory
    {
        public static IEnumerable<ModelItemPortInfo> Create(PortType portType)
        {
            switch (portType.ModelItemType)
            {
                case ModelItemType.Well:
                    if (portType.WellType == WellType.Advanced)
                    {
                        return new[]
                        {
                            new ModelItemPortInfo(ModelItemPort.FlowLine, ModelItemPortPosition.FlowLine),
                            new ModelItemPortInfo(ModelItemPort.Annulus, ModelItemPortPosition.Annulus),
                            new ModelItemPortInfo(ModelItemPort.MeasurementWellbore, ModelItemPortPosition.MeasurementWellbore),
                        };
                    }
                    return new[] { new ModelItemPortInfo(portType.WellType == WellType.Production ? ModelItemPort.Bottom : ModelItemPort.Annulus, ModelItemPortPosition.Bottom) };
                case ModelItemType.Separator:
                case ModelItemType.ThreePhaseSeparator:
                    return new[]
                    {
                        new ModelItemPortInfo(ModelItemPort.Inlet, ModelItemPortPosition.Left),
                        new ModelItemPortInfo(ModelItemPort.GasOutlet, ModelItemPortPosition.Top),
                        new ModelItemPortInfo(ModelItemPort.Outlet, ModelItemPortPosition.Right),
                        new ModelItemPortInfo(ModelItemPort.LiquidOutlet, ModelItemPortPosition.Bottom),
                    };
                case ModelItemType.TwoPhaseSeparator:
                    return new[]
                    {
                        new ModelItemPortInfo(ModelItemPort.Inlet, ModelItemPortPosition.Left),
                        new ModelItemPortInfo(ModelItemPort.GasOutlet, ModelItemPortPosition.Top),
                        new ModelItemPortInfo(ModelItemPort.LiquidOutlet, ModelItemPortPosition.Bottom),
                    };
                default:
                    return new[] { new ModelItemPortInfo(ModelItemPort.Undefined, ModelItemPortPosition.Center) };
            }
        }
    }
}
