/*
 * Delegate taking a FluidSourceDisplay item and a template Fluid, returning a bool.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public delegate bool ResetFluidValuesDelegate(FluidSourceDisplay item, Velroren.Production.Engineering.Model.StandardDomain.Fluid templateFluid);
}
