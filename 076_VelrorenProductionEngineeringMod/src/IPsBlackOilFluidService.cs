/*
 * Creates IPsBlackOilFluid instances in three ways: plain, with an Action that takes the new
 * fluid, or from a gfa string plus an IBlackOilFluid.
 */
using System;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IPsBlackOilFluidService
	{
		IPsBlackOilFluid GetNewInstance();
		IPsBlackOilFluid GetNewInstanceWithAction( Action<IPsBlackOilFluid> action );
		IPsBlackOilFluid GetNewInstanceWithGfaAndDeadOilViscosityData( string gfa, IBlackOilFluid bo );
	}
}
