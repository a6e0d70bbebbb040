/*
 * Hosts a scatter (bubble) chart analysis in the Ofm plug-in framework and keeps it in step with
 * workspace changes. The static constructor registers the gadgets and the model-to-view-model
 * mappings once. The instance constructor creates the BubblePlot model and the delayed invoker.
 * CreateView must run before Initialize(IStatus), because Initialize assigns the new view model to
 * the view's DataContext. Entity-level notifications are refreshed after a short delay, while
 * variable-level ones refresh at once. Both paths stop before redrawing when the view model is
 * locked. AnalysisToItemList turns the chart's view models and visible series into inspector
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.InspectorGadgets;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.Views;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.ScatterChart
{
    /// <summary>
    /// Registers the class with the framework under the name Scatter. Both resource arguments name
    /// the same image resource, and AnalysisInstances.Single is passed as the instance mode.
    /// </summary>
    [OfmAnalysis("Scatter", "", "", "", "Velroren.Production.Ofm.Charts.ScatterChart.Properties.Resources/Scatter", "Velroren.Production.Ofm.Charts.ScatterChart.Properties.Resources/Scatter", AnalysisInstances.Single)]
    public class ScatterChartAnalysis : Analysis<ScatterChartAnalysis>
    {
        /// <summary>
        /// Set only by CreateView and cleared in Dispose.
        /// </summary>
        private BubblePlotContainerView _view;
        /// <summary>
        /// Stays null until Initialize runs, which is why every update path checks it before use.
        /// </summary>
        private BubblePlotContainerViewModel _viewModel;
        /// <summary>
        /// Built in the instance constructor around GlobalEntityChangeUpdateInternal, the same
        /// method that GlobalEntityChangeUpdate passes to InvokeDelayed.
        /// </summary>
        private readonly DelayedActionInvoker _delayedGlobalChangeAction;

        /// <summary>
        /// Shared by every instance and filled once by the static constructor, so the registrations
        /// exist before any instance is built.
        /// </summary>
        public static readonly OfmViewModelFactory ViewModelFactory;

        /// <summary>
        /// Each RegisterTypeWithViewModel pairs a model type with the view model type the factory
        /// should create for it.
        /// </summary>
        static ScatterChartAnalysis()
        {
            ViewModelFactory = new OfmViewModelFactory();

            ScatterGadgetsRegister.Register();

            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase), typeof(CurveViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer), typeof(CurveContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmFitCurve), typeof(CurveFitViewModel)); 
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmPoint), typeof(PointViewModel));
        }

        /// <summary>
        /// Kept in the framework's property store rather than a field, so it can be reached through
        /// the type built in CreateOfmType.
        /// </summary>
        public OfmBubblePlot BubblePlot
        {
            get => GetPropertyValue<OfmBubblePlot>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Exposes BubblePlot as a framework property but hides it from both the properties pane
        /// and the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder<ScatterChartAnalysis> typeBuilder)
        {
            typeBuilder
                .AddProperty(x => x.BubblePlot)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        /// <summary>
        /// Needs _view to be set already, so it throws if CreateView has not run first.
        /// </summary>
        protected override void Initialize(IStatus status)
        {
            _viewModel = new BubblePlotContainerViewModel(this);
            _view.DataContext = _viewModel;

            // Update scatter whenever global data changes, but on a small delay.
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\Category", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\CategoryValue", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\Completion", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\Wellbore", ChangeAction.AllEvents);
            // PatternSet and Pattern are also subscribed in the variable block below, so one
            // change to either starts both the delayed entity refresh and the immediate variable
            // refresh.
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\PatternSet", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\Pattern", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\FilterArchive", ChangeAction.AllEvents);

            // This needs variable re-evaluation too.
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\Forecast", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\ForecastCase", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\ForecastPhase", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\PatternSet", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\Pattern", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\Unit", ChangeAction.AllEvents);
            // Variable changes go through GlobalVariableChangeUpdate, which rebuilds the variable
            // dictionary and then calls the related update, which rebuilds it again.
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), "\\Variable", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\Multiplier", ChangeAction.AllEvents);
            SubscribeToNotifications(x => GlobalVariableRelatedChangeUpdate(), "\\Color", ChangeAction.AllEvents);

            // This requires entity re-evaluation too.
            SubscribeToNotifications(x => GlobalEntityChangeUpdate(), "\\GlobalSettings", ChangeAction.AllEvents);
        }

        /// <summary>
        /// Handles Variable notifications only. Everything it does is then repeated or continued by
        /// GlobalVariableRelatedChangeUpdate.
        /// </summary>
        private void GlobalVariableChangeUpdate()
        {
            (OfmServices.WorkspaceFacade as WorkspaceService)?.BuildVariableDictionary();
            GlobalVariableRelatedChangeUpdate();
        }

        private void GlobalEntityChangeUpdate()
        {
            // Does not update now and hands the internal update to the invoker to run later.
            // Filter changes use this path too.
            _delayedGlobalChangeAction.InvokeDelayed(GlobalEntityChangeUpdateInternal);
        }

        private void GlobalEntityChangeUpdateInternal()
        {
            // The delayed call can arrive before Initialize or after Dispose, so it returns when
            // there is no usable view model.
            if (_viewModel == null || _viewModel.IsDisposed)
                return;

            // Clears the Y axis's stored dimension state before the selector and the curve
            // dimensions are rebuilt.
            _viewModel.BubblePlotViewModel.YAxisViewModel.LastDimensionsStateDescriptor = null;
            
            // RefreshDimensions(true) could be done by itself, however:
            // 1. We may refresh 2 times.
            // 2. Some of the internal model states are lost when refreshing selector. e.g. Binning settings on the scatter.
            // 3. Updating selector may be expensive.
            _viewModel.RefreshSelectorPane();
            // Runs even when the view is locked, so curve dimensions stay current although no
            // redraw happens.
            _viewModel.BubblePlotViewModel.UpdateCurveDimensions();

            // No implicit refresh.
            if (_viewModel.IsLocked)
                return;

            // Entity changes get a full plot refresh, while variable-related changes only call
            // RefreshScatter.
            _viewModel.BubblePlotViewModel.FullRefresh();
            UpdateSelectedItemsAndCalculatedVariables();
        }

        /// <summary>
        /// Every shown caller uses the default, so RefreshScatter always receives false from here.
        /// </summary>
        private void GlobalVariableRelatedChangeUpdate(bool forceRefresh = false)
        {
            (OfmServices.WorkspaceFacade as WorkspaceService)?.BuildVariableDictionary();

            // Unlike the entity path, this one rebuilds the variable dictionary before checking
            // the view model, so the rebuild happens even with no view.
            if (_viewModel == null || _viewModel.IsDisposed)
                return;

            _viewModel.RefreshSelectorPane();
            _viewModel.BubblePlotViewModel.UpdateCurveDimensions();

            // No implicit refresh.
            if (_viewModel.IsLocked)
                return;

            _viewModel.BubblePlotViewModel.RefreshScatter(forceRefresh);
            UpdateSelectedItemsAndCalculatedVariables();
        }

        /// <summary>
        /// Refreshes calculated variables first and then curve selections, and skips both when the
        /// view model is missing, locked or disposed.
        /// </summary>
        private void UpdateSelectedItemsAndCalculatedVariables()
        {
            if (IsNoActionRequiredOnViewModel)
                return;

            _viewModel.BubblePlotViewModel.RefreshCalculatedVariables();
            _viewModel.BubblePlotViewModel.UpdateCurveSelections();
        }

        private bool IsNoActionRequiredOnViewModel
        {
            get { return _viewModel == null || _viewModel.IsLocked || _viewModel.IsDisposed; }
        }

        /// <summary>
        /// Changes to the current entity or category only refresh selections and calculated
        /// variables, while filter changes take the full delayed entity path.
        /// </summary>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            UpdateSelectedItemsAndCalculatedVariables();
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            GlobalEntityChangeUpdate();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            UpdateSelectedItemsAndCalculatedVariables();
        }

        /// <summary>
        /// Creates the view that Initialize later binds. Its DataContext is left unset here.
        /// </summary>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new BubblePlotContainerView();
            return viewHandleBuilder.SetUIElementHandle(_view);
        }


        /// <summary>
        /// Builds the variable dictionary only when the workspace facade is a WorkspaceService,
        /// then creates the model and the delayed invoker.
        /// </summary>
        public ScatterChartAnalysis()
        {
            if (OfmServices.WorkspaceFacade != null && OfmServices.WorkspaceFacade is WorkspaceService)
                (OfmServices.WorkspaceFacade as WorkspaceService)?.BuildVariableDictionary();

            BubblePlot = new OfmBubblePlot();
            _delayedGlobalChangeAction = new DelayedActionInvoker(GlobalEntityChangeUpdateInternal);
        }

        public void Initialize()
        {
        }

        #region Saving Feature Related Code

        /// <summary>
        /// Only flags the view model as closing and saves nothing itself. If no view model exists,
        /// it does nothing.
        /// </summary>
        protected override void HandleViewSave()
        {
            if (_viewModel != null)
            {
                _viewModel.IsClosing = true;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the view model so that the pending handlers' IsDisposed checks stop them, and
        /// drops the view reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _viewModel?.Dispose();
            _view = null;
        }

        /// <summary>
        /// Returns an empty list before Initialize. Otherwise it adds four fixed items (chart area,
        /// legend, X axis, Y axis) and then one item per qualifying visible series.
        /// </summary>
        public override IList<InspectorItem> AnalysisToItemList()
        {
            var items = new List<InspectorItem>();
            if (_viewModel == null) return items;

            // Reaches through the view tree to the chart control. Its DataContext is cast
            // directly, so anything other than a BubblePlotViewModel throws here.
            var sd = _viewModel.BubblePlotViewModel.View.BubblePlotView.xmDataChart;
            var scatterChartAnalysisViewModel = (BubblePlotViewModel)sd.DataContext;

            // Keyed by the type name, so each pick info built with it carries the plot view model
            // under the key BubblePlotViewModel.
            var additionalPickBase = new Dictionary<string, object>
            {
                { typeof(BubblePlotViewModel).Name, scatterChartAnalysisViewModel }
            };

            if (_viewModel == null) return items;

            PickInfo itemInfo;

            // Chart Area
            itemInfo = GetPickInfoFromSeriesViewModel(scatterChartAnalysisViewModel, _viewModel.AssociatedAnalysis, "Chart Area", additionalPickBase);
            items.Add(new InspectorItem("Chart Area", itemInfo));

            // Legend
            itemInfo = GetPickInfoFromSeriesViewModel(scatterChartAnalysisViewModel.LegendViewModel, _viewModel.AssociatedAnalysis, "Legend", additionalPickBase);
            items.Add(new InspectorItem("Legend", itemInfo));

            //X Axis
            itemInfo = GetPickInfoFromSeriesViewModel(scatterChartAnalysisViewModel.XAxisViewModel, _viewModel.AssociatedAnalysis, "X Axis", additionalPickBase);
            items.Add(new InspectorItem("X Axis", itemInfo));

            //Y Axis
            itemInfo = GetPickInfoFromSeriesViewModel(scatterChartAnalysisViewModel.YAxisViewModel, _viewModel.AssociatedAnalysis, "Y Axis", additionalPickBase);
            items.Add(new InspectorItem("Y Axis", itemInfo));

            //Series
            foreach (var item in sd.Series)
            {
                // Hidden series get no inspector item, and series tagged with a string starting
                // with "slabel" are treated as labels and skipped.
                if (!item.IsVisible) continue;

                //Skip Labels
                if (item.Tag is string && ((string)item.Tag).StartsWith("slabel"))
                {
                    continue;
                }

                // Scatter and bubble series produce identical items wrapping the first point of
                // their items source. A null, non-ScatterSeriesItem or empty source triggers
                // continue, which also skips the later type checks for that series.
                ScatterSeries scatterSeries = item as ScatterSeries;
                if (scatterSeries != null && sd.DataContext is BubblePlotViewModel && _viewModel.BubblePlotViewModel != null)
                {
                    var seriesItemsSource = scatterSeries.ItemsSource as IEnumerable<ScatterSeriesItem>;
                    if (seriesItemsSource == null) continue;
                    var firstItem = seriesItemsSource.ToList();
                    if (!firstItem.Any()) continue;

                    // ChartName comes from this analysis's Name, and the shared extras are then
                    // copied over the "Analysis" entry set in the initializer.
                    itemInfo = new PickInfo(firstItem.FirstOrDefault())
                    {
                        ChartName = Name,
                        ObjectName = "Scatter Series",
                        ImageSource = ImageUtility.GetAnalysisImage<ScatterChartAnalysis>(),
                        ExtraDataItems = { ["Analysis"] = this }
                    };
                    foreach (var s in additionalPickBase)
                    {
                        itemInfo.ExtraDataItems[s.Key] = s.Value;
                    }
                    items.Add(new InspectorItem("Scatter Series", itemInfo));
                }

                var bubbleSeries = item as BubbleSeries;
                if (bubbleSeries != null && sd.DataContext is BubblePlotViewModel && _viewModel.BubblePlotViewModel != null)
                {
                    var seriesItemsSource = bubbleSeries.ItemsSource as IEnumerable<ScatterSeriesItem>;
                    if (seriesItemsSource == null) continue;
                    var firstItem = seriesItemsSource.ToList();
                    if (!firstItem.Any()) continue;

                    itemInfo = new PickInfo(firstItem.FirstOrDefault())
                    {
                        ChartName = Name,
                        ObjectName = "Scatter Series",
                        ImageSource = ImageUtility.GetAnalysisImage<ScatterChartAnalysis>(),
                        ExtraDataItems = { ["Analysis"] = this }
                    };
                    foreach (var s in additionalPickBase)
                    {
                        itemInfo.ExtraDataItems[s.Key] = s.Value;
                    }
                    items.Add(new InspectorItem("Scatter Series", itemInfo));
                }

                // Curve-fit series go through the helper without the shared extras, so their pick
                // info lacks the BubblePlotViewModel entry and is labelled by CurveName.
                var curveFitSeries = item as CurveFitSeries;
                if (curveFitSeries != null && sd.DataContext is BubblePlotViewModel)
                {
                    itemInfo = GetPickInfoFromSeriesViewModel(curveFitSeries, _viewModel.AssociatedAnalysis, curveFitSeries.CurveName);

                    items.Add(new InspectorItem(itemInfo.ObjectName, itemInfo));
                }
            }

            return items;
        }

        /// <summary>
        /// Returns null when either argument is null. Otherwise it fills ExtraDataItems with
        /// "Analysis" and then copies extraItems over it, so a duplicate key wins. For example,
        /// passing {BubblePlotViewModel: vm} yields two entries, "Analysis" and
        /// "BubblePlotViewModel".
        /// </summary>
        public static PickInfo GetPickInfoFromSeriesViewModel(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // Note: This function is scatter specific. If we would like to make it more generic, we should think about replacing hard coded values.

            if (obj == null || analysis == null) return null;
            var scatterPickInfo = new PickInfo(obj)
            {
                ChartName = analysis.Name,
                ObjectName = objectName,
                ImageSource = ImageUtility.GetAnalysisImage<ScatterChartAnalysis>(),
                ExtraDataItems = { ["Analysis"] = analysis }
            };

            if (extraItems != null)
            {
                foreach (var s in extraItems)
                {
                    scatterPickInfo.ExtraDataItems[s.Key] = s.Value;
                }
            }
            return scatterPickInfo;
        }
    }
}
