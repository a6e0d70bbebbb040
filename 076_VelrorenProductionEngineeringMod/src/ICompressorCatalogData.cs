/*
 * Declares catalog data with min and max flow rates, a head factor and a get-only PerformanceCurve
 * of CompressorCurveData points.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompressorCatalogData
    {
        double HeadFactor { get; set; }
        double MaxFlowRate { get; set; }
        double MinFlowRate { get; set; }
        IDomainObjectCollection<CompressorCurveData> PerformanceCurve { get; }
    }
}
