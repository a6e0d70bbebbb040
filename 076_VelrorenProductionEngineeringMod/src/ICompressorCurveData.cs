/*
 * Declares one curve point of flow rate, head, power and efficiency, referencing its
 * CompressorCatalogData, whose PerformanceCurve holds such points.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompressorCurveData
    {
        CompressorCatalogData CompressorCatalogData { get; set; }
        double Efficiency { get; set; }
        double Flowrate { get; set; }
        double Head { get; set; }
        double Power { get; set; }
    }
}
