/*
 * Declares one pump curve point: flow rate, head, power, efficiency and torque, with
 * ESPCatalogData, GenericPumpCatalogData and PCPCatalogData references on the same point.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICurveData
    {
        double Efficiency { get; set; }
        ESPCatalogData ESPCatalogData { get; set; }
        double Flowrate { get; set; }
        GenericPumpCatalogData GenericPumpCatalogData { get; set; }
        double Head { get; set; }
        PCPCatalogData PCPCatalogData { get; set; }
        double Power { get; set; }
        double Torque { get; set; }
    }
}
