// Written for this build: the first commit's line chart is built around this view model (the data
// context of its view, chart, legend, editor and command strip) but no part holds it. Only the
// members that its callers use, and those of the chart interfaces the custom series library
// looks for on a chart's view model.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.Generators;
using Velroren.Production.Ofm.Charts.LineChart.Views;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;
using IServiceProvider = Velroren.Production.Ofm.Common.Dashboard.IServiceProvider;

namespace Velroren.Production.Ofm.Charts.LineChart.ViewModels
{
    /// <summary>
    /// The line chart over its OfmLineGraph: one X axis (a date or a variable) and Y axes, each with
    /// curve containers (a variable for a list of entities, maybe split by a category). Reading the
    /// data builds one curve per entity of each container (through the custom series' line curve
    /// builder); drawing sets the axis ranges and lets the chart builder create the chart's axes and
    /// series, then the legend is made again. The chart is its own single "multi chart": the custom
    /// series library finds the axes, curves and options it needs through its chart interfaces.
    /// Curve styles the user changed are kept in the model's CurvePropertyList by curve key.
    /// While locked, the chart keeps its entities through current entity changes.
    /// </summary>
    public class LineGraphViewModel : GraphViewModelBase, IMultiChartViewModel, IDataChartViewModel, IXAxis, IPersistCurve,
        IAnnotationServiceReceiver, ISupportCommanding, ITooltip, ISync
    {
        private readonly LineCurveBuilder curveBuilder = new LineCurveBuilder();
        private readonly Dictionary<string, NumericYAxis> yAxisDictionary = new Dictionary<string, NumericYAxis>();
        private readonly Dictionary<string, IPersistableCurveModel> persistedCurves = new Dictionary<string, IPersistableCurveModel>();
        private readonly XamDataChart chart;
        private IYAxisCollectionViewModel yAxes;
        private XAxisViewModel xAxis;
        private bool isLocked;
        private ToolTipOptions selectedToolTipOption = ToolTipOptions.Single;
        private IEnumerable<IAnnotationModel> associatedAnnotations;

        public LineGraphViewModel(LineChartView view, OfmLineGraph model, XamDataChart chart, IDockControlManager dockControlManager,
            LineAnalysis analysis) : base(model)
        {
            View = view;
            LineGraph = model;
            this.chart = chart;
            DockControlManager = dockControlManager;
            AssociatedAnalysis = analysis;
            Id = Guid.NewGuid().ToString();
            IsVisible = true;

            var factory = LineAnalysis.ViewModelFactory;
            XAxis = new XAxisViewModel(factory, model.XAxis, ElapsedTime);
            YAxes = new ChartYAxisCollectionViewModel(factory, model.YAxes);
            LegendViewModel = new LegendViewModel(model.Legend) { HasFullTitle = true };
            AnnotationsViewModel = new AnnotationsViewModel(model.Annotations);
            SelectionViewModel = new SelectionViewModel<IAnnotationModel>();
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.TableList);
            MultiChartViewModels = ImmutableList.Create<IMultiChartViewModel>(this);
            LastChart = XAxisType;
            CommandStrip = new GraphCommandStripViewModel(this);

            foreach (var curve in model.CurvePropertyList.OfType<OfmCurveBase>())
            {
                if (curve?.Key != null && !persistedCurves.ContainsKey(curve.Key))
                {
                    persistedCurves.Add(curve.Key, curve);
                }
            }

            if (view?.ChartControl != null)
            {
                view.ChartControl.GraphViewModel = this;
            }

            // The first build waits until the analysis has finished initializing (it upgrades old
            // curve styles right after creating this view model).
            view?.Dispatcher.BeginInvoke(new Action(FullRebuild), DispatcherPriority.Loaded);
        }

        public OfmLineGraph LineGraph { get; }

        public LineChartView View { get; private set; }

        public IDockControlManager DockControlManager { get; }

        public ICommandStrip CommandStrip { get; }

        #region Axes

