// Written for this build: the rest of the partial class DcaViewModel, which the first commit calls
// but no part holds: reading the charts' data and building their curves, the curve legend, and
// the members of the graph base the analysis must give.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Common.ViewModels;
using Range = Velroren.Production.Ofm.Charts.Common.Helpers.Range;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Common.Legend;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    public partial class DcaViewModel
    {
        private IList<DcaInput> _dcaInputs;
        private DcaInput selectedDcaInputProperty;

        /// <summary>The rows the schedule and summary may show, and whether each is shown.</summary>
        public OfmListViewModel ParameterRowOptions { get; private set; }

        /// <summary>The working and the saved forecasts shown in the schedule, summary and data sheet.</summary>
        public bool ShowScheduleWorking
        {
            get { return DcaModel.ShowScheduleWorking; }
            set { DcaModel.ShowScheduleWorking = value; GenerateForecastLegend(); OnPropertyChanged(nameof(ShowScheduleWorking)); }
        }

        public bool ShowScheduleDatabase
        {
            get { return DcaModel.ShowScheduleDatabase; }
            set { DcaModel.ShowScheduleDatabase = value; GenerateForecastLegend(); OnPropertyChanged(nameof(ShowScheduleDatabase)); }
        }

        public bool ShowSummaryWorking
        {
            get { return DcaModel.ShowSummaryWorking; }
            set { DcaModel.ShowSummaryWorking = value; UpdateSchedules(true); OnPropertyChanged(nameof(ShowSummaryWorking)); }
        }

        public bool ShowSummaryDatabase
        {
            get { return DcaModel.ShowSummaryDatabase; }
            set { DcaModel.ShowSummaryDatabase = value; UpdateSchedules(true); OnPropertyChanged(nameof(ShowSummaryDatabase)); }
        }

        public bool ShowDataSheetWorking
        {
            get { return DcaModel.ShowDataSheetWorking; }
            set { DcaModel.ShowDataSheetWorking = value; GenerateForecastLegend(); OnPropertyChanged(nameof(ShowDataSheetWorking)); }
        }

        public bool ShowDataSheetDatabase
        {
            get { return DcaModel.ShowDataSheetDatabase; }
            set { DcaModel.ShowDataSheetDatabase = value; GenerateForecastLegend(); OnPropertyChanged(nameof(ShowDataSheetDatabase)); }
        }

        /// <summary>The decimals the tables show.</summary>
        public int TableDecimal
        {
            get { return DcaModel.TableDecimal; }
            set { DcaModel.TableDecimal = value; UpdateSchedules(true); OnPropertyChanged(nameof(TableDecimal)); }
        }

        /// <summary>The saved layouts of the schedule (summary) grid and of the data sheet grid.</summary>
        public string SummaryGridString
        {
            get { return DcaModel.ScheduleGridString; }
            set { DcaModel.ScheduleGridString = value; }
        }

        public string DataSheetGridString
        {
            get { return DcaModel.DataSheetGridString; }
            set { DcaModel.DataSheetGridString = value; }
        }

        /// <summary>Has the schedules built again; clearGrid starts their grid afresh.</summary>
        public void UpdateSchedules(bool clearGrid)
        {
            if (clearGrid)
            {
                ClearScheduleGrid = true;
            }

            OnPropertyChanged(nameof(Schedules));
        }

        /// <summary>Builds the charts again after a forecast's plan was edited.</summary>
        public void RebuildEverything()
        {
            BuildMultiCharts(true);
            UpdateSchedules(true);
        }

        /// <summary>A chart picked by the user makes its forecast the selected input.</summary>
        private void ChartOnSelected(object sender, EventArgs e)
        {
            var input = (sender as IMultiChartViewModel)?.ToRateContainers().FirstOrDefault()?.Request?.Input;
            if (input != null)
            {
                SelectedDcaInput = input;
            }
        }

        private void ChartEntitiesAdd(ChartEntity chartEntity)
        {
            DcaModel.ChartEntities.Add(chartEntity);
        }

        private void ChartEntitiesRemove(ChartEntity chartEntity)
        {
            DcaModel.ChartEntities.Remove(chartEntity);
        }

        /// <summary>The forecast (rate) container of a limit line the user dragged.</summary>
        private static DcaCurveContainer FrameworkElementToContainer(object sender)
        {
            return ((sender as FrameworkElement)?.Tag as Curve)?.Parent as DcaCurveContainer;
        }

        /// <summary>Drops the values the containers kept from the last build.</summary>
        private void ClearContainerLastValues()
        {
            foreach (var container in MultiChartViewModels.ToContainers().OfType<DcaCurveContainer>())
            {
                container.ClearCache();
            }
        }

        private static IYAxisCollectionViewModel LoadLineAxes(OfmDcaGraph dcaModel)
        {
            return new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory, dcaModel.LineYAxes);
        }

        /// <summary>The forecast inputs saved with the analysis: those of its forecast charts.</summary>
        private static IList<DcaInput> LoadDcaInputs(OfmDcaGraph dcaModel)
        {
            return dcaModel.ChartEntities.OfType<ChartEntity>().Where(x => x.DcaInput != null).Select(x => x.DcaInput).ToList();
        }

        /// <summary>Entity colours colour the curves, so they are built again.</summary>
        private void WorkspaceService_EntityColorChanged(object sender, EventArgs e)
        {
            RebuildSeriesData();
        }

        private static DateTime MinDateTime(DateTime first, DateTime second)
        {
            return first < second ? first : second;
        }

        private static DateTime MaxDateTime(DateTime first, DateTime second)
        {
            return first > second ? first : second;
        }

        private static OfmDcaSpreadsheetRow Row(Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, bool isXAxisDate, ScatterSeriesItem point)
        {
            OfmDcaSpreadsheetRow row;
            if (!dictionary.TryGetValue(point.Date.Date, out row))
            {
                row = new OfmDcaSpreadsheetRow();
                dictionary.Add(point.Date.Date, row);
            }

            row.Date = point.Date.Date;
            row.XValue = isXAxisDate ? point.Date.Date : (object)point.XValue;
            return row;
        }

        /// <summary>The schedule (segment) of a forecast a date falls in, -1 for none.</summary>
        private static int ScheduleOf(DateTime date, List<Tuple<int, Range>> schedules)
        {
            var schedule = schedules.FirstOrDefault(x => (DateTime)x.Item2.MinValue <= date.Date && date.Date <= (DateTime)x.Item2.MaxValue);
            return schedule?.Item1 ?? -1;
        }

        /// <summary>The data sheet's columns of the fitted rates, and of the working and saved forecasts' rates and cumulatives.</summary>
        protected void AddFittedCurveToSpreadsheet(bool isXAxisDate, Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve)
        {
            foreach (var point in curve?.CurveItems ?? new List<ScatterSeriesItem>())
            {
                Row(dictionary, isXAxisDate, point).FittedRate = point.YValue;
            }
        }

        protected void AddWorkingForecastCurveToSpreadsheet(bool isXAxisDate, Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve,
            List<Tuple<int, Range>> schedules)
        {
            foreach (var point in curve?.CurveItems ?? new List<ScatterSeriesItem>())
            {
                var row = Row(dictionary, isXAxisDate, point);
                row.WorkingForecast = point.YValue;
                row.WorkingSchedule = ScheduleOf(point.Date, schedules);
            }
        }

        protected void AddWorkingForecastCumCurveToSpreadsheet(bool isXAxisDate, Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve,
            double lastHistoricalCum)
        {
            foreach (var point in curve?.CurveItems ?? new List<ScatterSeriesItem>())
            {
                Row(dictionary, isXAxisDate, point).WorkingForecastCum = point.YValue + lastHistoricalCum;
            }
        }

        protected void AddDatabaseForecastCurveToSpreadsheet(bool isXAxisDate, Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve,
            List<Tuple<int, Range>> schedules)
        {
            foreach (var point in curve?.CurveItems ?? new List<ScatterSeriesItem>())
            {
                var row = Row(dictionary, isXAxisDate, point);
                row.DatabaseForecast = point.YValue;
                row.DatabaseSchedule = ScheduleOf(point.Date, schedules);
            }
        }

        protected void AddDatabaseForecastCumCurveToSpreadsheet(bool isXAxisDate, Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve,
            double lastHistoricalCum)
        {
            foreach (var point in curve?.CurveItems ?? new List<ScatterSeriesItem>())
            {
                Row(dictionary, isXAxisDate, point).DatabaseForecastCum = point.YValue + lastHistoricalCum;
            }
        }

        /// <summary>The result tab shown (0 schedule, 1 summary, 2 data sheet).</summary>
        public int DcaTabIndex
        {
            get { return DcaModel.DcaTabIndex; }
            set
            {
                DcaModel.DcaTabIndex = value;
                OnPropertyChanged(nameof(DcaTabIndex));
            }
        }

        /// <summary>Reads the charts' data again and builds all their curves.</summary>
        public override void RebuildSeriesData()
        {
            RebuildSeriesData(MultiChartViewModels, false, true);
        }

        /// <summary>Builds the charts again from scratch.</summary>
        public override void FullRebuild()
        {
            BuildMultiCharts();
        }

        public override void GenerateLegend()
        {
            GenerateCurveLegend();
            GenerateForecastLegend();
        }

        /// <summary>
        /// Reads the data of the given charts (through the analysis data cache) and builds their
        /// curves; then sets the date axis to the charts' range and, when asked, has every curve
        /// draw again.
        /// </summary>
        internal void RebuildSeriesData(IEnumerable<IMultiChartViewModel> charts, bool isMouseUpdate, bool refreshCurves)
        {
            if (IsDisposed || charts == null)
            {
                return;
            }

            var list = charts.ToList();
            var results = GetAnalysisResults(list);
            foreach (var chart in list)
            {
                chart.Results = results;
                chart.BuildCurveData(isMouseUpdate);
            }

            var range = RangeDouble.DefaultRange;
            foreach (var chart in list.Where(x => x.XAxisType != ChartXAxisType.Numeric))
            {
                range.MergeRange(chart.BuildYAxisRanges(XAxisDate, false));
            }

            if (range.IsValid())
            {
                var minmax = XAxisDate.SetDefaultXAxisScale(this, range, new RangeDateTime(DateTime.FromOADate(range.MinValue), DateTime.FromOADate(range.MaxValue)), ElapsedTime);
                MinDate = minmax.Item1;
                MaxDate = minmax.Item2;
            }

            if (refreshCurves)
            {
                list.RefreshAllCurves();
            }

            UpdateForecastLegend();
        }

        /// <summary>The data of every entity and variable the charts show, read at once.</summary>
        internal AnalysisResults GetAnalysisResults(IEnumerable<IMultiChartViewModel> charts)
        {
            var pairs = new Dictionary<string, EntityPair>();
            var variables = new Dictionary<string, ContainerVariableViewModel>();
            foreach (var chart in charts ?? Enumerable.Empty<IMultiChartViewModel>())
            {
                var request = chart.GetEntitiesAndVariables();
                foreach (var pair in request.Item1)
                {
                    pairs[pair.ToString()] = pair;
                }

                foreach (var variable in request.Item2.Where(v => v != null))
                {
                    variables[variable.Key] = variable;
                }
            }

            return AnalysisDataCache.Instance.GetAndMergeResultsFor(pairs.Values.ToList(), variables.Values.ToList(), DataOptions);
        }

        /// <summary>Builds the curves of the chart that shows the container again.</summary>
        internal void BuildSingleChart(DcaCurveContainer container, bool isMouseUpdate)
        {
            var chart = MultiChartViewModels?.FirstOrDefault(x => x.ToContainers().Contains(container));
            if (chart == null)
            {
                return;
            }

            chart.Results = GetAnalysisResults(new[] { chart });
            chart.BuildCurveData(isMouseUpdate);
        }

        /// <summary>Makes the series of a chart from its curves, in its view.</summary>
        private void GenerateCurveSeries(IMultiChartViewModel chart)
        {
            DataChartControl control = null;
            if (View?.Charts?.chartDictionary.TryGetValue(chart.Id, out control) == true)
            {
                control.GenerateCurveSeries(chart, false, false);
            }
        }

        /// <summary>
        /// The legend of the curves: a title a curve container, with an item a series of the
        /// container's curves and the container's colour-by and size-by items.
        /// </summary>
        private void GenerateCurveLegend()
        {
            if (LegendViewModel == null)
            {
                return;
            }

            LegendViewModel.LegendTree.Clear();
            var type = LegendViewModel.VariableTitleType;
            var series = View?.Charts?.chartDictionary.Values.SelectMany(c => c.XmDataChart.Series).ToList() ?? new List<Infragistics.Controls.Charts.Series>();
            foreach (var container in (MultiChartViewModels ?? System.Collections.Immutable.ImmutableList<IMultiChartViewModel>.Empty).ToContainers())
            {
                var curves = container.GetCurves();
                var title = new LegendSubTitle(container.Title, container.Id + Id) { IsVisible = true };
                foreach (var item in series.Where(s => curves.Contains(s.Tag as ICurveViewModel)))
                {
                    title.AddItem(new DcaLegendItemInfo(item, type));
                }

                var curveContainer = container as CurveContainer;
                if (curveContainer != null)
                {
                    AddDimensionLegendItems(curveContainer, AssociatedAnalysis, title);
                }

                if (title.ItemsCount > 0)
                {
                    LegendViewModel.LegendTree.AddItem(title);
                }
            }
        }

        /// <summary>The analysis as a widget of a shared dashboard: a series a forecast or line curve.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Dca);
            widget.XAxis.Series[0].XVariable = XAxisDate?.VariableViewModel?.VariableName;
            foreach (var chart in MultiChartViewModels ?? System.Collections.Immutable.ImmutableList<IMultiChartViewModel>.Empty)
            {
                var series = chart.ToContainers()
                    .Select(c => new SeriesModel { XVariable = chart.XAxis?.VariableViewModel?.VariableName, YVariable = c.ContainerVariable?.VariableName })
                    .ToList();
                widget.YAxes.Add(new AxisModel { Series = series });
            }

            return widget;
        }
    }
}
