/*
 * Holds keywords as a single read-write string rather than a list.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IEngineKeywords
    {
        string Keywords { get; set; }
    }
}
