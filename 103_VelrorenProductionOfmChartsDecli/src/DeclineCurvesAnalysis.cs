namespace Velroren.Production.Ofm.Charts.DeclineCurves
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Models;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
    using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
    using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
    using Velroren.Production.Ofm.Charts.DeclineCurves.InspectorGadgets;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
    using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Utilities;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Charts.DeclineCurves;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
    using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
    using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;

    /// <summary>
    /// OFM Decline Analysis
    /// </summary>
    [OfmAnalysis("Decline Curves", "", "", "", "Velroren.Production.Ofm.Charts.DeclineCurves.Properties.Resources/DCA", "Velroren.Production.Ofm.Charts.DeclineCurves.Properties.Resources/DCA", AnalysisInstances.Multiple)]
    public class DeclineCurvesAnalysis : Analysis<DeclineCurvesAnalysis>
    {
        /// <summary>
        /// View model register.
        /// </summary>
        public static readonly OfmViewModelFactory ViewModelFactory = new OfmViewModelFactory();

        /// <summary>
        /// The delayed case change action
        /// </summary>
        private readonly DelayedActionInvoker delayedCaseChangeAction;

        /// <summary>
        /// The delayed forecast change action
        /// </summary>
        private readonly DelayedActionInvoker delayedForecastChangeAction;

        /// <summary>
        /// The delayed phase change action
        /// </summary>
        private readonly DelayedActionInvoker delayedPhaseChangeAction;

        /// <summary>
        /// The view.
        /// </summary>
        private DcaView view;

        /// <summary>
        /// The reference to the view model.
        /// </summary>
        internal DcaViewModel viewModel;

        /// <summary>
        /// Whether the filter changed or not. Set to true in the filter changed event and false after changing curved marked as sensitive to filter changes.
        /// </summary>
        private bool filterChanged;

        /// <summary>
        /// Initializes static members of the <see cref="DeclineCurvesAnalysis"/> class.
        /// </summary>
        static DeclineCurvesAnalysis()
        {
            // Registers the line gadgets before the factory mappings below, so they are in place
            // the first time any instance of this analysis is created.
            DcaLineGadgetsRegister.Register();

            // Each call maps a model type to the view model type the factory builds for it.
            // Inspector pick info passes this factory along, so a curve model with no mapping here
            // gets no view model in the inspector.
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmYAxis), typeof(ChartYAxisViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer), typeof(CurveContainer));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmDcaCurveContainer), typeof(ChartCurveContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase), typeof(Curve));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmDcaCurveBase), typeof(ChartCurveViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(ParameterOptionModel), typeof(ParameterOption));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeclineCurvesAnalysis"/> class.
        /// </summary>
        public DeclineCurvesAnalysis()
        {
            // The variable dictionary is only built when the facade is the concrete
            // WorkspaceService. Any other facade, or none at all, skips this step without failing.
            if (OfmServices.WorkspaceFacade != null && OfmServices.WorkspaceFacade is WorkspaceService)
            {
                ((WorkspaceService)OfmServices.WorkspaceFacade).BuildVariableDictionary();
            }

            // The graph is created in the constructor because Initialize reads DcaLineGraph to
            // build the view model. The legend sits docked at the bottom with a 350 unit height.
            this.DcaLineGraph = new OfmDcaGraph();
            this.DcaLineGraph.DcaLegend.LegendPosition = DockLegend.DockLegendPosition.Bottom.ToString();
            this.DcaLineGraph.DcaLegend.BottomHeight = 350d;

            // Forecast, case and phase notifications can arrive in bursts. Each one goes through
            // its own delayed invoker, so a burst leads to a deferred rebuild instead of one
            // rebuild per notification.
            this.delayedForecastChangeAction = new DelayedActionInvoker(this.ForecastChangeUpdateInternal);
            this.delayedCaseChangeAction = new DelayedActionInvoker(this.CaseChangeUpdateInternal);
            this.delayedPhaseChangeAction = new DelayedActionInvoker(this.PhaseChangeUpdateInternal);
        }

        /// <summary>
        /// Gets the current services facade instance from OfmServices structure.
        /// </summary>
        public static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// Gets the forecast service.
        /// </summary>
        public static IForecastServicesFacade ForecastService => OfmServices.DcaForecastServicesFacade;

        /// <summary>
        /// Gets the interaction service.
        /// </summary>
        public static IInteractionService InteractionService => OfmServices.InteractionService;

        /// <summary>
        /// Gets the spector service.
        /// </summary>
        public static ISpectorService SpectorService => OfmServices.SpectorService;

        /// <summary>
        /// Gets the message box service.
        /// </summary>
        public static IMessageBox MessageBoxService => OfmServices.MessageBoxService;

        /// <summary>
        /// Gets the plugin service.
        /// </summary>
        public static IPluginManagerFacade PluginService => OfmServices.PluginManagerFacade;

        /// <summary>
        /// Gets or sets the DCA line graph.
        /// </summary>
        public OfmDcaGraph DcaLineGraph
        {
            get
            {
                return this.GetPropertyValue<OfmDcaGraph>(nameof(this.DcaLineGraph));
            }

            set
            {
                this.SetPropertyValue(value, nameof(this.DcaLineGraph));
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not an update can proceed.
        /// </summary>
        private bool IsNoActionRequiredOnViewModel => this.viewModel == null || this.viewModel.IsLocked || this.viewModel.IsDisposed;

        /// <summary>
        /// Called just after the analysis has been constructed. Typically used in a plug-in for custom setup to occurs.
        /// </summary>
        /// <param name="status">Returns whether the import succeeded or not and any applicable messages.</param>
        protected override void Initialize(IStatus status)
        {
            // This relies on CreateView having run first. If this.view were still null, the
            // DataContext assignment below would throw.
            this.viewModel = new DcaViewModel(this, this.DcaLineGraph, this.view);

            // Make sure the both the this.view and this.viewModel are create before binding, else viewModel will equal null.
            this.view.DataContext = this.viewModel;

            // Changes to structure or filter archives clear the entity property cache and rebuild
            // every chart.
            this.SubscribeToNotifications(x => this.GlobalChangeUpdate(), "\\Category", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalChangeUpdate(), "\\CategoryValue", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalChangeUpdate(), "\\Completion", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalChangeUpdate(), "\\Wellbore", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalChangeUpdate(), "\\FilterArchive", ChangeAction.All);

            // Forecast, case and phase changes are routed through delayed invokers instead of a
            // full rebuild.
            this.SubscribeToNotifications(x => this.ForecastChangeUpdate(), "\\Forecast", ChangeAction.All);
            this.SubscribeToNotifications(x => this.CaseChangeUpdate(), "\\ForecastCase", ChangeAction.All);
            this.SubscribeToNotifications(x => this.PhaseChangeUpdate(), "\\ForecastPhase", ChangeAction.All);

            // Changes to unit, variable, multiplier and color rebuild the variable dictionary and
            // drop the cached decline variables before the charts are rebuilt. A full rebuild on
            // its own would still use the stale values.
            this.SubscribeToNotifications(x => this.GlobalVariableChangeUpdate(), "\\Unit", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalVariableChangeUpdate(), "\\Variable", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalVariableChangeUpdate(), "\\Multiplier", ChangeAction.All);
            this.SubscribeToNotifications(x => this.GlobalVariableChangeUpdate(), "\\Color", ChangeAction.All);

            this.SubscribeToNotifications(x => this.GlobalSettingsUpdate(), "\\GlobalSettings", ChangeAction.All);
        }

        /// <summary>
        /// Must be overridden by analysis when wanting to respond to a plot setting window app setting save or global settings save.
        /// </summary>
        private void GlobalSettingsUpdate()
        {
            // Working parameters are reset first, so the variable rebuild that follows computes
            // with the new settings.
            DeclineCurveHelper.ResetDcaWorkingParameters(this.viewModel.MultiChartViewModels.ToRateContainers(), false);
            this.GlobalVariableChangeUpdate();
        }

        /// <summary>
        /// Must be overridden by analysis when wanting to respond to a plot setting window app setting save or global settings save.
        /// </summary>
        private void GlobalVariableChangeUpdate()
        {
            (OfmServices.WorkspaceFacade as WorkspaceService)?.BuildVariableDictionary();
            // Cached decline variables must be cleared after the dictionary is rebuilt and before
            // BuildMultiCharts. Otherwise the charts would be drawn with the old units or
            // multipliers.
            this.viewModel.ClearCachedDeclineVariables();
            this.GlobalChangeUpdateInternal();
        }

        /// <summary>
        /// Clears the results series data cache and then updates the graphs appropriately.
        /// </summary>
        private void GlobalChangeUpdate()
        {
            // The entity property cache is cleared before the rebuild so the charts read the
            // changed entities and not cached values.
            CustomSeries.CurveSeries.Builders.EntityExtensions.ClearEntityPropertiesCache();
            this.GlobalChangeUpdateInternal();
        }

        /// <summary>
        /// Refreshes the curves.
        /// </summary>
        private void GlobalChangeUpdateInternal()
        {
            // Notifications can still arrive after disposal or before Initialize has run. This
            // guard keeps the rebuild from touching a dead view model or a null one.
            if (this.viewModel == null || this.viewModel.IsDisposed)
            {
                return;
            }

            // The true argument requests a full rebuild of all multi-charts.
            this.viewModel.BuildMultiCharts(true);
        }

        /// <summary>
        /// Updates the forecast curves.
        /// </summary>
        private void ForecastChangeUpdate()
        {
            this.delayedForecastChangeAction.InvokeDelayed(this.ForecastChangeUpdateInternal);
        }

        /// <summary>
        /// Updates the forecast curves.
        /// </summary>
        private void ForecastChangeUpdateInternal()
        {
            // A delayed call can fire after Dispose, so the view model is checked here again.
            if (this.viewModel == null || this.viewModel.IsDisposed)
            {
                return;
            }

            // Cases are refreshed before the series data is rebuilt, so the rebuilt data reflects
            // the current forecast cases.
            this.viewModel.UpdateCases();
            this.viewModel.RebuildSeriesData();

            foreach (var chartViewModel in this.viewModel.MultiChartViewModels)
            {
                DataChartControl chart;
                // Only charts already present in the view's dictionary are regenerated. A chart
                // view model with no control yet is skipped.
                if (this.view.Charts.chartDictionary.TryGetValue(chartViewModel.Id, out chart))
                {
                    chart.GenerateCurveSeries(chartViewModel, false, false);
                }
            }
        }

        /// <summary>
        /// Updates the selected cases.
        /// </summary>
        private void CaseChangeUpdate()
        {
            this.delayedCaseChangeAction.InvokeDelayed(this.CaseChangeUpdateInternal);
        }

        /// <summary>
        /// Updates the selected cases.
        /// </summary>
        private void CaseChangeUpdateInternal()
        {
            if (this.viewModel == null || this.viewModel.IsDisposed)
            {
                return;
            }

            this.viewModel.UpdateCases();
            // Inputs that refer to cases that no longer exist are removed once the case list has
            // been updated.
            this.viewModel.CleanUpMissingInputs(false);
        }

        /// <summary>
        /// Updates the selected phase so selection tile can refresh
        /// </summary>
        private void PhaseChangeUpdate()
        {
            this.delayedPhaseChangeAction.InvokeDelayed(this.PhaseChangeUpdateInternal);

            // This runs at once, on every notification, without waiting for the delayed phase
            // update. It has no null or dispose check, unlike the internal handler.
            this.viewModel.CleanUpMissingInputs(false);
        }

        /// <summary>
        /// Updates the selected phase so selection tile can refresh
        /// </summary>
        private void PhaseChangeUpdateInternal()
        {
            if (this.viewModel == null || this.viewModel.IsDisposed)
            {
                return;
            }

            this.viewModel.UpdatePhases();
        }

        /// <summary>
        /// Called just after the entity selection is changed.
        /// </summary>
        /// <param name="isCurrentEntity">If set to <c>true</c> this is the current entity changed.</param>
        private void UpdateResultsAndCalculatedVariablesAndSelectedCurves(bool isCurrentEntity)
        {
            // This skips the update while the view model is missing, locked or disposed.
            if (this.IsNoActionRequiredOnViewModel)
            {
                return;
            }

            // Mark associated filter curves as needing rebuild
            if (this.filterChanged)
            {
                // Only containers of filter type depend on the filter. They are flagged for a UI
                // rebuild once, and the flag is then cleared, so later entity changes do not flag
                // them again.
                var filterCurves =
                    this.viewModel.MultiChartViewModels.ToContainers().Where(x => x.ContainerType == CurveContainerType.Filter)
                        .OfType<CurveContainer>();
                foreach (var curveContainerViewModel in filterCurves)
                {
                    curveContainerViewModel.NeedsUiRebuild = true;
                }

                this.filterChanged = false;
            }

            // When the current entity changes, only that entity's series are rebuilt. Otherwise
            // all series data is rebuilt.
            if (isCurrentEntity)
            {
                this.viewModel.RebuildSeriesDataForCurrentEntity(true, false);
            }
            else
            {
                this.viewModel.RebuildSeriesData();
            }
        }

        /// <summary>
        /// Called just after the current entity selection is changed.
        /// </summary>
        /// <param name="status">Returns whether the import succeeded or not and any applicable messages.</param>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            this.UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
        }

        /// <summary>
        /// Called just after the current filter is changed.
        /// </summary>
        /// <param name="status">Returns whether the import succeeded or not and any applicable messages.</param>
        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            // The flag is set here and consumed by the next entity update, which marks the filter
            // curves for rebuild.
            this.filterChanged = true;

            // The last entity cache is cleared before the rebuild so series are not reused from
            // the previous filter.
            this.viewModel.ClearLastEntityCache();

            this.GlobalChangeUpdateInternal();

            // The editor is updated after the charts have been rebuilt for the new filter.
            this.viewModel.UpdateEditorForCurrentFilterChanged();
        }

        /// <summary>
        /// Gets call on analysis when the current category is changed.
        /// </summary>
        /// <param name="status">Returns whether the import succeeded or not and any applicable messages.</param>
        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            this.UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
        }

        /// <summary>
        /// Called just after the analysis has been constructed. Typically used in a plug-in for custom setup to occurs.
        /// </summary>
        /// <param name="viewHandleBuilder">The view handle builder.</param>
        /// <param name="status">Returns whether the import succeeded or not and any applicable messages.</param>
        /// <returns>
        ///     Returns an UIElement.
        /// </returns>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            // The view must exist before Initialize, which binds the view model to it.
            this.view = new DcaView();

            return viewHandleBuilder.SetUIElementHandle(this.view);
        }

        /// <summary>
        /// Performs the save of the view if applicable.
        /// </summary>
        protected override void HandleViewSave()
        {
            // Not currently needed as we do not save process individual plot groups.
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The view model and the delayed invokers are disposed, so pending delayed updates are
            // released along with the analysis.
            this.viewModel?.Dispose();
            this.delayedCaseChangeAction?.Dispose();
            this.delayedForecastChangeAction?.Dispose();
            this.delayedPhaseChangeAction?.Dispose();
            
            // If the view is left as not null then it will prevent adding the curves back in depending upon the API calls.
            this.view = null;
        }

        /// <summary>
        /// A Handler that is called when the plugin wants to the application to generate an informational gadget about the contents of your analysis.
        /// </summary>
        /// <returns>This method may return an empty enumerable but must never be null.</returns>
        public override IList<InspectorItem> AnalysisToItemList()
        {
            var itemsList = new List<InspectorItem>();

            // Without a view model the list is empty. It is never null, which keeps the contract
            // of this method.
            if (this.viewModel == null)
            {
                return itemsList;
            }

            var pickInfo = DeclineCurvesAnalysis.GetPickInfoFromSeriesViewModel(this.viewModel,  this.viewModel.AssociatedAnalysis, "Chart Area");
            itemsList.Add(new InspectorItem("Chart Area", pickInfo));

            pickInfo = DeclineCurvesAnalysis.GetPickInfoFromSeriesViewModel(this.viewModel.LegendViewModel,  this.viewModel.AssociatedAnalysis, "Legend");
            itemsList.Add(new InspectorItem("Legend", pickInfo));

            pickInfo = DeclineCurvesAnalysis.GetPickInfoFromSeriesViewModel(this.viewModel.XAxisDate,  this.viewModel.AssociatedAnalysis, DataChartControlExtensions.XAxisDateName, new Dictionary<string, object> { { "AnalysisDataOptions", this.viewModel } });
            itemsList.Add(new InspectorItem(DataChartControlExtensions.XAxisDateName, pickInfo));

            pickInfo = DeclineCurvesAnalysis.GetPickInfoFromSeriesViewModel(this.viewModel.XAxisNumeric, this.viewModel.AssociatedAnalysis, DataChartControlExtensions.XAxisNumericName, new Dictionary<string, object> { { "AnalysisDataOptions", this.viewModel } });
            itemsList.Add(new InspectorItem(DataChartControlExtensions.XAxisNumericName, pickInfo));

            // Y axes are numbered from 1 in the order MultiChartViewModels yields them. With three
            // axes the labels are "Y Axis 1" to "Y Axis 3".
            var yaxisCollection = this.viewModel.MultiChartViewModels.ToYAxes().ToList();
            var i = 1;
            foreach (var chartYaxisViewModel in yaxisCollection)
            {
                pickInfo = DeclineCurvesAnalysis.GetPickInfoFromSeriesViewModel(chartYaxisViewModel, this.viewModel.AssociatedAnalysis, "Y Axis " + i);
                itemsList.Add(new InspectorItem("Y Axis " + i, pickInfo));
                i++;
            }

            var curveList = new List<InspectorItem>();
            var scriptedCurveList = new List<InspectorItem>();

            foreach (var chartYaxisViewModel in yaxisCollection)
            {
                foreach (var curveContainerViewModel in chartYaxisViewModel.CurveContainers.OfType<ICurveContainer>())
                {
                    foreach (var curveViewModel in curveContainerViewModel.GetCurves())
                    {
                        var model = curveViewModel;

                        // Curves with no display title are left out, since the title is used as
                        // the inspector label.
                        if (model == null || string.IsNullOrEmpty(model.DisplayTitle))
                        {
                            continue;
                        }

                        var extraItems = new Dictionary<string, object> { { "GraphViewModelBase", this.viewModel }, { "IYAxisViewModel", chartYaxisViewModel } };

                        pickInfo = new PickInfo(curveViewModel)
                        {
                            ChartName = this.viewModel.AssociatedAnalysis.Name,
                            ObjectName = model.DisplayTitle,
                            ImageSource = ImageUtility.GetAnalysisImage<DeclineCurvesAnalysis>(),
                            ExtraDataItems = { { "Analysis", this.viewModel.AssociatedAnalysis }, { "Factory", ViewModelFactory } }
                        };

                        // add extra items to the pick info
                        foreach (var extra in extraItems)
                        {
                            // Entries from extraItems overwrite any existing key with the same
                            // name rather than throwing on a duplicate.
                            pickInfo.ExtraDataItems[extra.Key] = extra.Value;
                        }

                        // Chart curves and scripted line curves go into separate lists. All chart
                        // curves are listed first, then all scripted curves. A curve that matches
                        // neither type is not listed.
                        if (curveViewModel is ChartCurveViewModel)
                        {
                            curveList.Add(new InspectorItem(model.DisplayTitle, pickInfo));
                        }

                        if (curveViewModel is LineCurveViewModel)
                        {
                            scriptedCurveList.Add(new InspectorItem(model.DisplayTitle, pickInfo));
                        }
                    }
                }
            }

            itemsList.AddRange(curveList);
            itemsList.AddRange(scriptedCurveList);

            return itemsList;
        }

        /// <summary>
        /// Gets the pick information.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="analysis">The analysis.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="extraItems">The extra data items.</param>
        /// <returns>
        /// The pick info based on the model.
        /// </returns>
        public static PickInfo GetPickInfoFromSeriesViewModel(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // Returns null, not a PickInfo, when either argument is null. Callers add this null to
            // the inspector list as it is.
            if (obj == null || analysis == null)
            {
                return null;
            }

            var result = new PickInfo(obj)
            {
                ChartName = analysis.Name,
                ObjectName = objectName,
                ImageSource = ImageUtility.GetAnalysisImage<DeclineCurvesAnalysis>(),
                ExtraDataItems = { { "Analysis", analysis } }
            };

            if (extraItems != null)
            {
                foreach (var extra in extraItems)
                {
                    // The indexer is used so that a caller can replace the "Analysis" entry
                    // without an exception.
                    result.ExtraDataItems[extra.Key] = extra.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the type of the usage.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder<DeclineCurvesAnalysis> typeBuilder)
        {
            // The graph is registered as a property so it takes part in the analysis type, but it
            // stays hidden from the properties pane and the ribbon.
            typeBuilder.AddProperty(p => p.DcaLineGraph, "DcaLineGraph")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false).SetTab("DcaLineGraph").SetTooltip("DcaLineGraph");
        }
    }
}
