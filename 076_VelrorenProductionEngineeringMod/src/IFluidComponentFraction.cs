/*
 * Ties one FluidComponent to a CompositionalFluid, keeping specified and tuned fractions as
 * separate values, plus an IsActive flag.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidComponentFraction
    {
        FluidComponent Component { get; set; }

        CompositionalFluid Fluid { get; set; }

        bool IsActive { get; set; }

        double SpecifiedFraction { get; set; }

        double TunedFraction { get; set; }
    }
}
