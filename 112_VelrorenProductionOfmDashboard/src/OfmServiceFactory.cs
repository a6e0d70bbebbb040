/*
 * Registers the shared service implementations in OfmServices and keeps the workspace-bound ones
 * in step with the host's workspace lifecycle. The constructor publishes itself as Singleton,
 * hooks the opening, opened, reopening, reopened and closing events, and registers the
 * workspace-independent services at once. Reopen events reuse the opening and opened handlers.
 * Workspace facades are added on open and removed on close, and the data caches are cleared both
 * when a workspace is opening and when it is closing. Dispose unhooks the events and removes the
 * independent services.
 */
using System;
using Velroren.Production.Ofm.Common.Interfaces;
using OFMCalcEngine;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Common.Controls.AnnotationControl;
using Velroren.Production.Ofm.Common.Internal;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Plotting;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.Dashboard
{
    public class OfmServiceFactory : IDisposable
    {
        /// <summary>
        /// Kept so the closing handler can close the inspector and the annotation dialog directly.
        /// </summary>
        private SpectorService _spectorService;
        private AnnotationControlService _annotationControlService;

        public OfmServiceFactory()
        {
            // Each new instance overwrites the static reference, so the last one constructed is
            // the one exposed.
            Singleton = this;
            COfmApplicationEvents onEvents = CPluginManager.Instance().ApplicationEvents;
            onEvents.WorkspaceOpening += WorkspaceOpeningHandler;
            onEvents.WorkspaceOpened += WorkspaceOpenedHandler;
            onEvents.WorkspaceReopening += WorkspaceOpeningHandler;
            onEvents.WorkspaceReopened += WorkspaceOpenedHandler;
            onEvents.WorkspaceClosing += WorkspaceClosingHandler;
            RegisterWorkspaceIndependentServices();
        }

        public static OfmServiceFactory Singleton { get; private set; }

        public void WorkspaceOpeningHandler(object sender, EventArgs e)
        {
            AnalysisDataCache.Instance.Clear();
            VariableHelper.ClearStaticVariables();
            // The type well cache is cleared only when it reports that it is initialized.
            if (TypeWellResultCache.Initialized)
            {
                TypeWellResultCache.Instance.Clear();
            }
        }

        public void WorkspaceOpenedHandler(object sender, EventArgs e)
        {
            // Each facade is built on the workspace current when the event fires, so a reopen
            // builds fresh facades for the reopened workspace.
            var allWorkspace = CPluginManager.Instance().CurrentWorkspace;
            OfmServices.AddService<IWorkspaceFacade>(new WorkspaceService(allWorkspace));
            OfmServices.AddService<IAnnotationServicesFacade>(new AnnotationServicesFacade(allWorkspace));
            OfmServices.AddService<IForecastServicesFacade>(new ForecastServicesFacade(allWorkspace));
        }

        public void WorkspaceClosingHandler(object sender, EventArgs e)
        {
            OfmServices.RemoveService<IWorkspaceFacade>();
            OfmServices.RemoveService<IAnnotationServicesFacade>();
            OfmServices.RemoveService<IForecastServicesFacade>();

            _spectorService.CloseInspector();

            _annotationControlService.CloseAnnotationDialog();

            AnalysisDataCache.Instance.Clear();
            VariableHelper.ClearStaticVariables();
            if (TypeWellResultCache.Initialized)
            {
                TypeWellResultCache.Instance.Clear();
            }
            // The ad hoc list is replaced with a new empty list, while the type well list is
            // cleared in place.
            AdHocVariables.AdHocVariableList = new System.Collections.Generic.List<ISelectableItem>();
            TypeWellVariables.TypeWellVariableList.Clear();
        }

        public void Dispose()
        {
            UnregisterWorkspaceIndependentServices();
            COfmApplicationEvents onEvents = CPluginManager.Instance().ApplicationEvents;
            onEvents.WorkspaceOpening -= WorkspaceOpeningHandler;
            onEvents.WorkspaceOpened -= WorkspaceOpenedHandler;
            onEvents.WorkspaceReopening -= WorkspaceOpeningHandler;
            onEvents.WorkspaceReopened -= WorkspaceOpenedHandler;
            onEvents.WorkspaceClosing -= WorkspaceClosingHandler;
        }

        /// <summary>
        /// The inspector and annotation services are stored in fields as well as registered,
        /// because the closing handler uses them directly.
        /// </summary>
        private void RegisterWorkspaceIndependentServices()
        {
            OfmServices.AddService<IMessageBox>(new MessageBoxService {ShowMessageDialog = true});
            OfmServices.AddService<IPluginManagerFacade>(new PluginManagerFacade());
            OfmServices.AddService<IInteractionService>(new InteractionService());
            _spectorService = new SpectorService();
            OfmServices.AddService<ISpectorService>(_spectorService);
            ChartGadgetsRegister.Register();
            _annotationControlService = new AnnotationControlService();
            OfmServices.AddService<AnnotationControlService>(_annotationControlService);
        }

        private void UnregisterWorkspaceIndependentServices()
        {
            OfmServices.RemoveService<IMessageBox>();
            OfmServices.RemoveService<IPluginManagerFacade>();
            OfmServices.RemoveService<ISpectorService>();
            OfmServices.RemoveService<AnnotationControlService>();
        }
    }
}
