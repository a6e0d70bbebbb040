/*
 * Read-only view-model contract for one boundary pair. It exposes the domain object, equipment
 * type and zone, and which of temperature, pressure and flow rate are required. It also exposes
 * the editable flow-rate property and whether the pressure or flow-rate requirement is met, with a
 * reason.
 */
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public interface IImplBoundaryPairViewModel
    {
        Model.StandardDomain.BoundaryPair DataSource { get; }
        BoundaryConditionEquipmentEnumType EquipmentType { get; }

        Model.StandardDomain.Zone AssociatedZone { get; }

        bool IsTemperatureRequired { get; }

        bool IsPressureRequired { get; }

        bool IsFlowRateRequired { get; }

        PropertyViewModel FlowRate { get; }

        bool IsCompletionInMultiLayerWell { get; }

        bool IsPressureFlowrateRequirementMet { get; }

        string PressureFlowrateRequirementReason { get; }
    }
}
