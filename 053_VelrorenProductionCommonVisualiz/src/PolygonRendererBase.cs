/*
 * Keeps one scene object per visual id for a polygon feed. An update event builds a new object
 * through the subclass's CreatePolygon and replaces any cached one, and any other event removes
 * the cached object. Dispose removes every cached object, and redraw requests go to the host.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public abstract class PolygonRendererBase
        : Renderer<IPolygonFeed, IPolygonFeedEvent>
    {
        /// <summary>
        /// Subclass constructors must assign this map before any event arrives, because Render and
        /// Dispose use it without a null check.
        /// </summary>
        protected Dictionary<Id, IViewObject> _cache;

        private bool _isDisposed;

        protected abstract IViewObject CreatePolygon(
            IViewObject polygonRoot,
            IPolygonUpdated updateEvent,
            IDrawingCoordinateConverter converter);

        protected override void Render(
            IViewObject polygonRoot,
            IDrawingCoordinateConverter converter,
            IPolygonFeedEvent evt)
        {
            var updateEvent = evt as IPolygonUpdated;
            if (updateEvent != null)
            {
                // A root carried by the event is used when it is an IViewObject; otherwise the
                // renderer's root is used.
                var currentRoot = updateEvent.Root as IViewObject ?? polygonRoot;
                var polygon = CreatePolygon(currentRoot, updateEvent, converter);

                if (_cache.ContainsKey(updateEvent.VisualId))
                {
                    // The old object is removed before its entry is overwritten, so it does not
                    // stay in the scene unreferenced.
                    _cache[updateEvent.VisualId].Remove();
                }

                _cache[updateEvent.VisualId] = polygon;
            }
            else
            {
                // An id that is not cached is ignored.
                if (!_cache.ContainsKey(evt.VisualId))
                {
                    return;
                }

                _cache[evt.VisualId].Remove();
                _cache.Remove(evt.VisualId);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The flag makes a second dispose call skip the removal loop.
            if (isDisposing && !_isDisposed)
            {
                foreach (var polygon in _cache)
                {
                    polygon.Value.Remove();
                }

                _cache.Clear();
            }
            _isDisposed = true;
        }

        protected override void RequestDrawing()
        {
            Host.DrawingRequested(this, true);
        }
    }
}
