using System;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  internal class TileActorsSupervisor : ActiveObject<ITileDependenciesFactory>, ITileActorsSupervisor
  {
    public const string TileService = "TileService";
    public const string TileView = "TileView";

    private ITileView _tileView;
    private ITileService _tileService;
    private IDisposable _viewportSubscription;

    private bool _isDisposed;

    // We need to make sure tile actions get cancelled on system shutdown.
    // Even if user doesn't pan/zoom, tile service might still be queueing requests
    // and because certain tile services tend to slow us down for unusual reasons (well, unusual to us)
    // we need to make sure Eureka cancels those tasks at shutdown.
    // Otherwise it can appear as if the app is hung.
    protected override bool IsSystemShutdownCritical
    {
      get { return true; }
    }

    ITrickleDownRegistry ITileActorsSupervisor.ExposedRegistry
    {
      get { return Registry; }
    }

    /// <summary>
    /// The registrations come first so that the tile service and tile view children created below
    /// can resolve the repository and the strategies from this registry.
    /// </summary>
    protected override void OnStartScheduled(ITileDependenciesFactory factory)
    {
      var repository = factory.CreateRepository();
      Registry.RegisterInstance(repository, typeof(ITileRepository));

      var requestStrategy = factory.CreateRequestStrategy();
      Registry.RegisterInstance(requestStrategy, typeof(ITileRequestStrategy));

      var responseStrategy = factory.CreateResponseStrategy();
      Registry.RegisterInstance(responseStrategy, typeof(ITileResponseStrategy));

      var cleanupStrategy = factory.CreateCleanupStrategy();
      Registry.RegisterInstance(cleanupStrategy, typeof(ITileCleanupStrategy));

      //tile service and tile view are exposed at this layer but created by the factory.
      //this allows consumers to implement their own tile service by extending this base class.
      _tileService = factory.CreateTileService(CreateChildTileServiceScheduled);
      Registry.RegisterInstance(_tileService, typeof(ITileService));

      _tileView = factory.CreateTileView(CreateChildTileViewScheduled);

      // With all-for-one supervision, a failure in either child restarts both, so the service and
      // the view never run out of step.
      SupervisionStrategy = new AllForOneSupervisionStrategy();

      base.OnStartScheduled(factory);
    }

    private ITileService CreateChildTileServiceScheduled(TileServiceInitialization init)
    {
      return this.CreateChildActiveObject<ITileServiceActor, TileService, TileServiceInitialization>(TileService, init);
    }

    private ITileView CreateChildTileViewScheduled()
    {
      return this.CreateChildActiveObject<ITileViewActor, TileView>(TileView);
    }

    public void Install(IEventHandlerHost host)
    {
      ScheduleAction(() => InstallScheduled(host));
    }

    /// <summary>
    /// Safe to call more than once, and before Install has run; it returns early when no
    /// subscription is held.
    /// </summary>
    public void UnInstall()
    {
      if (_viewportSubscription == null)
        return;

      _viewportSubscription.Dispose();
      _viewportSubscription = null;
    }

    /// <summary>
    /// Runs on the actor's own scheduler, so the subscription is only created after the tile view
    /// has been built in OnStartScheduled.
    /// </summary>
    private void InstallScheduled(IEventHandlerHost host)
    {
      _viewportSubscription = host.ViewportChanged.Subscribe(_tileView.ViewportChanged);
    }

    protected override void Dispose(bool disposing)
    {
      // The base disposal runs first and always; the flag only stops this class's own resources
      // from being released twice.
      base.Dispose(disposing);
      if (_isDisposed)
        return;

      if (disposing)
      {
        if (_viewportSubscription != null)
        {
          _viewportSubscription.Dispose();
          _viewportSubscription = null;
        }

        if (_tileView != null)
        {
          _tileView.Dispose();
          _tileView = null;

        }
      }
      _isDisposed = true;
    }
  }
}
