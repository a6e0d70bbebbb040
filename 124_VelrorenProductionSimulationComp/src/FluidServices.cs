/*
 * Forwards the dead oil viscosity calculation to BlackOilPSFluid and returns its two results
 * through the out parameters.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
	public static class FluidServices
	{
		public static void CalculateDeadOilViscosity(BlackOilFluid dataSource, out double visc1, out double visc2)
		{
			BlackOilPSFluid.CalculateDeadOilViscosity(dataSource, out visc1, out visc2);
		}
	}
}
