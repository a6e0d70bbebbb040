/*
 * Pairs a settable override correlation and a UseDefaultCorrelation flag with a read-only default
 * correlation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowCorrelationOverridable
    {
        bool UseDefaultCorrelation { get; set; }

        FlowCorrelation OverrideCorrelation { get; set; }

        FlowCorrelation DefaultFlowCorrelation { get; }
    }
}
