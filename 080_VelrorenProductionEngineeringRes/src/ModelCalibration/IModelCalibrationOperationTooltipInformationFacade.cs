/*
 * Supplies data for a model-calibration tooltip: boundary-condition views, the flow-rate type, the
 * gas-oil ratio type, and whether phase-ratio overrides are supported.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public interface IModelCalibrationOperationTooltipInformationFacade
    {
        bool SupportsPhaseRatioOverride();
        IEnumerable<IImplBoundaryPairFacade> BoundaryConditions { get; }

        FlowRateType FlowRateType { get; }
        GasOilRatioType GetGasOilRatioType();
    }
}
