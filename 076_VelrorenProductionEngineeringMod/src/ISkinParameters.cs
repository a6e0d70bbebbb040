/*
 * Exposes skin inputs and results for a completion: a reservoir thickness, nine read-only skin
 * components, settable damaged and compacted zone geometry, read-only calculation switches, and
 * the well's completion type.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISkinParameters
	{
		/// <summary>gridblock thickness used for dynamic skin calcs</summary>
		double ReservoirThickness { get; }
		
		double MechanicalSkin { get; }
		double DynamicSkin { get; }
		double DamagedZoneSkin { get; }
		double PerforationSkin { get; }
		double CompactedZoneSkin { get; }
		double PartialPenetrationSkin { get; }
		double DeviationSkin { get; }
		double GravelPackSkin { get; }
		double FracPackSkin { get; }

		/// <summary>
		/// These four geometry values and WellCompletionType are the only settable members; every
		/// other member is get-only here.
		/// </summary>
		double DamagedZoneDiameter { get; set; }			
		double CompactedZoneDiameter { get; set; }			
		double DamagedZoneThickness { get; set; }			
		double CompactedZoneThickness { get; set; }			

		bool UseRatio { get; }

		double Kd { get; }									
		double Kv { get; }									
		double Kc { get; }									

		double Lp { get; }									

		/// <summary>
		/// Read-only switches: their values come from the implementing class, so callers cannot
		/// toggle calculation through this interface.
		/// </summary>
		bool CalculateMechanicalSkin { get; }				
		bool CalculateRateDependentSkin { get; }			

		/// <summary>are skin parameters in use for any perforation completions on this well?</summary>
		PointCompletionType WellCompletionType { get; set; }
	}
}
