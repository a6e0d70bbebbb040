/*
 * Settable string fields of an account: billing account id, country id and name.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IAccountInfo
  {
    string BillingAccountId { get; set; }
    string CountryId { get; set; }
    string Name { get; set; }
  }
}
