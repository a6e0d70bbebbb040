using Velroren.Production.Engineering.EngineService.Client.Managed;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Gives the engine service asynchronously, so callers await it before use.
    /// </summary>
    public interface IEngineServiceClient
    {
        /// <summary>
        /// Task to obtain the engine service
        /// </summary>
        Task<IEngineService> EngineServiceHandler { get; }
    }
}
