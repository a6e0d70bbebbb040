/*
 * Extends INuIdentifiable with three typed associated-fluid properties, plus GetAssociatedFluid
 * and SetAssociatedFluid, which take a Model and use the base Fluid type.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidSource : INuIdentifiable
    {
        BlackOilFluid AssociatedBlackOilFluid { get; set; }

        CompositionalFluid AssociatedCompositionalFluid { get; set; }

        MFLFluid AssociatedMFLFluid { get; set; }

        Fluid GetAssociatedFluid(Model model);

        void SetAssociatedFluid(Model model, Fluid fluid);
    }
}
