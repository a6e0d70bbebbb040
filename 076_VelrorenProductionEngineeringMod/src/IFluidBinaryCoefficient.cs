/*
 * One coefficient value between two FluidComponent references, with a settable Model link.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidBinaryCoefficient
    {
        double Coefficient { get; set; }

        FluidComponent Component1 { get; set; }

        FluidComponent Component2 { get; set; }

        Model Model { get; set; }
    }
}
