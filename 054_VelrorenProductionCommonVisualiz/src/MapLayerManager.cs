using System;
using System.Linq;
using System.Reactive.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a layer manager for map content.
    /// </summary>
    public abstract class MapLayerManager : LayerManager
    {
        /// <summary>
        /// Kept so the throttled viewport stream can be disposed; the constructor always installs
        /// it.
        /// </summary>
        internal IDisposable ViewportSubscription { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLayerManager"/> class.
        /// </summary>
        /// <param name="canvas">Displays the contents of the associated model.</param>
        protected MapLayerManager(ICanvas canvas)
        {
            // Called from the base constructor, so a derived override of OnViewportChanged may run
            // before the derived constructor completes.
            ViewportSubscription = InstallEventHost(canvas.EventHandlerHost);
        }

        internal IDisposable InstallEventHost(IEventHandlerHost host)
        {
            // Join a group of events into one event. Viewport change events are collected 
            // into groups that close 1/2 second after their first event, and only the last 
            // event of each group is handled.
            return host.ViewportChanged
                .GroupByUntil(x => 1, x => Observable.Timer(TimeSpan.FromMilliseconds(500)))
                .SelectMany(x => x.ToArray())
                .Subscribe(args => OnViewportChanged(args.Last()));
        }

        /// <summary>
        /// Invoked when the host viewport is changed.
        /// </summary>
        /// <param name="args">Describes how the viewport size is changing.</param>
        protected virtual void OnViewportChanged(ViewPortChangedEventArg args)
        {}
    }
}
