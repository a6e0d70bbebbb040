/*
 * Exposes one read-only path string, which the registry-backed implementation may return as null.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IDelfiTokensCliPathService
  {
    string Path { get; }
  }
}
