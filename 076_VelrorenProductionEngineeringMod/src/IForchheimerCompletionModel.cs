/*
 * Two settable coefficients, CoefficientA and CoefficientF, and nothing else.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IForchheimerCompletionModel
    {
        double CoefficientA { get; set; }

        double CoefficientF { get; set; }
    }
}
