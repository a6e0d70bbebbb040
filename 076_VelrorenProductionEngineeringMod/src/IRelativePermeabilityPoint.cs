/*
 * One point of a relative permeability table, linked back to its DarcyCompletionModel. It pairs a
 * water saturation with the oil and water relative permeabilities at that saturation.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IRelativePermeabilityPoint
	{
		DarcyCompletionModel DarcyCompletionModel { get; set; } 
		
		double RelativePermeabilityOil { get; set; } 
		
		double RelativePermeabilityWater { get; set; } 
		
		double WaterSaturation { get; set; } 
		  
	}
}
