/*
 * Two settable parameters: an absolute open flow potential and an N exponent.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFetkovitchEquationModel
    {
        double AbsoluteOpenFlowPotential { get; set; }

        double NExponent { get; set; }
    }
}
