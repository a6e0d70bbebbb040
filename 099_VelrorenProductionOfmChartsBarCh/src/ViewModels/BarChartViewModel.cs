// Written for this build: the first commit's bar chart is built around this view model (the chart
// of its container view, the data context of its data chart) but no part holds it. Only the
// members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
    /// <summary>
    /// The bar chart over its OfmBarChart: one category per entity of the X axis, and for each
    /// curve container of the active Y axes one curve of bars, the container's variable at the last
    /// date with data (split into stacked parts by the container's split-by category). A
    /// (re)calculation reads the data, builds the curves (sorted when the chart sorts by a curve)
    /// and flips CurvesChangedFlag, which makes the chart's curve generator plot them again. While
    /// locked, the chart ignores workspace changes.
    /// </summary>
    public class BarChartViewModel : GraphViewModelBase, ISortBy, IRebuildSeriesData
    {
        private CategoryXAxisViewModel xAxisViewModel;
        private IEnumerable<CurveViewModel> curves = new List<CurveViewModel>();
        private bool curvesChangedFlag;
        private bool isLocked;
        private string selectedToolTipOption = ToolTipOptions.Single.ToString();

        public BarChartViewModel(OfmBarChart model) : base(model)
        {
            Model = model;
            var factory = BarChartAnalysis.ViewModelFactory;
            xAxisViewModel = new CategoryXAxisViewModel(factory, model.XAxis);
            YAxes = new BarYAxisCollectionViewModel(factory, model.YAxes);
            LegendViewModel = new LegendViewModel(model.Legend);
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.ChartTableList);
        }

        public new OfmBarChart Model { get; }

        public CategoryXAxisViewModel XAxisViewModel
        {
            get { return xAxisViewModel; }
            set
            {
                xAxisViewModel = value;
                OnPropertyChanged();
            }
        }

        public BarYAxisCollectionViewModel YAxes { get; }

        /// <summary>The curves of the last calculation, one per curve container.</summary>
        public IEnumerable<CurveViewModel> Curves
        {
            get { return curves; }
            private set
            {
                curves = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Flips at each new set of curves, so the chart plots them again.</summary>
        public bool CurvesChangedFlag
        {
            get { return curvesChangedFlag; }
            private set
            {
                curvesChangedFlag = value;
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

        /// <summary>Set while the legend must stay as it is when the curves are plotted.</summary>
        public bool TurnOffLegendUpdate { get; set; }

        /// <summary>The width of a bar, in percent of its category.</summary>
        public double BarWidth
        {
            get { return Model.BarWidth; }
            set
            {
                Model.BarWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>With it off, entities whose value is zero or missing get no bar.</summary>
        public bool ShowEmptyBars
        {
            get { return Model.ShowEmptyBars; }
            set
            {
                Model.ShowEmptyBars = value;
                OnPropertyChanged();
            }
        }

        /// <summary>None, Ascending or Descending: the order of the categories by the selected curve's values.</summary>
        public string SortBy
        {
            get { return Model.SortBy; }
            set
            {
                Model.SortBy = value;
                OnPropertyChanged();
                ReCalculate();
            }
        }

        /// <summary>The curve the categories are sorted by (the first curve when none is).</summary>
        public string SelectedCurveId
        {
            get { return Model.SelectedCurveId; }
            set
            {
                Model.SelectedCurveId = value;
                OnPropertyChanged();
                ReCalculate();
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

        /// <summary>Calculates the chart again (the current entity may have changed).</summary>
        public void Refresh(bool isCurrentEntityChanged = false)
        {
            ReCalculate();
        }

        /// <summary>
        /// Reads the data of every curve container on the active Y axes for the entities of the X
        /// axis and builds the curves: each container's variable at the last date with data.
        /// </summary>
        public void ReCalculate()
        {
            var entities = XAxisViewModel?.GetEntities() ?? new List<Entity>();
            var newCurves = new List<CurveViewModel>();
            foreach (var yAxis in YAxes.OfType<YAxisViewModel>().Where(y => y.IsActive))
            {
                foreach (var container in yAxis.CurveContainers.OfType<CurveContainerViewModel>())
                {
                    if (entities.Count == 0 || container.ContainerVariable == null || !container.ContainerVariable.IsValid())
                    {
                        container.Curves = new List<CurveViewModel>();
                        continue;
                    }

                    var results = AnalysisDataCache.Instance.GetAndMergeResultsFor(
                        entities.Select(e => new EntityPair(e, null)).ToList(), new[] { container.ContainerVariable }, DataOptions);
                    var calculator = new BarCurveCalculator(results, container.ContainerVariable, entities, container.SplitByCategory,
                        yAxis.AxisScale.IsLogarithmic);
                    var date = calculator.DateRange?.LastOrDefault() ?? DateTime.MinValue;
                    var curve = calculator.GetCurve(date);
                    curve.Id = container.Id;
                    container.Curves = new[] { curve };
                    newCurves.Add(curve);
                    calculator.Dispose();
                }
            }

            Sort(newCurves);
            Curves = newCurves;
            CurvesChangedFlag = !CurvesChangedFlag;
        }

        /// <summary>Takes the curves off the chart (they come back at the next calculation).</summary>
        public void ClearSeries()
        {
            Curves = new List<CurveViewModel>();
            CurvesChangedFlag = !CurvesChangedFlag;
        }

        public void RefreshCalculatedVariables()
        {
            foreach (var text in CalculatedVariableTextCollectionViewModel.OfType<CalculatedVariableTextViewModel>())
            {
                text.UpdateText();
            }
        }

        /// <summary>
        /// Orders the categories (the items of every curve) by the values of the selected curve,
        /// ascending or descending; entities without a value there go last.
        /// </summary>
        internal void Sort(IList<CurveViewModel> curveList)
        {
            var descending = SortBy == Constants.SortDescending;
            if (!descending && SortBy != Constants.SortAscending)
            {
                return;
            }

            var key = curveList.FirstOrDefault(c => c.Id == SelectedCurveId) ?? curveList.FirstOrDefault();
            if (key?.CurveItems == null)
            {
                return;
            }

            var values = key.CurveItems.Where(i => i.Entity != null && !double.IsNaN(i.YValue))
                .GroupBy(i => i.Entity.Name).ToDictionary(g => g.Key, g => g.Sum(i => i.YValue));
            foreach (var curve in curveList.Where(c => c.CurveItems != null))
            {
                var items = curve.CurveItems.ToList();
                var known = items.Where(i => i.Entity != null && values.ContainsKey(i.Entity.Name));
                var ordered = descending ? known.OrderByDescending(i => values[i.Entity.Name]) : known.OrderBy(i => values[i.Entity.Name]);
                curve.CurveItems = ordered.Concat(items.Where(i => i.Entity == null || !values.ContainsKey(i.Entity.Name))).ToList();
            }
        }

        /// <summary>The legend is made by the curve generator when the curves are plotted.</summary>
        public override void GenerateLegend()
        {
            CurvesChangedFlag = !CurvesChangedFlag;
        }

        /// <summary>The chart as a bar widget of a shared dashboard: one Y axis per curve's variable.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Bar);
            foreach (var curve in Curves)
            {
                widget.YAxes.Add(new AxisModel { Series = new List<SeriesModel> { new SeriesModel { YVariable = curve.ContainerVariable?.VariableName } } });
            }

            return widget;
        }

        public override void RebuildSeriesData() => ReCalculate();

        public override void FullRebuild() => ReCalculate();

        public override void Dispose()
        {
            DisposeLegend();
            XAxisViewModel?.Dispose();
            base.Dispose();
        }
    }
}
