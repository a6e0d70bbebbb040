/*
 * Serializable keywords request with a switch to recalculate flowpaths.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    public interface IKeywordsRequest: IISJsonLdSerializable {
        void SetRecalcFlowpaths(bool recalc);
    }
}
