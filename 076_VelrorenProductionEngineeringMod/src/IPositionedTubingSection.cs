/*
 * Describes a tubing section positioned within a perforation analysis by linking a TubingSection
 * to its PerforationAnalysisOperation and adding a position type, collar OD and stand-off.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IPositionedTubingSection
	{
		double CollarOD { get; set; }
		
		PerforationAnalysisOperation Operation { get; set; } 
		
		TubingSectionPositionType PositionType { get; set; }
		
		double StandOff { get; set; }
		
		TubingSection TubingSection { get; set; } 
	}
}
