using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Keeps the layers of shapes (points, lines or areas of a shapefile): each layer holds one
    /// polygon visual under its own root, shown or hidden with the layer.
    /// </summary>
    public class PolygonLayerManager : LayerManager, IPolygonLayerManager
    {
        private readonly IModel _model;
        private readonly ILayerRootManager _layerRootManager;
        private readonly HashSet<Id> _layers = new HashSet<Id>();
        private bool _isDisposed;

        public PolygonLayerManager(IModel model, ILayerRootManager rootManager)
        {
            _model = model;
            _layerRootManager = rootManager;
        }

        public Id Create(PolygonStyle style, IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> points, bool isVisible, Color color)
        {
            var root = _layerRootManager.CreateLayerRoot();
            Id id;
            using (var transaction = _model.CreateTransaction())
            {
                var polygon = new Polygon(transaction) { Lines = points, Style = style, IsVisible = isVisible, Color = color, Root = root };
                id = new PolygonLayer(transaction, root) { IsVisible = isVisible, PolygonId = polygon.Id }.Id;
                transaction.CommitAsync();
            }
            _layerRootManager.MapRootToLayer(id, root);
            _layers.Add(id);
            return id;
        }

        public override void Delete(Id id)
        {
            using (var transaction = _model.CreateTransaction())
            {
                IPolygonLayer layer;
                IPolygon polygon;
                if (transaction.TryResolve(id, out layer) && transaction.TryResolve(layer.PolygonId, out polygon))
                {
                    polygon.Delete();
                }
                transaction.CommitAsync();
            }
            DeleteLayer(_model, id);
            _layerRootManager.Remove(id);
            _layers.Remove(id);
        }

        public override void SetVisibility(Id id, bool isVisible)
        {
            using (var transaction = _model.CreateTransaction())
            {
                IPolygonLayer layer;
                IPolygon polygon;
                if (transaction.TryResolve(id, out layer))
                {
                    layer.IsVisible = isVisible;
                    if (transaction.TryResolve(layer.PolygonId, out polygon))
                    {
                        polygon.IsVisible = isVisible;
                    }
                }
                transaction.CommitAsync();
            }
        }

        public override bool Contain(Id id)
        {
            return _layers.Contains(id);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (!_isDisposed && isDisposing)
            {
                foreach (var id in _layers)
                {
                    _layerRootManager.Remove(id);
                }
                _layers.Clear();
            }
            _isDisposed = true;
        }
    }
}
