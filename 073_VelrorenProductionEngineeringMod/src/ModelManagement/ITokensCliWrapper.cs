/*
 * Asynchronous sign-out, status check and sign-in. The check returns a flag with the authorization
 * details; sign-in returns an error text, an exception and the details as a tuple.
 */
using System;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Cloud.Authorization;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
  public interface ITokensCliWrapper
  {
    Task DeAuthorizeAsync();
    Task<(bool isAuthorized, ICloudAuthorizationResponse authInfo)> IsAuthorizedAsync();
    Task<(string error, Exception exception, ICloudAuthorizationResponse authInfo)> AuthorizeAsync();
  }
}
