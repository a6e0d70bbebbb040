using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    /// <summary>
    /// ILayerRootManager provides the ability to manage a group or layer object
    /// With Id to mark each root or layer
    /// </summary>
    public interface ILayerRootManager
    {
        /// <summary>
        /// The default id asks the manager to create an unmapped root.
        /// </summary>
        IViewObject CreateLayerRoot(Id id = default);
        IViewObject GetLayerRoot(Id id);
        void Remove(Id imageLayerId);
        /// <summary>
        /// Associates an existing view object with an id so GetLayerRoot and Remove can find it
        /// later.
        /// </summary>
        void MapRootToLayer(Id id, IViewObject root);
        IViewObject GetBaseLayerRoot();
    }
}
