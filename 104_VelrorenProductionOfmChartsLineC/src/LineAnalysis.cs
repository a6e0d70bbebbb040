/*
 * Hosts a line chart as an OFM analysis. It registers which view model class serves each chart
 * model type, builds a LineChartView, and binds a LineGraphViewModel to that view and to the
 * OfmLineGraph model. Workspace notifications and changes to the current entity, category or
 * filter lead to chart rebuilds of different depth. The filterChanged flag links the filter
 * handler to the later entity and category updates. Initialize reads the view field, so it depends
 * on CreateView having run first. AnalysisToItemList turns the chart area, legend, axes and curves
 * into inspector items, each carrying a PickInfo with the analysis and the shared factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.InspectorGadgets;
using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.Views;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.PrintManager.Interfaces;
using Velroren.Production.Ofm.PrintManager.ViewModels;

namespace Velroren.Production.Ofm.Charts.LineChart
{   
    /// <summary>
    /// Declares this class as the analysis named "Line"; the last two arguments name the same
    /// resource entry.
    /// </summary>
    [OfmAnalysis("Line",
        "",
        "",
        "",
        "Velroren.Production.Ofm.Charts.LineChart.Properties.Resources/Line",
        "Velroren.Production.Ofm.Charts.LineChart.Properties.Resources/Line")]
    public class LineAnalysis : Analysis<LineAnalysis>
    {
        /// <summary>
        /// Null until Initialize runs; after Dispose it still points at the disposed instance, so
        /// the handlers below check IsDisposed.
        /// </summary>
        LineGraphViewModel viewModel;
        /// <summary>
        /// Set by CreateView and cleared in Dispose; Initialize and the inspector methods read it
        /// directly.
        /// </summary>
        LineChartView view;
        /// <summary>
        /// Filled once by the static constructor and placed under the "Factory" key of every
        /// PickInfo this class builds.
        /// </summary>
        public static readonly OfmViewModelFactory ViewModelFactory 
            = new OfmViewModelFactory();
        
        /// <summary>
        /// Set by HandleCurrentFilterChanged and cleared only after BuildMultiCharts runs, which
        /// needs a current entity; until then it stays set across calls.
        /// </summary>
        private bool filterChanged = false;
        /// <summary>
        /// Runs once per process before the first use of the type, so the gadget and type
        /// registrations exist before any instance is serialized or inspected.
        /// </summary>
        static LineAnalysis()
        {
            LineGadgetsRegister.Register();

            // Register models and view models for serialization support.
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmYAxis), typeof(ChartYAxisViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer), typeof(CurveContainer));
           ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmDcaCurveContainer), typeof(ChartCurveContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase), typeof(Curve));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmDcaCurveBase), typeof(ChartCurveViewModel));
        }

        /// <summary>
        /// When the workspace facade is a WorkspaceService, builds the variable dictionary before
        /// the chart model is created; other facade types skip this step.
        /// </summary>
        public LineAnalysis()
        {
            //to enforce variables such as ALC variables to be created in the workspace to support charts
            if (OfmServices.WorkspaceFacade != null && OfmServices.WorkspaceFacade is WorkspaceService)
            {
                WorkspaceService wss = (WorkspaceService)OfmServices.WorkspaceFacade;
                wss.BuildVariableDictionary();
            }
            // Gives every new analysis an empty model, which Initialize later hands to the view
            // model.
            LineGraph = new OfmLineGraph();
        }

        /// <summary>
        /// Stored through the analysis property mechanism rather than a field; CreateOfmType hides
        /// it from the properties pane and the ribbon.
        /// </summary>
        public OfmLineGraph LineGraph
        {
            get { return GetPropertyValue<OfmLineGraph>(); }
            set { SetPropertyValue(value); }
        }

        #region Overrides of Analysis

        /// <summary>
        /// Binds the view model to the view created by CreateView, the model, the underlying chart
        /// control and the dock manager, then makes it the view's DataContext.
        /// </summary>
        protected override void Initialize(IStatus status)
        {
            viewModel = new LineGraphViewModel(view, LineGraph, view.ChartControl.XmDataChart,
                view.DockControlManager, this);
            view.DataContext = viewModel;

            //Upgrade 2016 old custom curve, should merge to custom curve setting
            Upgrade2016CustomCurves();

            // Each subscribed path reacts to any change action by clearing the entity property
            // cache and fully rebuilding the chart; only the Variable path adds a dictionary
            // rebuild first.
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Category", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\CategoryValue", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Completion", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Wellbore", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\PatternSet", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Pattern", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\FilterArchive", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Forecast", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\ForecastCase", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\ForecastPhase", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\PatternSet", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Pattern", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Unit", ChangeAction.Any);
            // Variable changes go through a separate handler so the variable dictionary is rebuilt
            // before the chart.
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), "\\Variable", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Multiplier", ChangeAction.Any);
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Color", ChangeAction.Any);            
            SubscribeToNotifications(x => GlobalChangeUpdate(), "\\GlobalSettings", ChangeAction.Any);
        }

        /// <summary>
        /// Upgrade custom curve to 2016
        /// since the 2016 has new option 'Custom Curve', when upgrade model, we should merge old option in to it.
        /// </summary>
        private void Upgrade2016CustomCurves()
        {
            // The model is read back through the view model; if it is not an OfmLineGraph the
            // upgrade does nothing.
            var model = viewModel.Model as OfmLineGraph;
            if (model == null) return;
            // Walks the model's axes, then their containers, then their curves, skipping any entry
            // that is not of the expected model type.
            foreach (var item in model.YAxes)
            {
                var yaxis = item as OfmYAxis;
                if (yaxis == null) continue;
                foreach (var itemContainer in yaxis.CurveContainers)
                {
                    var container = itemContainer as OfmCurveContainer;
                    if (container == null) continue;
                    foreach (var itemCurve in container.Curves)
                    {
                        var curve = itemCurve as OfmCurveBase;
                        if (curve == null) continue;
                        
                        //only when not default and need upgrade
                        if (!curve.IsDefaultColor ||
                            !curve.IsDefaultLineType ||
                            !curve.IsDefaultMarkerColor ||
                            !curve.IsDefaultMarkerSize ||
                            !curve.IsDefaultThickness ||
                            !curve.IsDefaultPointType)
                        {
                            // Copies each older flat styling setting (default flag, default value,
                            // custom value) into the matching combined setting object.
                            curve.CLineType.IsDefaultValue = curve.IsDefaultLineType;
                            curve.CLineType.DefaultValue = curve.LineType;
                            curve.CLineType.CustomValue = curve.CustomLineType;
                            curve.CLineThickness.IsDefaultValue = curve.IsDefaultThickness;
                            curve.CLineThickness.DefaultValue = curve.Thickness;
                            curve.CLineThickness.CustomValue = curve.CustomThickness;
                            curve.CLineColor.IsDefaultColor = curve.IsDefaultColor;
                            curve.CLineColor.DefaultColor = curve.Color;
                            curve.CLineColor.CustomColor = curve.CustomColor;
                            curve.CMarkerType.IsDefaultValue = curve.IsDefaultPointType;
                            curve.CMarkerType.DefaultValue = curve.PointType;
                            curve.CMarkerType.CustomValue = curve.CustomPointType;
                            curve.CMarkerSize.IsDefaultValue = curve.IsDefaultMarkerSize;
                            curve.CMarkerSize.DefaultValue = curve.MarkerSize;
                            curve.CMarkerSize.CustomValue = curve.CustomMarkerSize;
                            curve.CMarkerColor.IsDefaultColor = curve.IsDefaultMarkerColor;
                            curve.CMarkerColor.DefaultColor = curve.MarkerColor;
                            curve.CMarkerColor.CustomColor = curve.CustomMarkerColor;
                            // There is no older marker border setting, so the border colour always
                            // starts as default.
                            curve.CMarkerBorderColor.IsDefaultColor = true;
                            //we use entityData to manage custom curve
                            var entityData = curve.IsCreatedWithCurrentEntity ? "Current" : curve.CurrentName;
                            entityData = entityData + "|" + curve.CategoryName + "|" + curve.VariableName;
                            viewModel.PersistCurve(curve, entityData);

                            //restore to default
                            curve.IsDefaultColor = true;
                            curve.IsDefaultLineType = true;
                            curve.IsDefaultMarkerColor = true;
                            curve.IsDefaultMarkerSize = true;
                            curve.IsDefaultThickness = true;
                            curve.IsDefaultPointType = true;
                        }                        
                    }
                }
            }
        }

        private void GlobalVariableChangeUpdate()
        {
            // The as cast gives null for any other service type, and the null-conditional call
            // then skips the rebuild of the dictionary.
            var wss = DataChartControl.WorkspaceService as WorkspaceService;
            wss?.BuildVariableDictionary();
            GlobalChangeUpdate();
        }

        private void GlobalChangeUpdate()
        {
            // Clears a static cache, so the rebuild that follows reads entity properties again
            // instead of cached ones.
            CustomSeries.CurveSeries.Builders.EntityExtensions.ClearEntityPropertiesCache();
            GlobalChangeUpdateInternal();
        }

        private void GlobalChangeUpdateInternal()
        {
            // Ignores notifications that arrive before Initialize or after Dispose; unlike
            // IsNoActionRequiredOnViewModel it does not check IsLocked.
            if (viewModel!=null && !viewModel.IsDisposed)
            {
                viewModel.UpdateSelectorPane();
                // Updates the selector pane before the full rebuild of the chart.
                viewModel.FullRebuild();
            }
        }

        /// <summary>
        /// The entity and category handlers both pass true, which rebuilds only the current
        /// entity's series; false rebuilds all chart data.
        /// </summary>
        private void UpdateResultsAndCalculatedVariablesAndSelectedCurves(bool isCurrentEntity)
        {            
            // invalidate view model for null, dispose and locked
            if (IsNoActionRequiredOnViewModel)
            {
                return;
            }

            if (isCurrentEntity)
            {
                viewModel.RebuildSeriesDataForCurrentEntity();
            }
            else
            {
                viewModel.RebuildChartData();
            }
            //DQE or set to multiple wells, may need rebuild
            if (filterChanged && DataChartControl.WorkspaceService.GetCurrentEntity() != null)
            {
                viewModel.BuildMultiCharts();
                filterChanged = false;
            }
            
            // Calculated variables and curve selections are refreshed last, after the series data
            // has been rebuilt.
            viewModel.RefreshCalculatedVariables();
            viewModel.UpdateCurveSelections();
        }

        private bool IsNoActionRequiredOnViewModel
        {
            // True when there is no view model yet, or when it is locked or already disposed.
            get { return (viewModel == null) || viewModel.IsLocked || viewModel.IsDisposed; }
        }
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            // Sets the flag before the rebuild. The multi-chart step runs only on the next entity
            // or category update, and this path does not clear the entity property cache.
            filterChanged = true;
            GlobalChangeUpdateInternal();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            UpdateResultsAndCalculatedVariablesAndSelectedCurves(true);
        }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            // Keeps the view in a field because Initialize and AnalysisToItemList use it after the
            // handle is returned.
            view = new LineChartView();

            return viewHandleBuilder.SetUIElementHandle(view);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the view model is disposed; the field keeps it, and later handlers skip it
            // through their IsDisposed checks.
            viewModel?.Dispose();
            view = null;
        }
        #endregion

        #region PropertiesPane & Selector Pane support

        /// <summary>
        /// Returns an empty list before Initialize. Otherwise the order is: chart area, legend, x
        /// axis, numbered y axes, the all-curves entries, then the curves sorted by title.
        /// </summary>
        public override IList<InspectorItem> AnalysisToItemList()
        {
            var itemList = new List<InspectorItem>();
            if (viewModel == null)
            {
                return itemList;
            }

            // Adding chart area
            PickInfo pickInfo = GetPickInfoFromSeriesViewModel(viewModel, viewModel.AssociatedAnalysis, "Chart Area");
            itemList.Add(new InspectorItem("Chart Area", pickInfo));

            // Adding legend
            pickInfo = GetPickInfoFromSeriesViewModel(viewModel.LegendViewModel, viewModel.AssociatedAnalysis, "Legend");
            itemList.Add(new InspectorItem("Legend", pickInfo));

            // Adding x axis
            pickInfo = GetPickInfoFromSeriesViewModel(viewModel.XAxis, viewModel.AssociatedAnalysis, "X Axis",
                new Dictionary<string, object> { { "AnalysisDataOptions", viewModel } });
            itemList.Add(new InspectorItem("X Axis", pickInfo));

            // Adding y axes
            var yAxes = viewModel.YAxes.Where((x) => ((IYAxisViewModel)x).CurveContainers.Count > 0).ToList();
            int yAxesIndex = 1;
            foreach (IOfmViewModel yAxis in yAxes)
            {
                // If the helper returns null, the inspector item is still added, with a null
                // PickInfo.
                pickInfo = GetPickInfoFromSeriesViewModel(yAxis, viewModel.AssociatedAnalysis,
                    "Y Axis " + yAxesIndex);
                itemList.Add(new InspectorItem("Y Axis " + yAxesIndex, pickInfo));
                ++yAxesIndex;
            }
            // The combined curves entry appears only when the chart control already has series.
            if (view.ChartControl.XmDataChart.Series.Count > 0)
            {
                AddAllCurvesToItemList("All Curves", itemList);
            }
            // Per-axis combined entries are added only when more than one axis has containers,
            // using the same numbering as the y axis items.
            if (yAxes.Count > 1)
            {
                yAxesIndex = 1;
                foreach (var newYAxis in yAxes)
                {
                    IYAxisViewModel yAxisViewModel = (IYAxisViewModel)newYAxis;
                    AddAllCurvesToItemList("All YAxis" + yAxesIndex + " Curves", itemList, yAxisViewModel);
                    yAxesIndex++;
                }
            }

            var curveList = new List<InspectorItem>();
            // Runs synchronously on the view's dispatcher, because the aggregate items are read
            // from the chart control's live axes and series.
            view.Dispatcher.Invoke(() =>
            {
                AggregateCurvesToItemList(curveList);
            });
            // Adding Curves in Y Axes
            foreach (IOfmViewModel yAxis in viewModel.YAxes)
            {
                IYAxisViewModel axisViewModel = yAxis as IYAxisViewModel;
                // Curves on aggregate-type axes come only from the rendered series above; curves
                // on all other axes come from their view models.
                if (axisViewModel != null && !axisViewModel.ChartType.IsAggregateSeries())
                {
                    CurvesToItemList(axisViewModel, curveList);
                }
            }

            // Only the curve items are sorted by title; the fixed entries added earlier keep their
            // order ahead of them.
            itemList.AddRange(curveList.OrderBy(x => x.Title));
            return itemList;
        }

        /// <summary>
        /// Called with no axis for the chart-wide entry and with a specific axis for each per-axis
        /// entry; the chosen axis is passed to AllCurvesViewModel.
        /// </summary>
        private void AddAllCurvesToItemList(string name, List<InspectorItem> list,
            IYAxisViewModel yAxisViewModel = null)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("GraphViewModelBase", viewModel);
            PickInfo pickInfo = new PickInfo(new AllCurvesViewModel(yAxisViewModel))
            {
                ChartName = viewModel.AssociatedAnalysis.Name,
                ObjectName = name,
                ImageSource = ImageUtility.GetAnalysisImage<LineAnalysis>(),
                ExtraDataItems =
                {
                    ["Analysis"] = viewModel.AssociatedAnalysis,
                    ["Factory"] = ViewModelFactory
                }
            };
            // Entries from dict are written after the initializer's keys, so any entry with the
            // same key replaces the earlier value.
            foreach (var item in dict)
            {
                pickInfo.ExtraDataItems[item.Key] = item.Value;
            }
            list.Add(new InspectorItem(name, pickInfo));
        }

        /// <summary>
        /// For each numeric y axis, collects the curve container series plotted on that axis whose
        /// Tag is a curve view model and whose title is not empty.
        /// </summary>
        private void AggregateCurvesToItemList(List<InspectorItem> list)
        {
            foreach (var axis in view.ChartControl.XmDataChart.Axes.OfType<NumericYAxis>())
            {
                // The axis Tag holds its view model; it is null if the Tag is missing or of
                // another type, and that null is still stored under "IYAxisViewModel".
                IYAxisViewModel yAxisViewModel = axis.Tag as IYAxisViewModel;
                foreach (var series in view.ChartControl.XmDataChart.Series)
                {
                    if (series is CurveContainerSeries && Equals(((CurveContainerSeries)series).YAxis, axis))
                    {
                        if (series.Tag == null) continue;
                        // This local shadows the field of the same name, so the graph view model
                        // is reached below through this.viewModel.
                        ICurveViewModel viewModel = series.Tag as ICurveViewModel;
                        if (viewModel != null)
                        {
                            if (string.IsNullOrEmpty((string)series.Title))
                            {
                                continue;
                            }
                            
                            var dict = new Dictionary<string, object>();
                            dict.Add("GraphViewModelBase", this.viewModel);
                            dict.Add("IYAxisViewModel", yAxisViewModel);
                            PickInfo pickInfo = new PickInfo(viewModel)
                            {
                                ChartName = this.viewModel.AssociatedAnalysis.Name,
                                ObjectName = (string)series.Title,
                                ImageSource = ImageUtility.GetAnalysisImage<LineAnalysis>(),
                                ExtraDataItems =
                                {
                                    ["Analysis"] = this.viewModel.AssociatedAnalysis,
                                    ["Factory"] = ViewModelFactory
                                }
                            };
                            foreach (var item in dict)
                            {
                                pickInfo.ExtraDataItems[item.Key] = item.Value;
                            }
                            list.Add(new InspectorItem((string)series.Title, pickInfo));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one item per curve with a display title, reading containers from the axis view
        /// model; null containers and untitled curves are skipped.
        /// </summary>
        private void CurvesToItemList(IYAxisViewModel yAxisviewModel, List<InspectorItem> list)
        {
            foreach (ICurveContainer container in yAxisviewModel.CurveContainers)
            {                
                if (container != null)
                {
                    var curves = container.GetCurves();
                    foreach (var curve in curves)
                    {
                        if (string.IsNullOrEmpty(curve.DisplayTitle))
                        {
                            continue;
                        }

                        var dict = new Dictionary<string, object>();
                        dict.Add("GraphViewModelBase", viewModel);
                        dict.Add("IYAxisViewModel", yAxisviewModel);
                        PickInfo pickInfo = new PickInfo(curve)
                        {
                            ChartName = viewModel.AssociatedAnalysis.Name,
                            ObjectName = curve.DisplayTitle,                            
                            ImageSource = ImageUtility.GetAnalysisImage<LineAnalysis>(),
                            ExtraDataItems =
                            {
                                ["Analysis"] = viewModel.AssociatedAnalysis,
                                ["Factory"] = ViewModelFactory
                            }
                        };
                        foreach (var item in dict)
                        {
                            pickInfo.ExtraDataItems[item.Key] = item.Value;
                        }
                        list.Add(new InspectorItem(curve.DisplayTitle, pickInfo));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when either the object or the analysis is missing; otherwise it builds a
        /// PickInfo labelled with the analysis name and the given object name.
        /// </summary>
        public static PickInfo GetPickInfoFromSeriesViewModel(Object obj, Analysis analysis, string objectName = null,
            Dictionary<String, Object> extraItems = null)
        {
            if (obj == null || analysis == null)
            {
                return null;
            }           
            PickInfo pickInfo = new PickInfo(obj)
            {
                ChartName = analysis.Name,
                ObjectName = objectName,
                ImageSource = ImageUtility.GetAnalysisImage<LineAnalysis>(),
                ExtraDataItems =
                {
                    ["Analysis"] = analysis,
                    ["Factory"] = ViewModelFactory
                }
            };

            // Extra items are applied after the defaults, so a caller can replace "Analysis" or
            // "Factory" as well as add new keys.
            if (extraItems != null)
            {
                foreach (var item in extraItems)
                {
                    pickInfo.ExtraDataItems[item.Key] = item.Value;
                }
            }

            return pickInfo;
        }        

        #endregion

        #region To hide some attributes in UI so that it won't show in Ribbon
        /// <summary>
        /// Keeps the LineGraph model property out of the properties pane and the ribbon while it
        /// remains a registered property.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder<LineAnalysis> typeBuilder)
        {
            typeBuilder.AddProperty(x => x.LineGraph).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion
    }   
}
