using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.TrickleDown;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// The tile service as the supervisor creates it: an active object.
    /// </summary>
    internal interface ITileServiceActor : IActiveObject, ITileService
    {
    }

    /// <summary>
    /// The tile view as the supervisor creates it: an active object that takes the service and
    /// strategies from the supervisor's registry.
    /// </summary>
    internal interface ITileViewActor : IActiveObject, ITileView, ITrickleDownConfigurable
    {
    }
}
