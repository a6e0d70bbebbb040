/*
 * Read-only skin results: eight component skins plus DynamicSkinSkin, reported together with a
 * CalculationValid flag for the set of values.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISkinValues
	{
		double DamagedZoneSkin { get; }
		double PerforationSkin { get; }
		double CompactedZoneSkin { get; }
		double PartialPenetrationSkin { get; }
		double DeviationSkin { get; }
		double GravelPackSkin { get; }
		double FracPackSkin { get; }
		double MechanicalSkin { get; }
		double DynamicSkinSkin { get; }
		bool CalculationValid { get; }
	}
}
