// Written for this build: the first commit's CDF chart is built around this view model (the data
// context of its view and data chart) but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.CdfChart.Models;
using Velroren.Production.Ofm.Charts.CdfChart.SeriesBuilder;
using Velroren.Production.Ofm.Charts.CdfChart.Views;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CdfChart.ViewModels
{
    /// <summary>
    /// The CDF chart over its CdfModel: for each curve container of the primary Y axis, the
    /// cumulative distribution of its variable over its entities at the last date with data (one
    /// curve per entity, or per split-by entity), and, on the secondary Y axis when it is shown,
    /// the histogram of the same values in the matching container there. A calculation reads the
    /// data, sets the curves and the X axis range, and sets CurvesChanged, which makes the chart's
    /// curve generator draw them (and clear the flag). While locked, the chart ignores workspace
    /// changes.
    /// </summary>
    public class CdfChartViewModel : GraphViewModelBase, IRebuildSeriesData
    {
        private readonly List<Tuple<CdfCurveCalculator, DateTime, CurveContainerViewModel>> histograms =
            new List<Tuple<CdfCurveCalculator, DateTime, CurveContainerViewModel>>();

        private bool curvesChanged;
        private bool isLocked;
        private ToolTipOptions selectedToolTipOption = ToolTipOptions.Single;

        public CdfChartViewModel(CdfModel model, CdfChartView view, IDockControlManager dockControlManager) : base(model)
        {
            Model = model;
            View = view;
            DockControlManager = dockControlManager;
            var factory = CdfAnalysis.ViewModelFactory;
            XAxis = new CdfXAxisViewModel(factory, model.XAxis);
            PrimaryYAxis = new YAxisViewModel(factory, model.PrimaryYAxis);
            SecondaryYAxis = new YAxisViewModel(factory, model.SecondaryYAxis) { IsVisible = model.IsSecondaryYAxisVisible };
            LegendViewModel = new LegendViewModel(model.Legend);
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.ChartTableList);
        }

        public new CdfModel Model { get; }

        public CdfChartView View { get; }

        public IDockControlManager DockControlManager { get; }

        public CdfXAxisViewModel XAxis { get; }

        /// <summary>The cumulative curves (percent of the values at or below X).</summary>
        public YAxisViewModel PrimaryYAxis { get; }

        /// <summary>The histograms (counts of the values in each bin of X).</summary>
        public YAxisViewModel SecondaryYAxis { get; }

        /// <summary>Set to draw the curves again; the chart clears it once drawn.</summary>
        public bool CurvesChanged
        {
            get { return curvesChanged; }
            set
            {
                curvesChanged = value;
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

        /// <summary>Calculates the chart again, now or (useDelayedInvoke) once the UI is idle.</summary>
        public void ReCalculateResults(bool useDelayedInvoke)
        {
            if (useDelayedInvoke)
            {
                WPFUtility.InvokeUsingDispatcher<CdfChartViewModel>(vm => vm.ReCalculateResultsInternal(false), this);
                return;
            }

            ReCalculateResultsInternal(false);
        }

        /// <summary>After a change of the current entity: the curves follow the new entity.</summary>
        public void ReCalculateResultsForEntityChange(bool useDelayedInvoke)
        {
            ReCalculateResults(useDelayedInvoke);
        }

        /// <summary>
        /// Builds the curves of every container of the primary Y axis (and the histograms of the
        /// matching containers of the shown secondary Y axis), sets the X axis to the values'
        /// range, and asks the chart to draw.
        /// </summary>
        public void ReCalculateResultsInternal(bool isLocked)
        {
            DisposeHistograms();
            var xRange = RangeDouble.DefaultRange;
            var primary = PrimaryYAxis.CurveContainers.OfType<CurveContainerViewModel>().ToList();
            var secondary = SecondaryYAxis.CurveContainers.OfType<CurveContainerViewModel>().ToList();
            for (var i = 0; i < primary.Count; i++)
            {
                var container = primary[i];
                var calculator = new CdfCurveCalculator(container, XAxis.AxisScale.IsLogarithmic, isLocked || IsLocked);
                var date = calculator.DateRange.LastOrDefault();
                var title = container.ContainerVariable?.FullDisplayName;
                container.Curves = calculator.GetPrimaryCurves(date, title);
                if (SecondaryYAxis.IsVisible && i < secondary.Count)
                {
                    secondary[i].Curves = calculator.GetSecondaryCurves(date, secondary[i], Model.NumberOfBins, title);
                    histograms.Add(Tuple.Create(calculator, date, secondary[i]));
                }
                else
                {
                    calculator.Dispose();
                }

                if (calculator.CdfXValueRange != RangeDouble.DefaultRange && !double.IsNaN(calculator.CdfXValueRange.MinValue))
                {
                    xRange = xRange == RangeDouble.DefaultRange
                        ? new RangeDouble(calculator.CdfXValueRange.MinValue, calculator.CdfXValueRange.MaxValue)
                        : new RangeDouble(Math.Min(xRange.MinValue, calculator.CdfXValueRange.MinValue), Math.Max(xRange.MaxValue, calculator.CdfXValueRange.MaxValue));
                }
            }

            if (xRange != RangeDouble.DefaultRange)
            {
                XAxis.AxisScale.CalculatedMinValue = xRange.MinValue;
                XAxis.AxisScale.CalculatedMaxValue = xRange.MaxValue;
            }

            PrimaryYAxis.AxisScale.CalculatedMinValue = 0;
            PrimaryYAxis.AxisScale.CalculatedMaxValue = 100;
            CurvesChanged = true;
        }

        /// <summary>Bins the histograms again for their curves' bar counts.</summary>
        public void UpdateBarCount()
        {
            foreach (var histogram in histograms)
            {
                histogram.Item1.UpdateSecondaryCurves(histogram.Item2, histogram.Item3);
            }

            CurvesChanged = true;
        }

        public void RefreshCalculatedVariables()
        {
            foreach (var text in CalculatedVariableTextCollectionViewModel.OfType<CalculatedVariableTextViewModel>())
            {
                text.UpdateText();
            }
        }

        /// <summary>Marks the points of the workspace's current entity as selected.</summary>
        public void UpdateCurveItemSelections()
        {
            var workspace = OfmServices.WorkspaceFacade;
            if (workspace == null)
            {
                return;
            }

            foreach (var item in PrimaryYAxis.CurveContainers.OfType<CurveContainerViewModel>()
                         .SelectMany(c => c.Curves).Where(c => c?.CurveItems != null).SelectMany(c => c.CurveItems))
            {
                item.IsSelected = item.Entity != null && workspace.IsEntityPartOfCurrentEntity(item.Entity);
            }

            CurvesChanged = true;
        }

        /// <summary>The chart's line series show whether the interaction (selection) mode is on.</summary>
        public void RefreshIsInteractionActivated()
        {
            var activated = OfmServices.InteractionService?.IsActivated == true;
            foreach (var series in View?.XmDataChart.Series.OfType<OfmLineSeries>() ?? Enumerable.Empty<OfmLineSeries>())
            {
                series.IsInteractionActivated = activated;
            }
        }

        /// <summary>The legend is made by the curve generator when the curves are drawn.</summary>
        public override void GenerateLegend()
        {
            CurvesChanged = true;
        }

        /// <summary>The chart as a CDF widget of a shared dashboard: its X variable.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Cdf);
            widget.XAxis.Series[0].XVariable = PrimaryYAxis.CurveContainers.OfType<CurveContainerViewModel>().FirstOrDefault()?.ContainerVariable?.VariableName ?? string.Empty;
            return widget;
        }

        public override void RebuildSeriesData() => ReCalculateResultsInternal(false);

        public override void FullRebuild() => ReCalculateResultsInternal(false);

        public override void Dispose()
        {
            DisposeHistograms();
            DisposeLegend();
            base.Dispose();
        }

        private void DisposeHistograms()
        {
            foreach (var histogram in histograms)
            {
                histogram.Item1.Dispose();
            }

            histograms.Clear();
        }
    }

    /// <summary>
    /// The X axis of the CDF chart: the variable whose values the curves distribute.
    /// </summary>
    public class CdfXAxisViewModel : XAxisViewModel
    {
        public CdfXAxisViewModel(OfmViewModelFactory factory, OfmXAxis model) : base(factory, model)
        {
        }
    }
}
