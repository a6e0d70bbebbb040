/*
 * Supplies a request JSON path and the client id sent as an API key.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
  public interface IAuthTokenConfigService
  {
    string RequestJsonFilePath { get; }

    string ClientId { get; }
  }
}