        public XAxisViewModel XAxis
        {
            get { return xAxis; }
            private set
            {
                xAxis = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Y axes; the last one is the placeholder that new curves are dropped on.
        /// </summary>
        public IYAxisCollectionViewModel YAxes
        {
            get { return yAxes; }
            set
            {
                yAxes = value;
                OnPropertyChanged();
            }
        }

        public ChartXAxisType XAxisType
        {
            get { return XAxis?.AxisScale.IsNumericAxis == true ? ChartXAxisType.Numeric : ChartXAxisType.Date; }
            set
            {
                XAxis.AxisScale.IsNumericAxis = value == ChartXAxisType.Numeric;
                OnPropertyChanged();
            }
        }

        XAxisViewModel IXAxis.XAxisDate
        {
            get { return XAxis; }
            set { XAxis = value; }
        }

        XAxisViewModel IXAxis.XAxisNumeric
        {
            get { return XAxis; }
            set { XAxis = value; }
        }

        #endregion

        #region State

        /// <summary>
        /// While locked, current entity and category changes leave the chart as it is; unlocking
        /// reads the current entity's data again.
        /// </summary>
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked == value)
                {
                    return;
                }

                isLocked = value;
                OnPropertyChanged();
                if (!isLocked)
                {
                    RebuildSeriesDataForCurrentEntity(true);
                }
            }
        }

        public ToolTipOptions SelectedToolTipOption
        {
            get { return selectedToolTipOption; }
            set
            {
                selectedToolTipOption = value;
                IsVisibleToolTip = value != ToolTipOptions.None;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The channel the chart's X axis zoom is shared on ("None": not shared).
        /// </summary>
        public string SyncChannel
        {
            get { return LineGraph.SyncChannel; }
            set
            {
                LineGraph.SyncChannel = value;
                OnPropertyChanged();
                View?.TriggerSyncChannelOnPropertyUpdate();
            }
        }

        public ImmutableList<IMultiChartViewModel> MultiChartViewModels { get; set; }

        public bool IsInteractionActivated => !IsLocked && OfmServices.InteractionService != null && OfmServices.InteractionService.IsActivated;

        public bool IsMultiChart => false;

        public ICommand SendCurveToReportCommand { get; set; }

        #endregion

        #region Reading data and drawing

        /// <summary>
        /// Reads all data again and draws the chart from scratch.
        /// </summary>
        public override void FullRebuild()
        {
            if (IsDisposed)
            {
                return;
            }

            ClearSeries();
            BuildMultiCharts(true);
        }

        public override void RebuildSeriesData()
        {
            RebuildChartData(null);
        }

        /// <summary>
        /// Reads again the data of the axes whose curves follow the current entity, and draws.
        /// </summary>
        public override void RebuildSeriesDataForCurrentEntity(bool resetWorkingParameters, bool lassoChanged = false)
        {
            if (IsDisposed)
            {
                return;
            }

            var axes = YAxes.OfType<IYAxisViewModel>()
                .Where(a => a.CurveContainers.OfType<ICurveContainer>().Any(c => c.HasCurrentEntity)).ToList();
            ReadData(axes);
            DrawChart(false);
        }

        public void RebuildSeriesDataForCurrentEntity()
        {
            RebuildSeriesDataForCurrentEntity(true);
        }

        /// <summary>
        /// Reads again the data of one Y axis (all axes when null), and draws.
        /// </summary>
        public void RebuildChartData(IYAxisViewModel yAxis = null)
        {
            if (IsDisposed)
            {
                return;
            }

            ReadData(yAxis == null ? YAxes.OfType<IYAxisViewModel>() : new[] { yAxis });
            DrawChart(false);
        }

        /// <summary>
        /// Reads the data of every axis and draws; when the axes changed (curves moved between
        /// axes, axes shown or hidden) the chart's series are made anew.
        /// </summary>
        public void BuildMultiCharts(bool? yAxisVisibilityChanged = null)
        {
            if (IsDisposed)
            {
                return;
            }

            ReadData(YAxes.OfType<IYAxisViewModel>());
            DrawChart(yAxisVisibilityChanged == true);
        }

        /// <summary>
        /// Takes every series off the chart (the next drawing makes them anew).
        /// </summary>
        public void ClearSeries()
        {
            chart?.Series.Clear();
            View?.ChartControl?.ClearCache();
        }

        private void ReadData(IEnumerable<IYAxisViewModel> axes)
        {
            foreach (var axis in axes.ToList())
            {
                foreach (var container in axis.CurveContainers.OfType<ICurveContainer>())
                {
                    var request = GetEntitiesAndVariables(container);
                    if (request.Item1.Count == 0)
                    {
                        container.ClearCurves();
                        container.CurveViewModelDictionary.Clear();
                        continue;
                    }

                    Results = AnalysisDataCache.Instance.GetAndMergeResultsFor(request.Item1, request.Item2, DataOptions);
                    BuildContainerData(Results, container, axis);
                }
            }

            Curves = YAxes.OfType<IYAxisViewModel>().SelectMany(a => a.CurveContainers.OfType<ICurveContainer>())
                .SelectMany(c => c.GetCurves()).ToList();
        }

        private void BuildContainerData(AnalysisResults results, ICurveContainer container, IYAxisViewModel axis)
        {
            curveBuilder.LineCurveDataBuilder(this, results, DataOptions, container, axis.AxisScale.IsLogarithmic, this, XAxisType,
                XAxis.VariableViewModel, axis);
        }

        /// <summary>
        /// Sets the ranges of the axes from the curves (the fixed date range when one is chosen),
        /// builds the chart's axes and series and makes the legend.
        /// </summary>
        private void DrawChart(bool clearContainer)
        {
            if (View?.ChartControl == null)
            {
                return;
            }

            var ranges = YAxes.BuildYAxisRanges(XAxis);
            if (DateRangeOption != DateRangeOptions.All)
            {
                ranges = DataChartControlExtensions.GetFixedDateRange(ranges, DateRangeOption, YAxes);
            }

            XAxis.SetDefaultXAxisScale(this, ranges.Item1, ranges.Item2, ElapsedTime);
            LastChart = XAxisType;
            DataChartBuilder.BuildChart(View.ChartControl, this, this, yAxisDictionary, clearContainer, true);
            CurveGenerator.SetCurvesChangedFlag(chart, true);
            GenerateLegend();
            RefreshAnnotations();
        }

        public RangeDouble BuildYAxisRanges(XAxisViewModel xAxisViewModel, bool lockZeroMin)
        {
            return YAxes.BuildYAxisRanges(xAxisViewModel, lockZeroMin).Item1;
        }

        /// <summary>
        /// Builds the curves of every axis from results already read.
        /// </summary>
        public void BuildChartData(AnalysisResults results)
        {
            Results = results;
            foreach (var axis in YAxes.OfType<IYAxisViewModel>())
            {
                foreach (var container in axis.CurveContainers.OfType<ICurveContainer>())
                {
                    BuildContainerData(results, container, axis);
                }
            }
        }

        public void BuildCurveData(bool isMouseUpdate)
        {
            RebuildChartData(null);
        }

        public void ReBuildChartData()
        {
            RebuildChartData(null);
        }

        /// <summary>
        /// The entities (split by the container's category) and the variables to read for a
        /// container: its variable, the X axis variable unless it is the date, and the colour-by and
        /// size-by variables.
        /// </summary>
        public Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables(ICurveContainer container)
        {
            var pairs = curveBuilder.GetLineChartEntityPairs(container);
            var variables = new List<ContainerVariableViewModel> { container.ContainerVariable };
            var xVariable = XAxis.VariableViewModel;
            if (xVariable != null && !xVariable.IsDateVariable && xVariable.IsValid())
            {
                variables.Add(xVariable);
            }

            var dimensions = container.DimensionsViewModel;
            if (dimensions != null && dimensions.IsColorByVariableEnabled)
            {
                variables.Add(dimensions.ColorByVariable);
            }

            if (dimensions != null && dimensions.IsSizeByVariableEnabled)
            {
                variables.Add(dimensions.SizeByVariable);
            }

            return Tuple.Create(pairs, variables);
        }

        /// <summary>
        /// The entities and variables of all containers together, each once.
        /// </summary>
        public Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables()
        {
            var pairs = new Dictionary<string, EntityPair>();
            var variables = new Dictionary<string, ContainerVariableViewModel>();
            foreach (var container in YAxes.OfType<IYAxisViewModel>().SelectMany(a => a.CurveContainers.OfType<ICurveContainer>()))
            {
                var request = GetEntitiesAndVariables(container);
                foreach (var pair in request.Item1)
                {
                    pairs[pair.ToString()] = pair;
                }

                foreach (var variable in request.Item2)
                {
                    variables[variable.Key] = variable;
                }
            }

            return Tuple.Create(pairs.Values.ToList(), variables.Values.ToList());
        }

        public bool HasCurrentEntity()
        {
            return YAxes.OfType<IYAxisViewModel>().SelectMany(a => a.CurveContainers.OfType<ICurveContainer>()).Any(c => c.HasCurrentEntity);
        }

        /// <summary>
        /// Applies the containers' colour and size settings to the curves of an axis again.
        /// </summary>
        public void UpdateCurvesProperties(IYAxisViewModel yAxis)
        {
            foreach (var container in yAxis.CurveContainers.OfType<ICurveContainer>())
            {
                var dimensions = container.DimensionsViewModel;
                foreach (var curve in container.GetCurves())
                {
                    curveBuilder.UpdateCurveProperties(curve, dimensions, dimensions?.IsColorByVariableEnabled == true,
                        dimensions?.IsSizeByVariableEnabled == true);
                }
            }

            yAxis.Curve.RefreshSeries = true;
        }

        public void UpdateSelectedPoints(ICurveContainer curveContainer)
        {
            RefreshAxisOf(curveContainer);
        }

        public void UpdateExcludedPoints(ICurveContainer curveContainer)
        {
            RefreshAxisOf(curveContainer);
        }

        public void RefreshAllCurves()
        {
            foreach (var axis in YAxes.OfType<IYAxisViewModel>())
            {
                axis.Curve.RefreshSeries = true;
            }
        }

        private void RefreshAxisOf(ICurveContainer curveContainer)
        {
            var axis = YAxes.OfType<IYAxisViewModel>().FirstOrDefault(a => a.CurveContainers.OfType<ICurveContainer>().Contains(curveContainer));
            if (axis != null)
            {
                axis.Curve.RefreshSeries = true;
            }
        }

        /// <summary>
        /// Marks (locked) or refreshes the curve selections of the visible axes that have curves.
        /// </summary>
        public void UpdateCurveSelections()
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (var axis in YAxes.OfType<IYAxisViewModel>())
            {
                if (axis.CurveContainers.Count != 0 && axis.IsYAxisVisible)
                {
                    axis.UpdateCurveSelections(IsLocked);
                }
            }
        }

        /// <summary>
        /// Lets the editor's lists take in new or removed entities and variables.
        /// </summary>
        public void UpdateSelectorPane()
        {
            YAxes.HandleEntitiesChanged();
            YAxes.HandleVariablesChanged();
        }

        public void RefreshCalculatedVariables()
        {
            foreach (var text in CalculatedVariableTextCollectionViewModel.OfType<CalculatedVariableTextViewModel>())
            {
                text.UpdateText();
            }
        }

        public override void GenerateLegend()
        {
            if (LegendViewModel == null || chart == null)
            {
                return;
            }

            DisposeLegend();
            LegendGenerator.GenerateLineLegend(this, chart, LegendViewModel.LegendTree);
            LegendViewModel.TriggerLegendTreeEvent();
        }

        #endregion

        #region Multi chart

        public ChartXAxisType? LastChart { get; set; }

        public AnalysisResults Results { get; set; }

        public bool IsVisible { get; set; }

        GraphViewModelBase IMultiChartViewModel.Parent
        {
            get { return this; }
            set { }
        }

        public string Id { get; set; }

        public string Name => AssociatedAnalysis?.Name;

        public List<ICurveViewModel> Curves { get; set; } = new List<ICurveViewModel>();

        public event EventHandler Selected;

        public void OnSelected()
        {
            Selected?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Curve styles

        /// <summary>
        /// Keeps a curve's style when it differs from the default and forgets it otherwise; the
        /// chart is drawn again with it.
        /// </summary>
        public void PersistCurve(IPersistableCurve curve)
        {
            var isPersisted = persistedCurves.ContainsKey(curve.Key);
            if (curve.IsDefaultCurveStyle && !(curve is LineCurveViewModel line && (line.IsAreaChart || line.SeriesType == OfmSeriesType.StepLine.ToString())))
            {
                if (!isPersisted)
                {
                    return;
                }

                LineGraph.CurvePropertyList.Remove((OfmCurveBase)persistedCurves[curve.Key]);
                persistedCurves.Remove(curve.Key);
            }
            else
            {
                if (isPersisted)
                {
                    LineGraph.CurvePropertyList.Remove((OfmCurveBase)persistedCurves[curve.Key]);
                }

                persistedCurves[curve.Key] = curve.CurveModel;
                LineGraph.CurvePropertyList.Add((OfmCurveBase)curve.CurveModel);
            }

            RebuildChartData(null);
        }

        /// <summary>
        /// Keeps an old (2016) curve's custom style under the key of the curves it styles
        /// ("Current" or the entity, the category and the variable).
        /// </summary>
        public void PersistCurve(OfmCurveBase curve, string entityData)
        {
            if (persistedCurves.TryGetValue(entityData, out var old))
            {
                LineGraph.CurvePropertyList.Remove((OfmCurveBase)old);
            }

            curve.Key = entityData;
            curve.IsDefaultCurveStyle = false;
            persistedCurves[entityData] = curve;
            LineGraph.CurvePropertyList.Add(curve);
        }

        public IPersistableCurveModel GetPersistedCurveModel(string key)
        {
            return key != null && persistedCurves.TryGetValue(key, out var model) ? model : null;
        }

        #endregion

        #region Annotations

        public AnnotationsViewModel AnnotationsViewModel { get; }

        public SelectionViewModel<IAnnotationModel> SelectionViewModel { get; private set; }

        public IAnnotationServiceProvider AnnotationServiceProvider { get; private set; }

        public event EventHandler AnnotationRelatedChanged;

        public IEnumerable<IAnnotationModel> AssociatedAnnotations
        {
            get { return associatedAnnotations ?? (associatedAnnotations = new List<IAnnotationModel>()); }
            set
            {
                associatedAnnotations = value;
                OnPropertyChanged();
            }
        }

        public AnnotationDisplayState IsAnnotationsVisible
        {
            get { return AnnotationsViewModel.DisplayState; }
            set
            {
                if (AnnotationsViewModel.DisplayState == value)
                {
                    return;
                }

                AnnotationsViewModel.DisplayState = value;
                OnPropertyChanged();
                RefreshAnnotations();
            }
        }

        public bool HasValidDateTimeRange => XAxis != null && !XAxis.AxisScale.IsNumericAxis;

        public DateTime MinDate => XAxis.AxisScale.CalculatedMinDate;

        public DateTime MaxDate => XAxis.AxisScale.CalculatedMaxDate;

        /// <summary>
        /// The entities of the chart's curves, and the entities related to them in each of the
        /// filtered categories: the annotations of these belong to the chart.
        /// </summary>
        public IList<Entity> GetRelatedEntities(IList<string> filteredCategories)
        {
            var workspace = OfmServices.WorkspaceFacade;
            var entities = new HashSet<Entity>();
            foreach (var container in YAxes.OfType<IYAxisViewModel>().SelectMany(a => a.CurveContainers.OfType<ICurveContainer>()))
            {
                foreach (var entity in container.GetCurrentEntities(IsLocked).Where(e => e != null))
                {
                    entities.Add(entity);
                }
            }

            foreach (var entity in entities.ToList())
            {
                foreach (var category in filteredCategories)
                {
                    foreach (var related in workspace.GetRelatedEntities(entity, workspace.GetCategoryFilterType(category), category, false))
                    {
                        entities.Add(related);
                    }
                }
            }

            return entities.ToList();
        }

        /// <summary>
        /// Joins the dashboard's annotation manager (one at a time).
        /// </summary>
        public void RegisterService(IServiceProvider serviceProvider)
        {
            var provider = serviceProvider as IAnnotationServiceProvider;
            if (provider == null || AnnotationServiceProvider != null)
            {
                return;
            }

            AnnotationServiceProvider = provider;
            provider.AddAnnotationServiceReceiver(this);
            RefreshAnnotations();
        }

        public void UnregisterService(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null || !ReferenceEquals(serviceProvider, AnnotationServiceProvider))
            {
                return;
            }

            AnnotationServiceProvider.RemoveAnnotationServiceReceiver(this);
            AnnotationServiceProvider = null;
        }

        private void RefreshAnnotations()
        {
            AnnotationRelatedChanged?.Invoke(this, EventArgs.Empty);
            if (AnnotationServiceProvider != null)
            {
                AssociatedAnnotations = IsAnnotationsVisible == AnnotationDisplayState.Off
                    ? new List<IAnnotationModel>()
                    : AnnotationServiceProvider.GetAnnotations(this);
            }
        }

        #endregion

        /// <summary>
        /// The chart as a line widget of a shared dashboard: the X variable and, for each active Y
        /// axis, one series per curve container.
        /// </summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Line);
            widget.XAxis.Series[0].XVariable = XAxis.VariableViewModel?.VariableName;
            foreach (var axis in YAxes.OfType<IYAxisViewModel>().Where(a => a.IsActive))
            {
                var series = axis.CurveContainers.OfType<ICurveContainer>()
                    .Select(c => new SeriesModel { XVariable = XAxis.VariableViewModel?.VariableName, YVariable = c.ContainerVariable?.VariableName })
                    .ToList();
                widget.YAxes.Add(new AxisModel { Series = series });
            }

            return widget;
        }

        public override void Dispose()
        {
            DisposeLegend();
            UnregisterService(AnnotationServiceProvider);
            XAxis?.Dispose();
            YAxes?.Dispose();
            SelectionViewModel = null;
            View = null;
            base.Dispose();
        }
    }
}
