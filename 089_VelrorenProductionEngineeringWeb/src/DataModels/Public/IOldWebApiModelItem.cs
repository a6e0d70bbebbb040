/*
 * Minimal model item: an id and a type, both plain strings.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface IOldWebApiModelItem {
        string Id { get; set; }
        string WebApiType { get; set; }
    }
}
