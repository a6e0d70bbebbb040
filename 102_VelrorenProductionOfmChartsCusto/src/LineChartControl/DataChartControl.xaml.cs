/*
 * Builds and reuses the XamDataChart series that draw each active Y axis's curves, and keeps the
 * chart's window and its zoombars in step. GenerateCurveSeries walks the numeric Y axes, gathers
 * every curve from each axis's curve containers and sends each curve to an Add… method chosen by
 * its series type. The Add… methods share one dictionary keyed by CurveId, so a later call for the
 * same id reuses the series built earlier instead of making a new one. ClearCache swaps in an
 * empty dictionary so that later calls build fresh series. The event handlers copy window
 * rectangles between the chart and named zoombars, and reset the zoom of every chart in the
 * enclosing container.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.LimitSeries;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

#endregion

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl
{
    public partial class DataChartControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Backing store for GraphViewModel, with a null default and a change callback that does
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty GraphViewModelProperty = DependencyProperty.Register(
            "GraphViewModel", typeof (GraphViewModelBase), typeof (DataChartControl),
            new PropertyMetadata(null, (sender, e) => { }));

        /// <summary>
        /// Cache of built series keyed by CurveId, shared by container, curve, annotation, limit
        /// and three-point series alike. If one id maps to a series of a different kind, that
        /// kind's type check makes its Add… method return null (the annotation, limit and
        /// three-point methods return the cached series unchanged).
        /// </summary>
        private Dictionary<string, Series> seriesDictionary = new Dictionary<string, Series>();
        public DataChartControl()
        {
            this.InitializeComponent();

            // Hooks the chart's ActualWindowRectChanged event for the lifetime of the control.
            this.XmDataChart.ActualWindowRectChanged += xmDataChart_ActualWindowRectChanged;
            this.Unloaded += this.OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        public void ClearCache()
        {
            // Swaps in a new dictionary rather than clearing the old one, so the next
            // GenerateCurveSeries call builds and adds new series objects.
            this.seriesDictionary = new Dictionary<string, Series>();
        }

        public static IWorkspaceFacade WorkspaceService
        {
            // Each service property reads its value from OfmServices on every access and stores
            // nothing in the control.
            get { return OfmServices.WorkspaceFacade; }
        }

        public static IForecastServicesFacade ForecastService
        {
            get { return OfmServices.DcaForecastServicesFacade; }
        }

        public static IInteractionService InteractionService
        {
            get { return OfmServices.InteractionService; }
        }

        public static ISpectorService InspectorService
        {
            get { return OfmServices.SpectorService; }
        }

        public static Velroren.Production.Ofm.Common.Interfaces.IPluginManagerFacade PluginService
        {
            get { return OfmServices.PluginManagerFacade; }
        }

        /// <summary>
        /// Gets or sets the graph view model.
        /// </summary>
        /// <value>
        /// The graph view model.
        /// </value>
        public GraphViewModelBase GraphViewModel
        {
            get { return (GraphViewModelBase) GetValue(GraphViewModelProperty); }
            set { SetValue(GraphViewModelProperty, value); }
        }

        #region Generate Curves Or Scatter Points

        /// <summary>
        /// Does nothing when the chart has no NumericXAxis, because every series built here needs
        /// one. For each active Y axis it sets up the axis's container series when that axis has
        /// line or cross-plot curves, collects the titles and curves of the axis's containers,
        /// builds or updates one series per curve, and finally publishes the titles and raises the
        /// axis curve's RefreshSeries flag.
        /// </summary>
        public void GenerateCurveSeries(IMultiChartViewModel chartViewModel, bool clearContainer, bool useAutoZIndex)
        {
            var chart = this.XmDataChart;
            var horizontalAxis = chart.Axes.OfType<NumericXAxis>().FirstOrDefault();
            if (horizontalAxis == null) return;

            // Automatic z-order counter shared across all Y axes; only curve, cross-plot, scatter
            // and scatter-line series use it and advance it.
            var index = 1;
            // Every series produced for any axis is handed to this builder over chart.Series, and
            // the builder is disposed only after all axes are done.
            using (var collectionBuilder = new SelectiveSeriesCollectionBuilder(chart.Series))
            {
                foreach (var axis in chart.Axes.OfType<NumericYAxis>().ToList())
                {
                    // Axes whose Tag holds no IYAxisViewModel, and inactive axes, are skipped and
                    // get no series.
                    if (!(axis.Tag is IYAxisViewModel yAxisViewModel)) continue;
                    if (!yAxisViewModel.IsActive) continue;

                    var aggregatedTitles = new List<string>();

                    // The container series is made only when at least one curve will be drawn
                    // inside it; otherwise containerSeries stays null and AddCurveSeries returns
                    // null.
                    var isCurveSeriesPresent = IsCurveSeriesPresent(yAxisViewModel);

                    CurveContainerSeries containerSeries = null;
                    if (isCurveSeriesPresent)
                    {
                        containerSeries = AddContainerSeries(yAxisViewModel.Curve, chart, horizontalAxis, axis);
                        collectionBuilder.Add(containerSeries);
                    }

                    // When clearContainer is set, the container's child curve list is emptied
                    // before the curves are added again.
                    if (clearContainer)
                        containerSeries?.CurveSeries.Clear();

                    // Child curve series go to a second builder over the container's own
                    // CurveSeries list (null when there is no container), not to the chart's
                    // series list.
                    using (var resetCollectionBuilder =
                        new SelectiveListCollectionBuilder<CurveSeries.CurveSeries>(containerSeries?.CurveSeries))
                    {
                        var allCurves = new List<ICurveViewModel>();

                        foreach (var container in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
                        {
                            // Only containers with a non-blank DisplayTitle add to the axis title
                            // list.
                            if (!string.IsNullOrWhiteSpace(container.DisplayTitle))
                                aggregatedTitles.Add(container.DisplayTitle);

                            allCurves.AddRange(container.GetCurves().ToList());
                        }

                        // When any curve is an area chart, all curves are put in order of
                        // descending YValueMax, so with useAutoZIndex the tallest area gets the
                        // smallest ZIndex number. Example: curves peaking at 10 and 4 get ZIndex 1
                        // and 2.
                        var thickCurves = allCurves.Any(c => c.IsAreaChart)
                            ? allCurves.OrderByDescending(c => YValueMax(c.CurveItems)).ToList()
                            : allCurves.ToList();

                        foreach (var curveVm in thickCurves)
                        {
                            // With useAutoZIndex off, the ZIndex each curve already has is left
                            // alone, except for the fixed values set below.
                            if (useAutoZIndex)
                                curveVm.ZIndex = index;

                            switch (curveVm.CurveSeriesType)
                            {
                                // The line chart's curves (a variable against the X axis) are
                                // drawn as curves too.
                                case CurveSeriesType.CurveSeries:
                                case CurveSeriesType.CrossPlot:
                                    var addCurveSeries = this.AddCurveSeries(containerSeries, curveVm, chart);
                                    // The `as` cast gives null when the returned series isn't a
                                    // CurveSeries.
                                    resetCollectionBuilder.Add(addCurveSeries as CurveSeries.CurveSeries);
                                    index++;
                                    break;
                                case CurveSeriesType.ScatterSeries:
                                    var scatterSeries = this.AddScatterSeries(curveVm, horizontalAxis, axis, chart);
                                    collectionBuilder.Add(scatterSeries);
                                    index++;
                                    break;
                                case CurveSeriesType.ScatterLineSeries:
                                    var scatterLineSeries =
                                        this.AddScatterLineSeries(curveVm, horizontalAxis, axis, chart);
                                    collectionBuilder.Add(scatterLineSeries);
                                    index++;
                                    break;
                                case CurveSeriesType.AnnotationSeries:
                                    // Annotation, limit-line and three-point series always get
                                    // fixed ZIndex values (999, 990, 1000) and never advance the
                                    // shared counter.
                                    curveVm.ZIndex = 999;
                                    var annotationSeries = this.AddAnnotationSeries(curveVm,
                                        chartViewModel.Parent, chart, horizontalAxis, axis);
                                    collectionBuilder.Add(annotationSeries);
                                    break;
                                case CurveSeriesType.HorizontalSeries:
                                    curveVm.ZIndex = 990;
                                    var horizontalSeries =
                                        this.AddHorizontalSeries(curveVm, chartViewModel.Parent, chart, horizontalAxis, axis);
                                    collectionBuilder.Add(horizontalSeries);
                                    break;
                                case CurveSeriesType.VerticalSeries:
                                    curveVm.ZIndex = 990;
                                    var verticalSeries =
                                        this.AddVerticalSeries(curveVm, chartViewModel.Parent, chart, horizontalAxis, axis);
                                    collectionBuilder.Add(verticalSeries);
                                    break;
                                case CurveSeriesType.ThreePointSeries:
                                    curveVm.ZIndex = 1000; //3 Point Curve
                                    var threePointSeries =
                                       this.AddThreePointSeries(curveVm, chartViewModel.Parent, chart, horizontalAxis, axis);
                                    collectionBuilder.Add(threePointSeries);
                                    break;
                            }
                        }
                    }

                    // A hidden Y axis gets an empty title array, whatever titles were collected
                    // for it.
                    yAxisViewModel.Title.AggregatedTitles = yAxisViewModel.IsYAxisVisible
                        ? aggregatedTitles.ToArray()
                        : new List<string>().ToArray();
                    // Container, horizontal and vertical series bind to this RefreshSeries
                    // property, so setting it here, after all series for the axis are in place,
                    // pushes the new value to them.
                    yAxisViewModel.Curve.RefreshSeries = true;
                }
            }
        }

        /// <summary>
        /// Gives true as soon as any container of the axis holds a CurveSeries or CrossPlot curve,
        /// and false when there are no containers or none of them do. The area-chart sorting inside
        /// the loop changes only the order of the list, not the result.
        /// </summary>
        private static bool IsCurveSeriesPresent(IYAxisViewModel yAxisViewModel)
        {
            foreach (var container in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
            {
                var allCurves = new List<ICurveViewModel>();

                allCurves.AddRange(container.GetCurves().ToList());

                var thickCurves = allCurves.Any(c => c.IsAreaChart)
                    ? allCurves.OrderByDescending(c => YValueMax(c.CurveItems)).ToList()
                    : allCurves.ToList();

                if (thickCurves.Any(c => c.CurveSeriesType == CurveSeriesType.CurveSeries || c.CurveSeriesType == CurveSeriesType.CrossPlot))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Ranks area curves by the larger of their highest Y value and their mean Y value,
        /// skipping NaN values. The maximum starts at 0, so all-negative data gives 0. Example:
        /// values 2, 4 and NaN give max 4 and mean 3, so 4. Values -1 and -3 give max 0 and mean
        /// -2, so 0. An empty list gives 0 and a null list gives NaN, which double ordering puts
        /// last when sorting descending.
        /// </summary>
        private static double YValueMax(IEnumerable<ScatterSeriesItem> items)
        {
            if (items == null) return double.NaN;
            var md = 0.0;
            var mf = 0.0;
            var sc = 0;
            foreach (var item in items)
            {
                if (double.IsNaN(item.YValue)) continue;
                if (item.YValue > md) md = item.YValue;
                mf += item.YValue;
                sc++;
            }

            return sc > 0 ? Math.Max(md, mf / sc) : md;
        }

        /// <summary>
        /// The container is keyed by the axis curve's CurveId. The lock flags are cleared only when
        /// it is first built; later calls reuse it.
        /// </summary>
        public CurveContainerSeries AddContainerSeries(ICurveViewModel curveViewModel,
            XamDataChart xmDataChart,
            NumericXAxis xAxis,
            NumericYAxis yAxis)
        {
            if (!this.seriesDictionary.TryGetValue(
                curveViewModel.CurveId,
                out var series))
            {
                curveViewModel.LockDefaultColor = false;
                curveViewModel.LockDefaultShape = false;
                curveViewModel.LockDefaultSize = false;
                series = new CurveContainerSeries(xAxis, yAxis);
                this.seriesDictionary.Add(curveViewModel.CurveId, series);
            }

            // The Tag and the RefreshSeries binding are set again on every call, so the cached
            // container follows whichever curve view model was passed last.
            series.Tag = curveViewModel;
            var myRefreshEvent = new Binding("RefreshSeries")
            {
                Source = curveViewModel
            };

            series.SetBinding(CurveContainerSeries.RefreshSeriesProperty, myRefreshEvent);

            if (!(series is CurveContainerSeries seriesContainer)) return null;

            // The axes are assigned only when they differ, so a reused container can move to a new
            // axis pair without writing the same axes back each pass.
            if (!Equals(seriesContainer.XAxis, xAxis))
                seriesContainer.XAxis = xAxis;

            if (!Equals(seriesContainer.YAxis, yAxis))
                seriesContainer.YAxis = yAxis;

            return seriesContainer;
        }

        /// <summary>
        /// Without a container there is nothing to draw into, so no curve series is made.
        /// </summary>
        public Series AddCurveSeries(CurveContainerSeries containerSeries, ICurveViewModel curveViewModel,
            XamDataChart xmDataChart)
        {
            if (containerSeries == null)
                return null;

            if (!this.seriesDictionary.TryGetValue(curveViewModel.CurveId,
                out var series))
            {
                // The first call for an id builds the series with the chart's CurveSeriesStyle
                // resource; later calls only update the cached series from the current view model.
                series = CurveSeriesBuilder.Build(containerSeries, curveViewModel,
                    xmDataChart.FindResource("CurveSeriesStyle") as Style);
                this.seriesDictionary.Add(curveViewModel.CurveId, series);
            }
            else
            {
                CurveSeriesBuilder.UpdateViewModel(series as CurveSeries.CurveSeries, curveViewModel);
            }

            if (!(series is CurveSeries.CurveSeries curveSeries)) return null;

            // The parent is set again on every call, because the container object for the axis can
            // differ between passes.
            curveSeries.ParentSeries = containerSeries;
            return curveSeries;
        }

        /// <summary>
        /// Unlike the other Add… methods, the Tag here is the graph view model, not the curve view
        /// model; the axes are set again on every call and the Tag only when it changed.
        /// </summary>
        public Series AddAnnotationSeries(ICurveViewModel curveViewModel, GraphViewModelBase viewModel, XamDataChart xmDataChart, NumericXAxis xAxis, NumericYAxis yAxis)
        {
            if (!this.seriesDictionary.TryGetValue(
                curveViewModel.CurveId,
                out var series))
            {
                curveViewModel.LockDefaultColor = false;
                curveViewModel.LockDefaultShape = false;
                curveViewModel.LockDefaultSize = false;
                series = new OfmAnnotationSeries
                {
                    Tag = viewModel,
                    Style = xmDataChart.FindResource("OfmAnnotationSeriesStyle") as Style,
                    Title = "AnnotationSeries"
                };
                this.seriesDictionary.Add(curveViewModel.CurveId, series);
            }
            if (series is OfmAnnotationSeries annotationSeries)
            {
                annotationSeries.XAxis = xAxis;
                annotationSeries.YAxis = yAxis;
                if (annotationSeries.Tag != viewModel)
                {
                    annotationSeries.Tag = viewModel;
                }
            }

            return series;
        }

        /// <summary>
        /// Limit changes from the line are sent to the graph view model that was passed when the
        /// series was first built. Later calls reuse the series without subscribing again.
        /// </summary>
        public Series AddHorizontalSeries(ICurveViewModel curveViewModel, GraphViewModelBase viewModel, XamDataChart xmDataChart, NumericXAxis xAxis, NumericYAxis yAxis)
        {
            if (!this.seriesDictionary.TryGetValue(
                curveViewModel.CurveId,
                out var series))
            {
                curveViewModel.LockDefaultColor = false;
                curveViewModel.LockDefaultShape = false;
                curveViewModel.LockDefaultSize = false;
                // The new series already holds the curve view model as its Tag, so on this first
                // call the missing binding is what makes the check below set up the refresh
                // binding.
                series = new HorizontalSeries
                {
                    Tag = curveViewModel,
                    Style = xmDataChart.FindResource("HorizontalSeriesStyle") as Style,
                    Title = "HorizontalSeries"
                };
                this.seriesDictionary.Add(curveViewModel.CurveId, series);

                var hLineSeries = (HorizontalSeries)series;
                hLineSeries.LimitChanged += viewModel.HorizontalSeriesOnLimitChanged;
                hLineSeries.LimitCompleted += viewModel.HorizontalSeriesOnLimitCompleted;
            }

            if (series is HorizontalSeries horizontalSeries)
            {
                horizontalSeries.XAxis = xAxis;
                horizontalSeries.YAxis = yAxis;
                // The RefreshCurve binding is set when the tag changes to a different curve view
                // model, or when it has not been set yet.
                if (!Equals(horizontalSeries.Tag, curveViewModel) ||
                    BindingOperations.GetBindingExpression(series, HorizontalSeries.RefreshCurveProperty) == null)
                {
                    horizontalSeries.Tag = curveViewModel;
                    // The binding reads RefreshSeries from the Y axis's own curve, so it is only
                    // set up when the axis Tag is an IYAxisViewModel.
                    if (yAxis.Tag is IYAxisViewModel yAxisViewModel)
                    {
                        var myRefreshEvent = new Binding("RefreshSeries")
                        {
                            Source = yAxisViewModel?.Curve
                        };
                        series.SetBinding(HorizontalSeries.RefreshCurveProperty, myRefreshEvent);
                    }
                }
            }

            return series;
        }

        /// <summary>
        /// Works like AddHorizontalSeries for a vertical limit line: handlers subscribe only when
        /// the series is first built, and the refresh binding is set up again when the Tag changes
        /// or no binding exists yet.
        /// </summary>
        public Series AddVerticalSeries(ICurveViewModel curveViewModel, GraphViewModelBase viewModel, XamDataChart xmDataChart, NumericXAxis xAxis, NumericYAxis yAxis)
        {
            if (!this.seriesDictionary.TryGetValue(
                curveViewModel.CurveId,
                out var series))
            {
                curveViewModel.LockDefaultColor = false;
                curveViewModel.LockDefaultShape = false;
                curveViewModel.LockDefaultSize = false;
                series = new VerticalSeries
                {
                    Tag = curveViewModel,
                    Style = xmDataChart.FindResource("VerticalSeriesStyle") as Style,
                    Title = "VerticalSeries"
                };
                this.seriesDictionary.Add(curveViewModel.CurveId, series);

                var vLineSeries = (VerticalSeries)series;
                vLineSeries.LimitChanged += viewModel.VerticalSeriesOnLimitChanged;
                vLineSeries.LimitCompleted += viewModel.VerticalSeriesOnLimitCompleted;
            }

            if (series is VerticalSeries verticalSeries)
            {
                verticalSeries.XAxis = xAxis;
                verticalSeries.YAxis = yAxis;
                if (!Equals(verticalSeries.Tag, curveViewModel) ||
                    BindingOperations.GetBindingExpression(series, VerticalSeries.RefreshCurveProperty) == null)
                {
                    verticalSeries.Tag = curveViewModel;
                    if (yAxis.Tag is IYAxisViewModel yAxisViewModel)
                    {
                        var myRefreshEvent = new Binding("RefreshSeries")
                        {
                            Source = yAxisViewModel?.Curve
                        };
                        series.SetBinding(VerticalSeries.RefreshCurveProperty, myRefreshEvent);
                    }
                }
            }

            return series;
        }

        /// <summary>
        /// Point changes go to the graph view model that was passed when the series was first
        /// built. Unlike the limit-line series, no refresh binding is set here; the axes are set
        /// again on every call and the Tag only when it changed.
        /// </summary>
        public Series AddThreePointSeries(ICurveViewModel curveViewModel, GraphViewModelBase viewModel, XamDataChart xmDataChart, NumericXAxis xAxis, NumericYAxis yAxis)
        {
            if (!this.seriesDictionary.TryGetValue(
                curveViewModel.CurveId,
                out var series))
            {
                curveViewModel.LockDefaultColor = false;
                curveViewModel.LockDefaultShape = false;
                curveViewModel.LockDefaultSize = false;
                series = new ThreePointSeries
                {
                    Tag = curveViewModel,
                    Style = xmDataChart.FindResource("ThreePointSeriesStyle") as Style,
                    Title = "ThreePointSeries"
                };
                this.seriesDictionary.Add(curveViewModel.CurveId, series);

                var tpSeries = (ThreePointSeries)series;
                tpSeries.PointsChanged += viewModel.ThreePointSeriesOnPointsChanged;
                tpSeries.PointsCompleted += viewModel.ThreePointSeriesOnPointsCompleted;
            }

            if (series is ThreePointSeries threePointSeries)
            {
                threePointSeries.XAxis = xAxis;
                threePointSeries.YAxis = yAxis;
                if (!Equals(threePointSeries.Tag, curveViewModel))
                {
                    threePointSeries.Tag = curveViewModel;
                }
            }

            return series;
        }

        public Series AddScatterSeries(
            ICurveViewModel curveViewModel,
            NumericXAxis xAxis,
            NumericYAxis yAxis,
            XamDataChart xmDataChart)
        {
            // A curve with no items gives null instead of a series.
            if (!curveViewModel.CurveItems.Any())
                return null;

            // When the id is already cached, that series is returned as it is, without taking the
            // axes passed in.
            if (this.seriesDictionary.TryGetValue(curveViewModel.CurveId, out var series))
            {
                return series;
            }

            curveViewModel.LockDefaultColor = false;
            curveViewModel.LockDefaultShape = false;
            curveViewModel.LockDefaultSize = false;

            // A new scatter series gets its axes, style and curve view model here, and the lock
            // flags are cleared first.
            series = new ScatterSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Style = xmDataChart.FindResource("ScatterSeriesStyle") as Style,
                Tag = curveViewModel
            };

            return series;
        }

        /// <summary>
        /// Same steps as AddScatterSeries, using the ScatterLineSeriesStyle resource.
        /// </summary>
        public Series AddScatterLineSeries(
            ICurveViewModel curveViewModel,
            NumericXAxis xAxis,
            NumericYAxis yAxis,
            XamDataChart xmDataChart)
        {
            if (!curveViewModel.CurveItems.Any())
                return null;
            if (this.seriesDictionary.TryGetValue(curveViewModel.CurveId, out var series)) return series;

            curveViewModel.LockDefaultColor = false;
            curveViewModel.LockDefaultShape = false;
            curveViewModel.LockDefaultSize = false;

            series = new ScatterLineSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Style = xmDataChart.FindResource("ScatterLineSeriesStyle") as Style,
                Tag = curveViewModel
            };

            return series;
        }

        #endregion

        #region Events

        internal static void xmDataChart_ActualWindowRectChanged(object sender, Infragistics.RectChangedEventArgs e)
        {
        }

        /// <summary>
        /// Copies the chart's new window into zoombars named "VerticalZoombar" and
        /// "HorizontalZoombar" anywhere under the nearest ancestor Grid. Top and Bottom go to the
        /// vertical bar, Left and Right to the horizontal one. Example: a window from 0.25 to 0.75
        /// vertically sets the vertical range to 0.25..0.75.
        /// </summary>
        private void XmDataChart_OnWindowRectChanged(object sender, Infragistics.RectChangedEventArgs e)
        {
            var chart = sender as XamDataChart;

            if (chart == null)
                return;

            var parentGrid = WPFUtility.FindVisualAncestor<Grid>(chart);
            if (parentGrid == null)
                return;

            // The search stops quietly when the sender is not a chart or has no Grid ancestor; a
            // zoombar with either name that is missing is simply skipped.
            var zoombars = WPFUtility.FindVisualChildren<Infragistics.Controls.XamZoombar>(parentGrid).ToList();

            var verticalZoombar = zoombars.FirstOrDefault(x => x.Name == "VerticalZoombar");
            if (verticalZoombar != null)
                verticalZoombar.Range = new Infragistics.Controls.Range
                {
                    Minimum = e.NewRect.Top,
                    Maximum = e.NewRect.Bottom
                };

            var horizontalZoombar = zoombars.FirstOrDefault(x => x.Name == "HorizontalZoombar");
            if (horizontalZoombar != null)
                horizontalZoombar.Range = new Infragistics.Controls.Range
                {
                    Minimum = e.NewRect.Left,
                    Maximum = e.NewRect.Right
                };
        }

        /// <summary>
        /// Finds the chart inside the zoombar's nearest ancestor Grid and gives it the new vertical
        /// range, writing only when the minimum or maximum differs so that an unchanged range is
        /// not written back.
        /// </summary>
        private void XamZoomBar_OnVerticalZoomChanged(object sender, Infragistics.Controls.ZoomChangedEventArgs e)
        {
            var zoombar = sender as Infragistics.Controls.XamZoombar;
            if (zoombar == null) return;
            var parentGrid = WPFUtility.FindVisualAncestor<Grid>(zoombar);
            if (parentGrid == null) return;

            var chart = WPFUtility.FindVisualChild<XamDataChart>(parentGrid);
            if (chart == null) return;

            if (MathUtility.IsNotEqual(chart.VerticalZoombar.Range.Minimum, e.NewRange.Minimum) ||
                MathUtility.IsNotEqual(chart.VerticalZoombar.Range.Maximum, e.NewRange.Maximum))
            {
                chart.VerticalZoombar.Range = e.NewRange;
            }
        }

        private void XamZoombar_OnHorizontalZoomChanged(object sender, Infragistics.Controls.ZoomChangedEventArgs e)
        {
            var zoombar = sender as Infragistics.Controls.XamZoombar;
            if (zoombar == null) return;
            var parentGrid = WPFUtility.FindVisualAncestor<Grid>(zoombar);
            if (parentGrid == null) return;

            // The horizontal bar looks for the chart one level above its Grid, unlike the vertical
            // bar, which looks inside the Grid itself.
            var uiElement = VisualTreeHelper.GetParent(parentGrid);
            if (uiElement == null) return;
            var chart = WPFUtility.FindVisualChild<XamDataChart>(uiElement);
            if (chart == null) return;

            // The range is assigned only when one of its bounds differs by MathUtility's
            // comparison.
            if (MathUtility.IsNotEqual(chart.HorizontalZoombar.Range.Minimum, e.NewRange.Minimum) ||
                MathUtility.IsNotEqual(chart.HorizontalZoombar.Range.Maximum, e.NewRange.Maximum))
            {
                chart.HorizontalZoombar.Range = e.NewRange;
            }
        }

        #region Buttons

        /// <summary>
        /// Resets every XamDataChart under the nearest IDataChartContainer ancestor, not just this
        /// control's chart. Nothing happens when the button has no such ancestor.
        /// </summary>
        private void ZoomResetOnClick(object sender, RoutedEventArgs e)
        {
            var container = WPFUtility.FindVisualAncestor<IDataChartContainer>(sender as DependencyObject);
            if (container == null)
                return;

            foreach (var dataChart in WPFUtility.FindVisualChildren<XamDataChart>(container as DependencyObject))
            {
                // Setting WindowRect to (0, 0, 1, 1) shows the whole chart again.
                dataChart.WindowRect =  new Rect(0, 0, 1, 1);
            }
        }

        #endregion

        #endregion
    }
}
