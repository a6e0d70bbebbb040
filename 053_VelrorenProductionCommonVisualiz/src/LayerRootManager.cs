using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <summary>
    /// Hands out layer roots at increasing depths inside the band reserved for images, and keeps
    /// track of them by id.
    /// </summary>
    public sealed class LayerRootManager : ILayerRootManager
    {
        private readonly ICanvas _canvas;
        private readonly Dictionary<Id, IViewObject> _idToLayerRoot;

        private readonly IHeightRange heightRange;

        private int count;

        public LayerRootManager(ICanvas canvas)
        {
            _canvas = canvas;
            _idToLayerRoot = new Dictionary<Id, IViewObject>();
            heightRange = new HeightRange(LayerZValues.ImageLayerStart, 
                LayerZValues.ImageLayerEnd - LayerZValues.ImageLayerStart, LayerZValues.DefaultNumOfLayers);
        }

        public IViewObject CreateLayerRoot(Id id)
        {
            // The depth comes from a running count that is never decremented, so removed layers do
            // not free their slots. Once DefaultNumOfLayers is reached the count stops, so the
            // depth stays inside the band; the band's ranges wrap round, so later layers reuse them.
            var layerRoot = _canvas.CreateLayer(heightRange.GetRange().GetValue(LayerZValues.DefaultNumOfLayers, count));
            if (count < LayerZValues.DefaultNumOfLayers - 1)
            {
                count++;
            }

            // Layers created with the default id are not tracked and cannot be found or removed
            // through this manager.
            if (id != default)
            {
                _idToLayerRoot[id] = layerRoot;
            }

            return layerRoot;
        }

        public IViewObject GetBaseLayerRoot()
        {
            return _canvas.GetBaseLayer();
        }

        public void MapRootToLayer(Id id, IViewObject root)
        {
            _idToLayerRoot[id] = root;
        }

        public IViewObject GetLayerRoot(Id id)
        {
            // This throws KeyNotFoundException for ids that were never mapped.
            return _idToLayerRoot[id];
        }

        public void Remove(Id imageLayerId)
        {
            if (!_idToLayerRoot.ContainsKey(imageLayerId))
            {
                return;
            }

            _idToLayerRoot[imageLayerId].Remove();
            _idToLayerRoot.Remove(imageLayerId);
        }
    }
}
