/*
 * Contract exposing a settable application name and version as strings.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IApplicationInfoService
    {
        string ApplicationVersion { get; set; }
        string ApplicationName { get; set; }
    }
}
