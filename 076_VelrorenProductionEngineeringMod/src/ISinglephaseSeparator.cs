/*
 * Describes a single-phase separator by an efficiency and the FluidType it separates.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISinglephaseSeparator
	{
		double Efficiency { get; set; }
		
		FluidType SeparatedFluid { get; set; }
	}
}
