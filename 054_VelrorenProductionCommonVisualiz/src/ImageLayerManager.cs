using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers;
using Velroren.Production.Common.Visualization.Basemaps.Impl.Layers;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Keeps the image layers of map services (not tiled): each visible layer shows the service's
    /// image of the view, fetched again once the view settles after a change.
    /// </summary>
    public class ImageLayerManager : MapLayerManager, IImageLayerManager
    {
        private readonly ICanvas _canvas;
        private readonly IModel _model;
        private readonly ILayerRootManager _layerRootManager;
        private readonly IWebImageFetcher _imageFetcher;
        private readonly Dictionary<Id, IImageMapServiceQueryBuilder> _layerToQueryBuilder = new Dictionary<Id, IImageMapServiceQueryBuilder>();
        private readonly HashSet<Id> _visibleLayers = new HashSet<Id>();
        private bool _isDisposed;

        public ImageLayerManager(ICanvas canvas, IModel model, ILayerRootManager rootManager, IWebRequestExceptionReporter exceptionReporter)
            : base(canvas)
        {
            _canvas = canvas;
            _model = model;
            _layerRootManager = rootManager;
            _imageFetcher = new WebImageFetcher(new OivImageFactory(), new WebRequestStrategy(), exceptionReporter);
        }

        public Id Create(IImageMapServiceQueryBuilder imageMapServiceQueryBuilder, bool isVisible)
        {
            var root = _layerRootManager.CreateLayerRoot();
            Id id;
            using (var transaction = _model.CreateTransaction())
            {
                id = new ImageLayer(transaction, root) { IsVisible = isVisible }.Id;
                transaction.CommitAsync();
            }
            _layerRootManager.MapRootToLayer(id, root);
            _layerToQueryBuilder[id] = imageMapServiceQueryBuilder;
            SetVisibility(id, isVisible);
            return id;
        }

        public override void Delete(Id id)
        {
            DeleteLayer(_model, id);
            _layerRootManager.Remove(id);
            _layerToQueryBuilder.Remove(id);
            _visibleLayers.Remove(id);
        }

        public override void SetVisibility(Id id, bool isVisible)
        {
            using (var transaction = _model.CreateTransaction())
            {
                IImageLayer layer;
                if (transaction.TryResolve(id, out layer))
                {
                    layer.IsVisible = isVisible;
                }
                transaction.CommitAsync();
            }
            if (!isVisible)
            {
                _visibleLayers.Remove(id);
                return;
            }
            _visibleLayers.Add(id);
            var host = _canvas.HostForm;
            Load(id, _canvas.GetViewBounds(), host == null ? 0 : host.Width, host == null ? 0 : host.Height);
        }

        public override bool Contain(Id id)
        {
            return _layerToQueryBuilder.ContainsKey(id);
        }

        protected override void OnViewportChanged(ViewPortChangedEventArg args)
        {
            var bounds = args.VisibleBounds.VisibleModel;
            var unitsPerPixel = args.VisibleBounds.ModelUnitsPerPixel;
            if (bounds == null || !(unitsPerPixel > 0))
            {
                return;
            }
            foreach (var id in _visibleLayers.ToList())
            {
                Load(id, bounds, (bounds.Max.X - bounds.Min.X) / unitsPerPixel, (bounds.Max.Y - bounds.Min.Y) / unitsPerPixel);
            }
        }

        private void Load(Id id, IBounds<Coordinates2D<ModelCT>> bounds, double width, double height)
        {
            IImageMapServiceQueryBuilder queryBuilder;
            if (bounds == null || width < 1 || height < 1 || !_layerToQueryBuilder.TryGetValue(id, out queryBuilder))
            {
                return;
            }
            var image = _imageFetcher.Fetch(id, queryBuilder.Build(height, width, bounds));
            using (var transaction = _model.CreateTransaction())
            {
                IImageLayer layer;
                if (image != null && transaction.TryResolve(id, out layer))
                {
                    layer.Image = image;
                    layer.Bounds = bounds;
                }
                transaction.CommitAsync();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (!_isDisposed && isDisposing)
            {
                ViewportSubscription.Dispose();
                foreach (var id in _layerToQueryBuilder.Keys)
                {
                    _layerRootManager.Remove(id);
                }
                _layerToQueryBuilder.Clear();
                _visibleLayers.Clear();
            }
            _isDisposed = true;
        }
    }
}
