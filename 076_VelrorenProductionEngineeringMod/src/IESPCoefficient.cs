/*
 * One coefficient value, typed by PumpCoefficientType, with a settable reference to an
 * ESPCatalogData.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IESPCoefficient
    {
        ESPCatalogData CatalogData { get; set; }

        PumpCoefficientType CoefficientType { get; set; }

        double CoefficientValue { get; set; }
    }
}
