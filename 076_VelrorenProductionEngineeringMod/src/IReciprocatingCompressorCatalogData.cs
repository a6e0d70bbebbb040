/*
 * Catalog data for a reciprocating compressor: capacity and suction-pressure bounds, interstage
 * temperature, stage count, and a get-only collection of performance curves whose reference cannot
 * be swapped here.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IReciprocatingCompressorCatalogData
	{
		double AbsMaxCapacity { get; set; }
		
		double AbsMinSuctionPressure { get; set; }
		
		double InterstageTemperature { get; set; }
		
		int NumberStages { get; set; }

		IDomainObjectCollection<ReciprocatingCompressorCurveData> PerformanceCurves { get; }
	}
}
