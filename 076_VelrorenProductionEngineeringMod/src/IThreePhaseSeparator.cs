/*
 * Describes a three-phase separator by its pressure, its gas-oil and water-oil efficiencies, and a
 * SeparatorFluidType naming the product fluid.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IThreePhaseSeparator
	{
		double GasOilEfficiency { get; set; }
		
		double Pressure { get; set; }
		
		SeparatorFluidType ProductFluid { get; set; }

		double WaterOilEfficiency { get; set; }
	}
}
