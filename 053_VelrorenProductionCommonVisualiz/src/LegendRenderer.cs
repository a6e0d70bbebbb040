/*
 * Keeps at most one colour legend on the canvas, in step with legend feed events and the viewport.
 * Render builds the legend through the factory when none exists or the update requires a rebuild;
 * otherwise it only refreshes the labels. Any other event kind removes the legend. A viewport
 * subscription made in the constructor resizes the legend's camera on each viewport change, and
 * Render calls the same handler right after a build so the new legend fits the current view.
 * Dispose removes the legend and ends the subscription.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class LegendRenderer : Renderer<ILegendFeed, ILegendFeedEvent>
    {
        private readonly ICanvas _canvas;
        private readonly ILegendViewObjectFactory _legendFactory;
        private bool _isDisposed;

        public LegendRenderer(ICanvas canvas)
            : this(new LegendViewObjectFactory(), new ConcurrentQueue<ILegendFeedEvent>(), canvas)
            { }

        // Allowing private dependency to be injected for unit testing.
        internal LegendRenderer(
            ILegendViewObjectFactory legendFactory,
            ConcurrentQueue<ILegendFeedEvent> requestQueue,
            ICanvas canvas)
            : base(requestQueue)
        {
            this._legendFactory = legendFactory;
            this._canvas = canvas;
            // The subscription starts before any legend exists, so viewport events can arrive
            // early; OnViewportChanged returns when Legend is null.
            this.ViewportSubscription = this.InstallEventHost(canvas.EventHandlerHost);
        }

        internal ILegendViewObject Legend { get; set; }

        internal IDisposable ViewportSubscription { get; private set; }

        internal IDisposable InstallEventHost(IEventHandlerHost host)
        {
            return host.ViewportChanged.Subscribe(OnViewportChanged);
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (!_isDisposed & isDisposing)
            {
                if (Legend != null)
                {
                    Legend.Remove();
                }

                // The subscription is disposed only on an explicit dispose and only once, because
                // of the _isDisposed guard.
                ViewportSubscription.Dispose();
                Legend = null;
            }

            _isDisposed = true;
            RendererRemoved();
        }

        protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, ILegendFeedEvent evt)
        {
            var legendUpdated = evt as ILegendUpdated;
            if (legendUpdated == null)
            {
                // Removes the legend, if any, so that the next update builds a new one.
                Legend?.Remove();
                Legend = null;
            }
            else
            {
                if (Legend == null || Legend.RequiresRebuild(legendUpdated))
                {
                    Legend?.Remove();
                    Legend = _legendFactory.Create(root, legendUpdated);
                    // A new legend's camera has no size until a viewport event arrives, so the
                    // handler is fed the canvas's current bounds and resolution here.
                    OnViewportChanged(new ViewPortChangedEventArg(
                        new VisibleBounds(_canvas.GetViewBounds(), _canvas.GetViewResolution()), default(bool?)));
                }
                else
                    Legend.UpdateLabel(legendUpdated);

            }

        }

        private void OnViewportChanged(ViewPortChangedEventArg args)
        {
            // No Legend, just return.
            if (Legend == null)
            {
                return;
            }

            // Model extent divided by model units per pixel gives the view size in pixels; for
            // example, 500 units tall at 0.5 units per pixel gives 1000, so the legend camera
            // works in pixels.
            double height = (args.VisibleBounds.VisibleModel.Max.Y - args.VisibleBounds.VisibleModel.Min.Y) /
                            args.VisibleBounds.ModelUnitsPerPixel;
            double width = (args.VisibleBounds.VisibleModel.Max.X - args.VisibleBounds.VisibleModel.Min.X) /
                           (args.VisibleBounds.ModelUnitsPerPixel);
            Legend.UpdateCamera((float)height, (float)width);
        }
    }
}
