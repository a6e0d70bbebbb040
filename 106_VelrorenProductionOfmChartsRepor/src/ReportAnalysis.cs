namespace Velroren.Production.Ofm.Charts.Report
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    using Common.ViewModels;
    using Api;
    using Api.PlugIn;
    using Charts.Common.Models;
    using Model;
    using ViewModel;
    using Views;
    using Ofm.Common;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
    using EntityExtensions = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders.EntityExtensions;

    [OfmAnalysis("Report", "", "", "", "Velroren.Production.Ofm.Charts.Report.Properties.Resources/columns_32", "Velroren.Production.Ofm.Charts.Report.Properties.Resources/columns_32", AnalysisInstances.Single)]
    [SuppressMessage("ReSharper", "ReturnTypeCanBeEnumerable.Global")]
    public class ReportAnalysis : Analysis<ReportAnalysis>
    {
        #region Private-Variables

        private ReportViewModel _viewModel;
        private ReportView _view;

        #endregion

        #region Static-Constructors

        static ReportAnalysis()
        {
            ViewModelFactory = new OfmViewModelFactory();

            // Variable Grid Gadgets
            InspectorGadgets.ReportGadgetsRegister.Register();

            // Register OfmObjects and their ViewModels
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase), typeof(CurveViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer), typeof(CurveContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmYAxis), typeof(YAxisViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmReportEntity), typeof(ReportEntityViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmVariableGroup), typeof(ReportVariableGroupViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmEntityColumnContainer), typeof(ReportEntityContainerViewModel));
        }

        #endregion

        #region Static-Properties

        /// <summary>
        /// You can get the view model factory for ReportAnalysis using this field
        /// </summary>
        public static readonly OfmViewModelFactory ViewModelFactory;

        #endregion

        #region Constructors

        public ReportAnalysis()
        {
            // On OFM start-up, this makes sure that the variable substitution dictionary 
            // is correct for any styles and colors being loaded from TEF file
            // Noticed during code analysis work.
            if (OfmServices.WorkspaceFacade != null && OfmServices.WorkspaceFacade is Charts.Common.WorkspaceService)
            {
                ((Charts.Common.WorkspaceService)OfmServices.WorkspaceFacade).BuildVariableDictionary();
            }
            Report = new OfmReport();
        }

        #endregion

        #region Properties

        public OfmReport Report
        {
            get => GetPropertyValue<OfmReport>();
            set => SetPropertyValue(value);
        }

        #endregion

        #region Event-Handling

        /// <summary>
        /// Perform initialisation for the plugin, subscribe to change notifications etc...
        /// </summary>
        /// <param name="status"></param>
        protected override void Initialize(IStatus status)
        {
            // Relies on CreateView having run first, since _view is set only there; if it has not,
            // _view is null and setting DataContext throws.
            _viewModel = new ReportViewModel(Report, _view) { AssociatedAnalysis = this };
            _view.DataContext = _viewModel;

            // These four handlers differ only in the flags they pass: entities-only reloads the
            // selector pane's entities, variables-only reloads its variables, and neither just
            // recalculates results.
            Action<Api.Notification> updateEntitiesOnly = x => GlobalChangeUpdate(true, false);
            Action<Api.Notification> updateVariablesOnly = x => GlobalChangeUpdate(false, true);
            Action<Api.Notification> refreshResultsOnly = x => GlobalChangeUpdate(false, false);
            // Variable changes go through GlobalVariableChangeUpdate so the substitution
            // dictionary is rebuilt before the pane and results refresh.
            Action<Api.Notification> updateVariablesPartial = x => GlobalVariableChangeUpdate(false, true);

            SubscribeToNotifications(updateEntitiesOnly, @"\Category", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\CategoryValue", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\Completion", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\Wellbore", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\PatternSet", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\Pattern", ChangeAction.All);
            SubscribeToNotifications(updateEntitiesOnly, @"\FilterArchive", ChangeAction.All);

            // Global settings changes are treated like entity changes, so the selector pane is
            // rebuilt as for a category or filter change.
            SubscribeToNotifications(updateEntitiesOnly, @"\GlobalSettings", ChangeAction.All);

            // Forecast changes leave entities and variables alone and only need the results
            // recalculated.
            SubscribeToNotifications(refreshResultsOnly, @"\Forecast", ChangeAction.All);
            SubscribeToNotifications(refreshResultsOnly, @"\ForecastCase", ChangeAction.All);
            SubscribeToNotifications(refreshResultsOnly, @"\ForecastPhase", ChangeAction.All);

            // These notifications don't modify the entities, but do update variables
            SubscribeToNotifications(updateVariablesOnly, @"\Unit", ChangeAction.All);

            SubscribeToNotifications(updateVariablesPartial, @"\Variable", ChangeAction.All);
            SubscribeToNotifications(updateVariablesOnly, @"\Multiplier", ChangeAction.All);
            SubscribeToNotifications(updateVariablesOnly, @"\Color", ChangeAction.All);

            // The current filter, entity and entity colour caches are cleared once here so the
            // first update after start-up reads fresh values.
            OfmServices.WorkspaceFacade.ClearCurrentFilterCache();
            OfmServices.WorkspaceFacade.ClearCurrentEntityCache();
            OfmServices.WorkspaceFacade.ClearEntityColorCache();

        }

        private void GlobalVariableChangeUpdate(bool entitiesChanged, bool variablesChanged)
        {
            (OfmServices.WorkspaceFacade as Charts.Common.WorkspaceService)?.BuildVariableDictionary();
            GlobalChangeUpdate(entitiesChanged, variablesChanged);
        }

        private void GlobalChangeUpdate(bool entitiesChanged, bool variablesChanged)
        {
            // The entity properties cache is cleared before updating so the refresh does not reuse
            // values from before the notification. Filter changes call the internal method and
            // skip this step.
            EntityExtensions.ClearEntityPropertiesCache();
            GlobalChangeUpdateInternal(entitiesChanged, variablesChanged);
        }

        private void GlobalChangeUpdateInternal(bool entitiesChanged, bool variablesChanged)
        {
            // Notifications can still arrive before Initialize or after Dispose, so nothing is
            // done without a live view model.
            if ((_viewModel != null) && !_viewModel.IsDisposed)
            {
                _viewModel.UpdateSelectorPane(entitiesChanged, variablesChanged);
                UpdateResultsAndCalculatedVariablesAndSelectedCurves();
            }
        }

        /// <summary>
        /// Until such time as there are performance issues this is a better implementation
        /// </summary>
        /// <param name="isCurrentEntity"></param>
        private void UpdateResultsAndCalculatedVariablesAndSelectedCurves(bool isCurrentEntity = false)
        {
            // The 'is locked' is another mechanism to prevent parts of the code re-acting whilst anothr part of the ReportAnalysis code is busy
            if (IsNoActionRequiredOnViewModel)
            {
                return;
            }
            // This recalc is expensive - only do it if the current entity changes.
            if (isCurrentEntity)
            {
                _viewModel.ReCalculateResultsForEntityChange();
            }
            else
            {
                _viewModel.ReCalculateResults();
            }
            // Variables are usually needed on a change...
            _viewModel.RefreshCalculatedVariables();
        }

        /// <summary>
        /// True when there is no view model yet, it has been disposed, or another update holds it
        /// locked; every recalculation path checks this first.
        /// </summary>
        private bool IsNoActionRequiredOnViewModel => ((_viewModel == null) || _viewModel.IsLocked || _viewModel.IsDisposed);


        /// <summary>
        /// Handle current entity change events
        /// </summary>
        /// <param name="status"></param>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
        }

        /// <summary>
        /// React to current filter changes
        /// </summary>
        /// <param name="status"></param>
        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            // Uses the internal method, so the entity properties cache is kept across filter
            // changes.
            GlobalChangeUpdateInternal(true, false);   // filtering may result in the current entity not being in the filtered set - so this action isn't complete
        }

        /// <summary>
        /// React to current category changes
        /// </summary>
        /// <param name="status"></param>
        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            // Category changes take the same cheaper current-entity recalculation path as a
            // current entity change.
            UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
         }

        #endregion

        #region View-Handling

        /// <summary>
        /// Create the dynamic view content
        /// </summary>
        /// <param name="viewHandleBuilder">Used to create the view</param>
        /// <param name="status"></param>
        /// <returns>The created view</returns>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new ReportView();
            return viewHandleBuilder.SetUIElementHandle(_view);
        }

        protected override void HandleViewSave()
        { }

        #endregion

        #region Disposal

        /// <summary>
        /// Dispose if necessary
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the view model is disposed; the view is released by dropping the reference, and
            // the disposing flag is not checked.
            _viewModel?.Dispose();
            _view = null;
        }
        #endregion

        #region Public-Methods

        /// <summary>
        /// Create the properties to appear on the OFM properties pane and runtime persistence
        /// </summary>
        /// <param name="typeBuilder">Used to register the properties</param>
        protected override void CreateOfmType(OfmTypeBuilder<ReportAnalysis> typeBuilder)
        {
            // Report is persisted with the analysis but hidden from the properties pane and
            // ribbon.
            typeBuilder.AddProperty<OfmReport>(x => x.Report, "Report").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion

    }
}
