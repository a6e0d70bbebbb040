// Written for this build: the first commit's scatter chart is built around this view model (the
// plot of its container view, the data context of its chart) but no part holds it. Only the members
// that its callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.Templates;
using Velroren.Production.Ofm.Charts.ScatterChart.Views;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    /// <summary>
    /// The scatter (bubble) plot over its OfmBubblePlot: the Y variable against the X variable, one
    /// point per entity of the split-by category at the current date, coloured, shaped and sized by
    /// the curve's dimensions. A refresh reads the data again (SessionState) and rebuilds the point
    /// lists of the current date (CurveList, which the chart's series generator draws), the legend
    /// and the trace lines (EntityHistoryList). While locked, the chart ignores workspace changes.
    /// </summary>
    public class BubblePlotViewModel : GraphViewModelBase, IRebuildSeriesData
    {
        private static readonly OfmViewModelFactory Factory = new OfmViewModelFactory();

        private bool isLocked;
        private bool isCrossHairChanged;
        private DateTime currentDate;
        private string selectedToolTipOption = ToolTipOptions.Single.ToString();
        private IEnumerable<ScatterSeriesItemList> curveList = new List<ScatterSeriesItemList>();
        private VariableChangeManager variableChangeManager;

        public BubblePlotViewModel(OfmBubblePlot model) : base(model)
        {
            Model = model;
            XAxisViewModel = new XAxisViewModel(Factory, model.XAxis);
            YAxisViewModel = new ScatterYAxisViewModel(Factory, model.YAxis);
            YAxisViewModel.PropertyChanged += YAxisOnPropertyChanged;
            CrossHairViewModel = new CrossHairViewModel(model.CrossHair);
            CrossHairViewModel.PropertyChanged += (s, e) => IsCrossHairChanged = !IsCrossHairChanged;
            Label = new TextBoxViewModel(model.Label);
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.ChartTableList);
            LegendViewModel = new LegendViewModel(model.Legend);
            // The saved plot shows its data as soon as it opens.
            FullRefresh();
        }

        public new OfmBubblePlot Model { get; }

        public XAxisViewModel XAxisViewModel { get; }

        public ScatterYAxisViewModel YAxisViewModel { get; }

        public CrossHairViewModel CrossHairViewModel { get; }

        /// <summary>The font of the point labels.</summary>
        public TextBoxViewModel Label { get; }

        /// <summary>The container view showing this plot.</summary>
        public BubblePlotContainerView View { get; set; }

        /// <summary>The data of the last refresh; null before the first.</summary>
        public SessionState Session { get; private set; }

        /// <summary>The point lists (one a series) at the current date; a new list at each change.</summary>
        public IEnumerable<ScatterSeriesItemList> CurveList
        {
            get { return curveList; }
            private set
            {
                curveList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Flips at each change of the cross hair, so the chart draws it again.</summary>
        public bool IsCrossHairChanged
        {
            get { return isCrossHairChanged; }
            set
            {
                isCrossHairChanged = value;
                OnPropertyChanged();
            }
        }

        /// <summary>While locked the chart keeps its state through workspace changes.</summary>
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                isLocked = value;
                OnPropertyChanged();
            }
        }

        public bool ShowLabels
        {
            get { return Model.ShowLabels; }
            set
            {
                Model.ShowLabels = value;
                OnPropertyChanged();
                UpdateCurveList();
            }
        }

        /// <summary>The marker of the points while no shape-by category shapes them.</summary>
        public OfmPointType PointType
        {
            get { return Model.PointType.ParseEnum(OfmPointType.Circle); }
            set
            {
                Model.PointType = value.ToString();
                OnPropertyChanged();
                UpdateCurveList();
            }
        }

        public OfmList<EntityIdentifier> EntityHistoryList => Model.EntityHistoryList;

        /// <summary>The dates that have data, in order.</summary>
        public List<DateTime> DateRange => Session?.DateRange;

        /// <summary>Set while the date comes from another chart's time player, so it is not sent back.</summary>
        public bool DoNotSendCurrentDataMessage { get; set; }

        /// <summary>
        /// The date whose points are shown; a change is told to the other views of the view port.
        /// </summary>
        public DateTime CurrentDate
        {
            get { return currentDate; }
            set
            {
                currentDate = value;
                OnPropertyChanged();
                UpdateCurveList();
                if (!DoNotSendCurrentDataMessage)
                {
                    View?.FindVisualAncestor<MultiViewPortControl>()?.ExecuteMessage(new UpdateTimePlayerMessage(value, View._viewModel));
                }
            }
        }

        public IEnumerable<string> TooltipOptions => Enum.GetNames(typeof(ToolTipOptions));

        /// <summary>The tooltip choice; None hides the tooltips.</summary>
        public string SelectedToolTipOption
        {
            get { return selectedToolTipOption; }
            set
            {
                selectedToolTipOption = value;
                IsVisibleToolTip = value != ToolTipOptions.None.ToString();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the data of the axes' variables again and shows it at the current date (the last
        /// date with data when the current one has none).
        /// </summary>
        public void FullRefresh()
        {
            var curve = YAxisViewModel.Curve;
            Session = new SessionState(this, new ContainerVariableViewModel(curve.VariableViewModel),
                new ContainerVariableViewModel(XAxisViewModel.VariableViewModel), curve.DimensionsViewModel,
                curve.SplitByCategoryName, XAxisViewModel.AxisScale.IsLogarithmic, YAxisViewModel.AxisScale.IsLogarithmic);
            variableChangeManager = new VariableChangeManager(this);
            OnPropertyChanged(nameof(DateRange));

            var dates = DateRange;
            if (dates != null && dates.Count > 0 && !dates.Contains(currentDate))
            {
                currentDate = dates.Last();
                OnPropertyChanged(nameof(CurrentDate));
            }
            UpdateCurveList();
        }

        /// <summary>
        /// After a change of variables: reads the data again when the chart's variables changed
        /// since the last refresh (or when forced), else only builds the points again.
        /// </summary>
        public void RefreshScatter(bool forceRefresh)
        {
            if (forceRefresh || Session == null || variableChangeManager.HasVariablesChanged(this))
            {
                FullRefresh();
                return;
            }
            UpdateCurveList();
        }

        /// <summary>Reads the dimensions' variable and category lists from the workspace again.</summary>
        public void UpdateCurveDimensions()
        {
            var dimensions = YAxisViewModel.Curve.DimensionsViewModel;
            dimensions.RefreshVariables();
            dimensions.RefreshCategories();
        }

        public void RefreshCalculatedVariables()
        {
            foreach (var text in CalculatedVariableTextCollectionViewModel.OfType<CalculatedVariableTextViewModel>())
            {
                text.UpdateText();
            }
        }

        /// <summary>Marks the points of the workspace's current entity as selected.</summary>
        public void UpdateCurveSelections()
        {
            var workspace = OfmServices.WorkspaceFacade;
            if (workspace == null)
            {
                return;
            }
            foreach (var item in curveList.SelectMany(x => x))
            {
                item.IsSelected = item.Entity != null && workspace.IsEntityPartOfCurrentEntity(item.Entity);
            }
            CurveList = curveList.ToList();
        }

        /// <summary>Traces the history of the selected points.</summary>
        public void TraceHighlightedPoints() => Trace(curveList.SelectMany(x => x).Where(x => x.IsSelected));

        public void TraceAllPoints() => Trace(curveList.SelectMany(x => x));

        public void TraceNoPoints()
        {
            EntityHistoryList.Clear();
            UpdateCurveList();
        }

        private void Trace(IEnumerable<ScatterSeriesItem> items)
        {
            var traced = new HashSet<string>(EntityHistoryList.Cast<EntityIdentifier>().Select(x => x.EntityName));
            foreach (var item in items.Where(x => x.Entity != null && traced.Add(x.Entity.Name)))
            {
                EntityHistoryList.Add(item.EntityIdentifier ?? new EntityIdentifier { EntityName = item.Entity.Name });
            }
            UpdateCurveList();
        }

        /// <summary>
        /// Builds the point lists of the current date from the last data read, and the legend.
        /// </summary>
        private void UpdateCurveList()
        {
            var lists = Session?.GetCurveList(this, currentDate) ?? new List<ScatterSeriesItemList>();
            YAxisViewModel.Curve.CurrentCurveList = lists;
            CurveList = lists;
            InitializeLegend();
        }

        private void YAxisOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ScatterYAxisViewModel.FitCurves) || e.PropertyName == nameof(ScatterYAxisViewModel.IsFitCurvesVisible))
            {
                CurveList = curveList.ToList();
            }
        }

        /// <summary>
        /// One entry per series (its title, marker and colour), then the dimensions' entries.
        /// </summary>
        public override void GenerateLegend()
        {
            DisposeLegend();
            var tree = LegendViewModel.LegendTree;
            foreach (var list in curveList)
            {
                var title = string.IsNullOrEmpty(list.SeriesTitle) ? YAxisViewModel.Curve.VariableViewModel.FullDisplayName : list.SeriesTitle;
                tree.AddItem(new ScatterLegendItem(title, list.PointType.ParseEnum(OfmPointType.Circle), list.SeriesColor, true));
            }

            var dimensions = YAxisViewModel.Curve.DimensionsViewModel;
            var uniqueName = AssociatedAnalysis?.Name ?? string.Empty;
            var nameType = LegendViewModel.VariableTitleType;
            foreach (var subTitle in new[]
                     {
                         dimensions.ColorByEntityLegendItems(uniqueName),
                         dimensions.ShapeByEntityLegendItems(uniqueName),
                         dimensions.ColorByVariableLegendItems(AssociatedAnalysis, uniqueName, nameType),
                         dimensions.SizeByVariableLegendItems(AssociatedAnalysis, uniqueName, nameType)
                     }.Where(x => x != null))
            {
                tree.AddItem(subTitle);
            }
        }

        /// <summary>The plot as a scatter widget of a shared dashboard.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Scatter);
            var series = widget.XAxis.Series[0];
            series.XVariable = XAxisViewModel.VariableViewModel.VariableName;
            series.YVariable = YAxisViewModel.Curve.VariableViewModel.VariableName;
            series.MarkerType = PointType.ToString().ToLowerInvariant();
            series.MarkerColor = YAxisViewModel.Curve.MarkerColor.Color.ToString();
            widget.XAxis.IsLog = XAxisViewModel.AxisScale.IsLogarithmic;
            widget.YAxes.Add(new AxisModel { IsLog = YAxisViewModel.AxisScale.IsLogarithmic });
            return widget;
        }

        public override void RebuildSeriesData() => FullRefresh();

        public override void FullRebuild() => FullRefresh();

        public override void Dispose()
        {
            YAxisViewModel.PropertyChanged -= YAxisOnPropertyChanged;
            DisposeLegend();
            XAxisViewModel.Dispose();
            YAxisViewModel.Dispose();
            CrossHairViewModel.Dispose();
            Label.Dispose();
            base.Dispose();
        }
    }
}
