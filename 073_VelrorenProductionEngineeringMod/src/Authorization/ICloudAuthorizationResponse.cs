/*
 * Authorization result: access token, login info, user context and session expiry, plus read-only
 * expiry minutes and an authenticated flag.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface ICloudAuthorizationResponse
  {
    string AccessToken { get; set; }
    ILoginInfo LoginInfo { get; set; }
    IUserContext UserContext { get; set; }
    long SessionExp { get; set; }
    double SessionExpInMinutes { get; }
    double TokenExpInMinutes { get; }
    bool IsAuthenticated { get;  }
  }
}
