/*
 * Holds separate vertical and horizontal multiphase correlations, a single-phase correlation, a
 * swap angle and a settable Network reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowCorrelation
    {
        MultiPhaseFlowCorrelation HorizontalFlowCorrelation { get; set; }

        Network Network { get; set; }

        SinglePhaseFlowCorrelation SinglePhaseFlowCorrelation { get; set; }

        double SwapAngle { get; set; }

        MultiPhaseFlowCorrelation VerticalFlowCorrelation { get; set; }
    }
}
