/*
 * Draws image tiles on the canvas and keeps one view object per tile id. An update event converts
 * the tile's model bounds to Open Inventor coordinates, creates an image view object and replaces
 * any earlier object for that id. Every other event removes the cached object for its id. Disposal
 * removes all cached tiles.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <summary>
    /// Renderer thats renders tiles of images onto the canvas
    /// </summary>
    public class TileRenderer : Renderer<ITileFeed, ITileFeedEvent>
    {
        private readonly IImageViewObjectFactory _factory;
        /// <summary>
        /// Holds the view object currently drawn for each tile id, so a later update or removal can
        /// find the old node and remove it.
        /// </summary>
        private readonly Dictionary<Id, IViewObject> _tileCache;
        private bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="TileRenderer"/> class.
        /// </summary>
        /// <param name="factory">Factory to create <see cref="IViewObject"/> with images</param>
        public TileRenderer(IImageViewObjectFactory factory)
        {
            _factory = factory;
            _tileCache = new Dictionary<Id, IViewObject>();
        }

        /// <inheritdoc />
        protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, ITileFeedEvent evt)
        {
            if (evt is ITileUpdated updated)
            {
                var minOiv = converter.ConvertFromModelToOiv(updated.Bounds.Min);
                var maxOiv = converter.ConvertFromModelToOiv(updated.Bounds.Max);
                // Uses the event's own root when it is a view object, otherwise the root supplied
                // by the base renderer.
                var parent = updated.Root as IViewObject ?? root;

                // The new object is built before the old one for the same id is removed, and the
                // cache then refers only to the new one.
                var viewObj = _factory.Create(parent, updated.Image, new Bounds<Coordinates2D<OivCT>>(minOiv, maxOiv));

                if (_tileCache.ContainsKey(updated.Id))
                {
                    _tileCache[updated.Id].Remove();
                }
                _tileCache[updated.Id] = viewObj;
            }
            else
            {
                // Any event that is not an update counts as a removal, and an unknown id is
                // ignored.
                if (!_tileCache.ContainsKey(evt.Id))
                {
                    return;
                }
                    
                _tileCache[evt.Id].Remove();
                _tileCache.Remove(evt.Id);
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool isDisposing)
        {
            // The base disposal runs first. Tiles are removed only on the first disposing call,
            // but RendererRemoved runs on every call.
            base.Dispose(isDisposing);
            if (!_isDisposed && isDisposing)
            {
                foreach (var keyValuePair in _tileCache)
                {
                    keyValuePair.Value.Remove();
                }
                _tileCache.Clear();
            }

            _isDisposed = true;
            RendererRemoved();
        }

        /// <inheritdoc />
        protected override void RequestDrawing()
        {
            Host.DrawingRequested(this, true);
        }
    }
}
