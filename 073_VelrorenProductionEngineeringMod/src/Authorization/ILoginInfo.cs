/*
 * Settable login identity strings: email, family name, given name and full name.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface ILoginInfo
  {
    string Email { get; set; }
    string FamilyName { get; set; }
    string GivenName { get; set; }
    string Name { get; set; }
  }
}
