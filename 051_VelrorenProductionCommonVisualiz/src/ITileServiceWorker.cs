using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    ///  Defining the interface of the the tile service worker object
    /// </summary>
    internal interface ITileServiceWorker : IActiveObject
    {
        /// <summary>
        /// Asynchronous; the task result covers both successful and failing responses.
        /// </summary>
        Task<ITileResponse> Request(TileRequest request);
    }
}
