/*
 * Turns image feed events into drawn images and keeps one view object per event Id in a cache. An
 * update for an Id replaces the earlier image, and any other event kind removes it. Render
 * receives each event from the Renderer base together with a root and a coordinate converter. For
 * updates, it converts the bounds from model to OIV coordinates and hands them to the image
 * factory. Dispose removes every cached view object from the scene before clearing the cache.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class ImageRenderer : Renderer<IImageFeed, IImageFeedEvent>
    {
        private readonly IImageViewObjectFactory _factory;
        private readonly Dictionary<Id, IViewObject> _imageCache;

        private bool _isDisposed;

        public ImageRenderer(IImageViewObjectFactory factory)
        {
            _factory = factory;
            _imageCache = new Dictionary<Id, IViewObject>();
        }

        protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, IImageFeedEvent evt)
        {
            // Any event that is not an IImageUpdated is treated as removing the image with that
            // Id, and an Id that is not cached is ignored.
            var imageUpdated = evt as IImageUpdated;
            if (imageUpdated == null)
            {
                if (!_imageCache.ContainsKey(evt.Id))
                {
                    return;
                }

                _imageCache[evt.Id].Remove();
                _imageCache.Remove(evt.Id);
            }
            else
            {
                var start = converter.ConvertFromModelToOiv(imageUpdated.Bounds.Min);
                var end = converter.ConvertFromModelToOiv(imageUpdated.Bounds.Max);
                // An update may carry its own root; when that is null or not an IViewObject, the
                // renderer's root is used.
                var imageRoot = imageUpdated.Root as IViewObject ?? root;
                var imageObj = _factory.Create(imageRoot, imageUpdated.Image, new Bounds<Coordinates2D<OivCT>>(start, end));

                // The previous object is removed from the scene before its cache entry is
                // overwritten, so the old image does not stay drawn alongside the new one.
                if (_imageCache.ContainsKey(imageUpdated.Id))
                {
                    _imageCache[imageUpdated.Id].Remove();
                }

                _imageCache[imageUpdated.Id] = imageObj;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (!_isDisposed & isDisposing)
            {
                foreach (KeyValuePair<Id, IViewObject> pair in _imageCache)
                {
                    pair.Value.Remove();
                }

                _imageCache.Clear();
            }

            // Runs on every Dispose call, whatever isDisposing is.
            _isDisposed = true;
            RendererRemoved();
        }
    }
}
