/*
 * Extends IWebApiType with three get-only handles: efficiency, a pH calculation switch and a pH
 * value.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiDeWaardCorrosionModel : IWebApiType
    {
        IWebApiProperty Efficiency { get; }
        IWebApiProperty CalculatePH { get; }
        IWebApiProperty PHValue { get; }
    }
}
