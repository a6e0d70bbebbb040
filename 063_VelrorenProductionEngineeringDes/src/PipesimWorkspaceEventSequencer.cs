/*
 * Extends the base workspace sequencing so that, once a workspace is ready, the presentation
 * event, position, well layout and presentation layout services exist for its default network, and
 * are torn down when it closes. WorkspaceReady builds them after the base step and blocks until
 * the presentation event service first signals. WorkspaceClosed removes and disposes them in
 * reverse dependency order around the base close. The three fields carry the instances between the
 * two calls, so WorkspaceClosed expects WorkspaceReady to have run.
 */
#region using directives
using System.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
#endregion

namespace Velroren.Production.Engineering.Desktop
{
    #region class PipesimWorkspaceEventSequencer
    public class PipesimWorkspaceEventSequencer : WorkspaceEventSequencer
    {
        public override void WorkspaceReady(INuWorkspace workspace)
        {
            base.WorkspaceReady(workspace);
            // The cast requires a production workspace; any other INuWorkspace throws
            // InvalidCastException here.
            var model = ((IProductionWorkspace)workspace).DefaultWorkspaceRoot.Model;
            var network = model.DefaultNetwork;

            this.presentationEventService = new PresentationEventService(network, ViewModel.CurrentDispatcher);
            var initializedEvent = new ManualResetEventSlim();
            // Blocks the calling thread until the service raises its first presentation event, so
            // the service is registered only after that; the subscription is disposed right after
            // the wait.
            using (new PresentationEventSubscription(this.presentationEventService, (s, e) => initializedEvent.Set()))
            {
                initializedEvent.Wait();
            }

            ServiceManager.AddService(typeof(IPresentationEventService), this.presentationEventService);
            ServiceDirectory.GetService<IPositionServiceFactory>().Create(network);
            ServiceManager.AddService(typeof(IWellLayoutSyncService), this.wellLayoutSyncService = new WellLayoutSyncService(network));
            var currentDispatcher = ViewModel.CurrentDispatcher == null ? null : new DispatcherWrapper(ViewModel.CurrentDispatcher);
            // The well layout service is created first because the presentation layout service
            // takes it as a dependency.
            ServiceManager.AddService(typeof(IPresentationLayoutSyncService), this.presentationLayoutSyncService = new PresentationLayoutSyncService(network, currentDispatcher, this.wellLayoutSyncService));
        }

        public override void WorkspaceClosed()
        {
            var model = Model.StandardDomain.Model.GetCurrentModel();
            if (model != null && model.IsGood)
            {
                model.UnSubscribeFromChanges();
            }

            // The presentation layout service is removed first since it holds the well layout
            // service; the presentation event service outlives the base close and is removed last.
            ServiceDirectory.RemoveService(typeof(IPresentationLayoutSyncService));
            this.presentationLayoutSyncService.Dispose();
            this.presentationLayoutSyncService = null;

            ServiceDirectory.RemoveService(typeof(IWellLayoutSyncService));
            this.wellLayoutSyncService.Dispose();
            this.wellLayoutSyncService = null;

            base.WorkspaceClosed();
            ServiceDirectory.RemoveService(typeof(IPresentationEventService));
            this.presentationEventService.Dispose();
            this.presentationEventService = null;
        }

        PresentationEventService presentationEventService;
        IPresentationLayoutSyncService presentationLayoutSyncService;
        IWellLayoutSyncService wellLayoutSyncService;
    }
    #endregion
}
