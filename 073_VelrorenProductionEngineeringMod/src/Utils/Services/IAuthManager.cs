/*
 * Tracks authorization state and token info, switches between login and logout, and manages
 * subscribers to token status changes.
 */
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
  public interface IAuthManager
  {
    bool IsAuthorized { get; }
    string ErrorMessage { get; }
    ITokenInfo GetTokenInfo();

    /// <summary>
    /// Authorizes when login is true and vice verse.
    /// </summary>
    void LogInOrOutAsync(bool login);
    (bool, string) LogInOrOut(bool login);
    void SubscribeToStatusChange(ITokenStatusChanged instance);
    void UnSubscribeFromStatusChange(ITokenStatusChanged instance);
  }
}
