using System;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// The entry point of tile view.  This is an active object whose actor is <see cref="TileActorsSupervisor"/> which is responsible for managing
    /// rendering of maps in the tile view.
    /// </summary>
    public sealed class TileDriver : ITileDriver, IDisposable
    {
        private readonly IActiveSystem _activeSystem;

        private readonly Task<ITileActorsSupervisor> _supervisor;

        private readonly IModel _model;

        private bool _isDisposed;

        /// <summary>
        /// Constructor for <see cref="TileDriver"/>.
        /// </summary>
        /// <param name="model">A model that is used for creating empty tile visual object.</param>
        /// <param name="config">Tile service configuration.</param>
        /// <param name="imageFactory">Image factory provided by the host of this class.</param>
        /// <param name="root">The parent of the visual objects that this thing will add.  This can be null.</param>
        public TileDriver(IModel model, ITileServerConfiguration config, IImageFactory imageFactory, IViewObject root = null) : this(ActiveSystem.Create(Status.DoNothing()), new TileDependenciesGrandFactory(), model, config, imageFactory, root)
        {
            
        }

        /// <summary>
        /// Constructor that is used by unit tests.
        /// </summary>
        /// <param name="system">A concreant implementation of <see cref="IActiveSystem"/>.  It is THE ACTIVE SYSTEM.</param>
        /// <param name="factory">Grandest of the factories.</param>
        /// <param name="model">A model that is used for creating empty tile visual object.</param>
        /// <param name="config">Tile service configuration.</param>
        /// <param name="imageFactory">Image factory provided by the host of this class.</param>
        /// <param name="root">The parent of the visual objects that this thing will add.  This can be null.</param>
        internal TileDriver(IActiveSystem system, ITileDependenciesGrandFactory factory, IModel model, ITileServerConfiguration config, IImageFactory imageFactory, IViewObject root)
        {
            var dependencies = factory.Create(model, config, imageFactory, root);
            _model = model;
            _activeSystem = system;
            // Supervisor creation is asynchronous; every later call on it goes through this task.
            _supervisor = _activeSystem.CreateActiveObjectAsync<ITileActorsSupervisor, TileActorsSupervisor, ITileDependenciesFactory>("TileView", dependencies);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TileDriver()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            // Cleanup is done, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }

        public void Install(IEventHandlerHost host)
        {
            // The supervisor is created asynchronously, so installing is chained onto its task. If
            // creation failed, t.Result rethrows as AggregateException inside the continuation.
            _supervisor.ContinueWith(t =>
            {
                t.Result.Install(host);
            });
        }

        public void Uninstall()
        {
            // Stop the actor system before touching the supervisor, then wait for the supervisor
            // task, so the tile cleanup below runs after the system has stopped.
            _activeSystem.StopSystem().ContinueWith(
                task =>
                {
                    _supervisor.ContinueWith(t =>
                    {
                        t.Result.UnInstall();
                        var repository = t.Result.ExposedRegistry.GetInstance<ITileRepository>();
                        using (var transaction = _model.CreateTransaction())
                        {
                            foreach (var cachedTile in repository.GetTiles())
                            {
                                ITile tile;
                                // A cached tile may no longer exist in the model; only the ids
                                // that resolve in this transaction are deleted.
                                var resolveCandidate = transaction.TryResolve(cachedTile.Id, out tile);
                                if (resolveCandidate)
                                {
                                    tile.Delete();
                                }
                            }
                            transaction.CommitAsync();
                        }
                        // Disposing runs last, after the cached tiles are deleted, and marks this
                        // driver as disposed.
                        Dispose();
                    });
                });
        }


        private void Dispose(bool disposing)
        {
            // Repeated calls return early, so disposing more than once stops the system at most
            // once through this method.
            if (_isDisposed) return;
            // Only an explicit Dispose stops the system; the finalizer path skips it, because
            // other managed objects may already be finalized.
            if (disposing) _activeSystem.StopSystem();
            _isDisposed = true;
        }
    }
}
