/*
 * Stores a persistable curve and fetches a stored curve model by its string key.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IPersistCurve
    {    
        void PersistCurve(IPersistableCurve curve);
        IPersistableCurveModel GetPersistedCurveModel(string key);
    }
}
