/*
 * Supplies an access token, an error message and the signed-in application user.
 */
using Velroren.Authentication.Cirrus;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  public interface ITokenService
  {
    string GetAccessToken();
    string ErrorMessage { get; }
    ApplicationUser GetApplicationUser();
  }
}
