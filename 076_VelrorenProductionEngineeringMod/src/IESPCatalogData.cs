/*
 * Holds an ESP catalog entry's base stage count, two get-only domain-object collections of
 * coefficients and performance-curve points, and a settable UseCoefficients flag.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IESPCatalogData
    {
        int BaseStages { get; set; }

        IDomainObjectCollection<ESPCoefficient> Coefficients { get; }

        IDomainObjectCollection<CurveData> PerformanceCurve { get; }

        bool UseCoefficients { get; set; }
    }
}
