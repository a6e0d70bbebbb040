/*
 * Hosts other analysis types as docked panels inside one analysis and keeps those panels in step
 * with host notifications. CreateView builds the view first; Initialize then makes a dock control
 * manager for each allowed analysis type, wraps the accepted managers in a view model and binds it
 * to that view. After that, plugin-change events addressed to this dashboard's guid drive
 * deleting, renaming, full-screen, copying and printing of the docked controls. The child analyses
 * behind the panels live in the persisted ChildAnalyses list, which the create and delete helpers
 * maintain. Dispose tears down the view model, the view, the cached request and the event
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Dashboard.ViewModels;
using Velroren.Production.Ofm.Dashboard.Views;
using Velroren.Production.Ofm.PrintManager;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Dashboard
{
    /// <summary>
    /// Represent the dashboard of Ofm. This analysis plugin entry point
    /// </summary>
    [OfmAnalysis("Analysis ", "", "", "", "", "", AnalysisInstances.SingleSelection)]
    public partial class DashboardAnalysis : Api.PlugIn.Analysis<DashboardAnalysis>
    {
        #region private members

        /// <summary>
        /// Assigned in CreateView and dereferenced without a check in Initialize, so CreateView has
        /// to run before Initialize.
        /// </summary>
        internal DashboardView _view;
        /// <summary>
        /// Stays null until Initialize. The host callbacks use null-conditional calls so they do
        /// nothing before then, and Dispose treats null as nothing to tear down.
        /// </summary>
        private DashboardViewModel _viewModel = null;
        /// <summary>
        /// Filled in Initialize with the managers that initialized successfully, and later walked
        /// to find the manager that owns a control being removed.
        /// </summary>
        private readonly List<DockControlManager> _dockControlManagers;
        private readonly DelayedActionInvoker ActiveGadgetRefreshInvoker;

        #endregion

        #region properties

        /// <summary>
        /// Reads and writes the process-wide GlobalData instance, so the recent colours are shared
        /// rather than stored with this analysis.
        /// </summary>
        public List<Color> RecentColors
        {
            get { return GlobalData.Instance.RecentColors; }

            set
            {
                GlobalData.Instance.RecentColors = value;
            }
        }

        /// <summary>
        /// Stored in the analysis property bag under a key that equals the property name.
        /// CreateOfmType registers it hidden from the properties pane and the ribbon, and the three
        /// properties below work the same way.
        /// </summary>
        public string DashboardLayout
        {
            get { return GetPropertyValue<string>("DashboardLayout"); }
            set { SetPropertyValue(value, "DashboardLayout"); }
        }

        public AnnotationFilterModel AnnotationFilterModel
        {
            get { return GetPropertyValue<AnnotationFilterModel>("AnnotationFilterModel"); }
            set { SetPropertyValue(value, "AnnotationFilterModel"); }
        }

        /// <summary>
        /// Holds the child analyses behind the panels. CreateDashboardChildAnalysis adds to it,
        /// DeleteDashboardAnalysis removes and disposes entries, and the rename event updates their
        /// names.
        /// </summary>
        public OfmList<Api.PlugIn.Analysis> ChildAnalyses
        {
            get { return GetPropertyValue<OfmList<Api.PlugIn.Analysis>>("ChildAnalyses"); }
            set { SetPropertyValue(value, "ChildAnalyses"); }
        }

        public bool IsDisplayMode
        {
            get { return GetPropertyValue<bool>("IsDisplayMode"); }
            set { SetPropertyValue(value, "IsDisplayMode"); }
        }

        private ISpectorService SpectorService { get { return OfmServices.SpectorService; } }
        #endregion

        #region overridden from OfmType

        /// <summary>
        /// Each allowed analysis type is tried on its own. A type whose manager fails to
        /// initialize, or throws, is reported in an error dialog and skipped, so the dashboard
        /// still opens with the remaining types.
        /// </summary>
        protected override void Initialize(IStatus status)
        {
            // add ofm child analyses as the panels of dashboard
            foreach (AnalysisType analysisType in OfmServices.PluginManagerFacade.AvailableAnalysisTypes())
            {
                if (AnalysisTypeFilter.IsAllowed(analysisType))
                {
                    try
                    {
                        var dockControlManager = new AnalysisDockControlManager(this, analysisType);
                        if (dockControlManager.Initialize())
                        {
                            _dockControlManagers.Add(dockControlManager);
                            // Every accepted manager gets the same shared list as its Parent.
                            dockControlManager.Parent = _dockControlManagers;
                        }
                        else
                        {
                            OfmServices.MessageBoxService.ShowErrorDialog(String.Format("Failed to support analysis '{0}' in dashboard. ", analysisType.Name), "Initialize dashboard");
                        }
                    }
                    catch (Exception exception)
                    {
                        OfmServices.MessageBoxService.ShowErrorDialog(String.Format("Failed to support analysis '{0}' in dashboard. \n{1}", analysisType.Name, exception.Message), "Initialize dashboard");
                    }
                }
            }

            // Built after the loop so the view model receives every manager that was accepted.
            _viewModel = new DashboardViewModel(this, _dockControlManagers);

            _view.DataContext = _viewModel;

            // Removed again in Dispose.
            OfmServices.PluginManagerFacade.PluginChanged += PluginManagerFacade_PluginChanged;

            // Any add, edit or delete under the \Debug notification path calls GlobalChangeUpdate.
            this.SubscribeToNotifications(_ =>
                                   {
                                       GlobalChangeUpdate();
                                   }, @"\Debug", Api.ChangeAction.Delete | Api.ChangeAction.Edit | Api.ChangeAction.Add);

            // Any add, edit or delete under \Completion clears the workspace filter and entity
            // colour caches so they are rebuilt on next use.
            this.SubscribeToNotifications(_ =>
            {
                OfmServices.WorkspaceFacade.ClearCurrentFilterCache();
                OfmServices.WorkspaceFacade.ClearEntityColorCache();
            }, @"\Completion", Api.ChangeAction.Delete | Api.ChangeAction.Edit | Api.ChangeAction.Add);
        }

        /// <summary>
        /// The event reaches every dashboard, so the guid check leaves the work to the one named in
        /// the arguments. Controls are matched by header title equal to the original name, and when
        /// several share that title the first one wins.
        /// </summary>
        void PluginManagerFacade_PluginChanged(object sender, Common.Interfaces.PluginChangeArguments e)
        {
            if (e.DashBoardGuid != StringGuid)
                return;

            switch (e.Change)
            {
                case EventType.Delete:
                    var removeCtrl = _viewModel.DockControls.FirstOrDefault(x => (x as IDockControl).HeaderTitle == e.ChildAnalysisOriginalName);
                    if (removeCtrl != null)
                    {
                        foreach (var dockControlManager in _dockControlManagers)
                        {
                            // Each manager is asked to remove the control. Whenever one reports
                            // success, the control is also taken out of the view model's
                            // collection.
                            if (dockControlManager.RemoveDockControl(removeCtrl, true))
                            {
                                _viewModel.DockControls.Remove(removeCtrl);
                            }
                        }
                    }
                    break;
                case EventType.Rename:
                    var renamedCtrl = _viewModel.DockControls.FirstOrDefault(x => (x as IDockControl).HeaderTitle == e.ChildAnalysisOriginalName);
                    if (renamedCtrl != null)
                    {
                        (renamedCtrl as IDockControl).HeaderTitleNoEvent = e.ChildAnalysisNewName;
                        // After the panel title changes, the first child analysis with the old
                        // name is renamed so the stored name matches the panel.
                        foreach (var entityAnalysis in ChildAnalyses)
                        {
                            var analysis = entityAnalysis as Api.PlugIn.Analysis;
                            if (analysis != null && analysis.Name == e.ChildAnalysisOriginalName)
                            {
                                analysis.Name = e.ChildAnalysisNewName;
                                break;
                            }
                        }
                    }
                    break;
                case EventType.FullScreen:
                    var activeCtrl = _viewModel.DockControls.FirstOrDefault(x => (x as IDockControl).HeaderTitle == e.ChildAnalysisOriginalName) as IDockControl;
                    // Full screen is switched off and every control is deactivated first. It is
                    // switched back on only when a control matches, so an unknown name leaves the
                    // normal layout with nothing active.
                    _view.ViewPortControl.FullScreen = false;
                    foreach (IDockControl ctrl in _viewModel.DockControls)
                        ctrl.IsActive = false;
                    if (activeCtrl != null)
                    {
                        activeCtrl.IsActive = true;
                        _view.ViewPortControl.FullScreen = true;
                    }
                    break;
                case EventType.Copy:
                    {
                        // Exceptions thrown by the copy are caught here and not shown to the user.
                        try
                        { 
                            _view.CopyAnalysis(e.ChildAnalysisOriginalName);
                        }
                        catch (Exception ex) 
                        { 
                            string s = ex.Message; 
                        }
                        break;
                    }
                case EventType.Print:
                    // While the whole dashboard is being printed the view prints everything.
                    // Otherwise only the active dock control prints, and only if it implements
                    // IPrintable.
                    if (PrintController.Instance.IsPrintingDashboard)
                    {
                        if (_view != null) 
                            _view.Print();
                    }
                    else
                    {
                        var dc = _viewModel.GetActiveDockControl();
                        if (dc != null)
                        {
                            var dockControl = dc as IPrintable;
                            if (dockControl != null)
                            {
                                dockControl.Print();
                            }
                        }
                    }
                    break;
                // AutoSave is accepted but needs no action here.
                case EventType.AutoSave:
                    break;
            }
        }
        /// <summary>
        /// Each host notification is forwarded to the view model, and skipped if Initialize has not
        /// run yet.
        /// </summary>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            _viewModel?.HandleCurrentEntityChanged();
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            _viewModel?.HandleCurrentFilterChanged();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            _viewModel?.HandleCurrentCategoryChanged();
        }

        protected override void HandleViewSave()
        {
            _viewModel?.Save();
        }

        /// <summary>
        /// Does nothing when called from a finalizer or when Initialize never built a view model.
        /// Otherwise the view model is disposed before the view, then the cached last request is
        /// cleared, the event is unhooked and the persisted references are dropped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_viewModel == null || !disposing) return;

            _viewModel.Dispose();

            _view.Dispose();
            AnalysisDataCache.Instance.ClearLastRequest();

            OfmServices.PluginManagerFacade.PluginChanged -= PluginManagerFacade_PluginChanged;
            AnnotationFilterModel = null;
            ChildAnalyses = null;

            // Forces a collection and waits for finalizers, ignoring any exception, then collects
            // once more to reclaim objects released by those finalizers.
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception) { }

            GC.Collect();
        }

        /// <summary>
        /// Only creates and registers the view here; its DataContext is set later in Initialize.
        /// </summary>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new DashboardView();
            return viewHandleBuilder.SetUIElementHandle(_view);
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Declares the four persisted properties, all hidden from the properties pane and the
        /// ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder<DashboardAnalysis> typeBuilder)
        {
            typeBuilder.AddProperty<string>(x => x.DashboardLayout)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty<AnnotationFilterModel>(x => x.AnnotationFilterModel)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty<OfmList<Api.PlugIn.Analysis>>(x => x.ChildAnalyses)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty<bool>(x => x.IsDisplayMode)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Create dashboard child analysis.
        /// If dashboard child analysis cannot find in analysis cache, create should new one.
        /// Otherwise, return existing dashboard child analysis.
        /// </summary>
        /// <param name="analysisType"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal Api.PlugIn.Analysis CreateDashboardChildAnalysis(AnalysisType analysisType)
        {
            // A static type is matched against existing children by full type name and reused; any
            // other type gets a new child each call. For example, asking for the same static type
            // twice returns one instance and ChildAnalyses grows by one only. On an exception the
            // error is shown and null is returned, so callers must handle null.
            try
            {
                if (analysisType.IsStatic)
                {
                    var analysis = ChildAnalyses.FirstOrDefault(x => x.GetType().FullName.Equals(analysisType.Type.FullName)) as Api.PlugIn.Analysis;

                    if (analysis != null)
                        return analysis;
                }

                var child = OfmServices.PluginManagerFacade.CreateChildAnalysis(analysisType, StringGuid);

                ChildAnalyses.Add(child);

                return child;
            }
            catch (Exception ex)
            {
                OfmServices.MessageBoxService.ShowErrorDialog(string.Format("Failed to create the child analysis for type {0} of dashboard.\n{1}", analysisType.Name, ex.Message), "Create view port");
            }

            return null;
        }

        /// <summary>
        /// Delete dashboard child analysis when user click Close button on UI.
        /// </summary>
        /// <param name="analysis"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal void DeleteDashboardAnalysis(Api.PlugIn.Analysis analysis)
        {
            // An analysis that is not in the list is ignored, so it is neither removed nor
            // disposed.
            try
            {
                if (ChildAnalyses.Contains(analysis))
                {
                    ChildAnalyses.Remove(analysis);
                    analysis.Dispose();
                }
            }
            catch (Exception ex)
            {
                OfmServices.MessageBoxService.ShowErrorDialog(ex.Message, "Delete view");
            }
        }

        /// <summary>
        /// If 'Add view port' toolstrip clicked, new panel will be created. Then replace the current dock control of view model
        /// To fit current new one
        /// </summary>
        internal void UpdateSelectedControl(Control control)
        {
            // Dereferences the view model, so Initialize must have run first.
            _viewModel.ReplaceCommandViewWithCurrent(control);
        }
        #endregion

        /// <summary>
        /// Seeds an empty annotation filter and an empty child list.
        /// </summary>
        private void Initialize()
        {
            AnnotationFilterModel = new AnnotationFilterModel();
            ChildAnalyses = new OfmList<Api.PlugIn.Analysis>();
        }
    }
}
