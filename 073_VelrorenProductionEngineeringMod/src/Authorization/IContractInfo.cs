/*
 * Settable string fields of a contract: its id, name and country id.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IContractInfo
  {
    string ContractId { get; set; }
    string ContractName { get; set; }
    string CountryId { get; set; }
  }
}
