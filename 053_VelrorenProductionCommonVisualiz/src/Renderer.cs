using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <summary>
    /// Encapsulates the code required to render some part of a feed.
    /// </summary>
    public abstract class Renderer<TFeed, TEvent> : IRenderer<TFeed>
        where TFeed : IFeed<TEvent>
    {
        /// <summary>
        /// Created once in the constructor, so every feed installed through InstallFeed pushes into
        /// the same queue.
        /// </summary>
        private readonly IObserver<TEvent> _observer;
        internal IObserver<TEvent> Observer => _observer;
        private ConcurrentQueue<TEvent> _requestQueue;
        private bool _isDisposed;

        /// <summary>
        /// Renders a single queued event into the drawing.
        /// </summary>
        /// <param name="root">Root <see cref="IViewObject"/> of all drawings.</param>
        protected abstract void Render(IViewObject root, IDrawingCoordinateConverter converter, TEvent ev);

        protected IRendererHost Host { get; private set; }

        protected Renderer() : this(new ConcurrentQueue<TEvent>())
        {
        }

        protected Renderer(ConcurrentQueue<TEvent> queue)
        {
            _requestQueue = queue;
            _observer = new AnonymousObserver<TEvent>(OnEvent);
        }

        ~Renderer()
        {
            Dispose(false);
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (!_isDisposed && isDisposing)
            {
                // A null queue marks the renderer as disposed: OnEvent and Render both return
                // early once it is cleared.
                _requestQueue = null;
                // InstallHost must have run before disposal, because Host is used here without a
                // null check.
                Host.RemoveRenderer(this);
            }
            _isDisposed = true;
        }

        public IDisposable InstallFeed(TFeed feed)
        {
            // The caller owns the returned subscription; disposing it stops this feed without
            // disposing the renderer.
            return feed.Outlet.Subscribe(_observer);
        }

        /// <summary>
        /// Installs the renderer in the hosting application.
        /// </summary>
        /// <param name="host">The drawing.</param>
        public void InstallHost(IRendererHost host)
        {
            Host = host;
            Host.AddRenderer(this); // Renderers registration
        }

        /// <summary>
        /// Renders this instance.
        /// </summary>
        public void Render(IViewObject root, IDrawingCoordinateConverter converter)
        {
            // Events that arrive while the loop runs are drawn in the same pass, since TryDequeue
            // keeps going until the queue is empty.
            if (_requestQueue == null) return;
            while (_requestQueue.TryDequeue(out var ev))
            {
                Render(root, converter, ev);
            }
            // Bounds is worked out on the thread pool after drawing and is not awaited, so it can
            // briefly lag the drawn scene.
            Task.Factory.StartNew(()=>Bounds = GetBounds());
        }

        public virtual IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            // do not implement for most of the renderers
            return Enumerable.Empty<IPickedItem>();
        }

        public virtual IEnumerable<IPickedItem> FindObjects(IBounds<Coordinates2D<ModelCT>> bound)
        {
            // do not implement for most of the renderers
            return Enumerable.Empty<IPickedItem>();
        }

        public virtual int ObjectsCount => 0;

        public virtual void RenderCallback(IDrawingCoordinateConverter converter)
        {
            // do not implement for most of the renderers
        }

        public IBounds<Coordinates2D<ModelCT>> Bounds { get; private set; }

        protected virtual void RequestDrawing()
        {
            // Events arriving before InstallHost would fail here, since Host is still null.
            Host.DrawingRequested(this, false);
        }

        protected virtual void RendererRemoved()
        {
            Host?.RendererRemoved();
        }

        protected virtual IBounds<Coordinates2D<ModelCT>> GetBounds() => null;

        private void OnEvent(TEvent evt)
        {
            // Reads the field once so that Dispose clearing it between the check and Enqueue
            // cannot cause a null dereference.
            var dequeue = _requestQueue;
            if (dequeue == null)
                return;

            dequeue.Enqueue(evt);
            RequestDrawing();
        }
    }
}
