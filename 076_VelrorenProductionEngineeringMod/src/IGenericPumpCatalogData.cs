/*
 * Describes catalog data for a generic pump: stage counts, design and flow rate limits, head
 * factor, gas separator settings and a performance curve. The curve collection has no setter, so
 * it cannot be replaced through this interface.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGenericPumpCatalogData
	{
		int BaseStages { get; set; }

		double DesignProductionRate { get; set; }

		double GasSeparatorEfficiency { get; set; }

		bool HasGasSeparator { get; set; }

		double HeadFactor { get; set; }

		double MaxFlowRate { get; set; }

		double MinFlowRate { get; set; }

		int NumberStages { get; set; }

		IDomainObjectCollection<CurveData> PerformanceCurve { get; }

		bool UseViscosityCorrection { get; set; }
	}
}
