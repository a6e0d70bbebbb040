/*
 * Declares a single read-write string key, DictionaryKey, for an item.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IUnstructureDataItem {
    string DictionaryKey { get; set; }
  }
}
