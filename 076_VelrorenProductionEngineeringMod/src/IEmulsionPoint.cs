/*
 * One emulsion point: a watercut and a viscosity ratio, with a settable reference to an
 * EmulsionCollection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IEmulsionPoint
    {
        EmulsionCollection EmulsionCollection { get; set; }

        double ViscosityRatio { get; set; }

        double Watercut { get; set; }
    }
}
