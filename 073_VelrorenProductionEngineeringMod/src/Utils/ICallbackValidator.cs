/*
 * Checks a URL and maps a URL to an absolute file path.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  public interface ICallbackValidator
  {
    bool Validate(string url);
    string GetAbsoluteFilePath(string url);
  }
}
