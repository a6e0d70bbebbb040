/*
 * Catalog ESP pump contract, implemented by Pump, which reports diameter in meters and flow limits
 * in cubic meters per second and produces curve points and distinct stage counts.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public interface IImplESPPump : ICatalogEntity
    {
        int PumpID { get; }
        string ManufacturerName { get; }
        string Series { get; }
        double? Diameter { get; }
        double? MinFlowrate { get; }
        double? MaxFlowrate { get; }
        double? Frequency { get; }
        int? BaseStage { get; }
        int? IsNotRecommended { get; }

        System.Collections.Generic.IEnumerable<IImplESPCurvePoint> GetCurvePoints();
        System.Collections.Generic.IEnumerable<IImplESPStage> GetStages();
    }
}
