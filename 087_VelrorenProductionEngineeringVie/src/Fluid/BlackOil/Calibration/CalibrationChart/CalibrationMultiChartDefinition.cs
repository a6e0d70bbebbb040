/*
 * Holds the series and display settings for one calibration chart, and NewInstance picks the class
 * by plot type: bubble point and dead oil viscosity get their own subclasses and every other plot
 * type gets this base class. Series are appended through AddSeries and read back through Series.
 * The base rule rejects an experimental series whose plot type is already held by an experimental
 * series, and it accepts every other line type, repeats included. Subclasses tighten this rule but
 * reuse CanAddSeries.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.MultiChart;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    using static CalibrationMultiChartDefinition;
    public class CalibrationMultiChartDefinition : IMultiChartDefinition
    {
        protected readonly List<CalibrationMultiChartSeries> _series = new List<CalibrationMultiChartSeries>();

        public string ChartTitle { get; set; }

        public string ChartAutomationId => $"{ChartTitle} chart";

        public TuningPlotType PlotType { get; }

        public IEnumerable<IMultiChartSeries> Series => _series;

        public double? PercentToReduceMinYValue { get; set; }

        public double? PercentToIncreaseMaxYValue { get; set; }

        public bool ShowLegend { get; set; } = true;

        protected CalibrationMultiChartDefinition(UpperValueAndName upperKey)
        {
            ChartTitle = MultiChartHelper.Title(upperKey.TuningPlotType);
            // Only the upper Y margin gets a default, so PercentToReduceMinYValue stays null
            // unless a caller sets it.
            PercentToIncreaseMaxYValue = 0.05;
            PlotType = upperKey.TuningPlotType;
        }

        public static CalibrationMultiChartDefinition NewInstance(UpperValueAndName upperKey)
        {
            switch (upperKey.TuningPlotType)
            {
                case TuningPlotType.BubblePoint:
                    return new BpMultiChartDefinition(upperKey);
                case TuningPlotType.DeadOilViscosity:
                    return new DeadOilMultiChartDefinition(upperKey);

            }
            // Any plot type without a case, for example a temperature-based one, falls back to the
            // plain definition.
            return new CalibrationMultiChartDefinition(upperKey);
        }

        public virtual void AddSeries(IEnumerable<CalibrationMultiChartSeries> series)
        {
            foreach (var s in series)
            {
                if (CanAddSeries(s))
                {
                    _series.Add(s);
                }
            }
        }

        private IEnumerable<CalibrationMultiChartSeries> ExperimentalSeries =>
            _series.Where(s => s.LineType == TuningLineType.Experimental);

        /// <summary>
        /// Example: with an experimental BubblePoint series already held, a second experimental
        /// BubblePoint series returns false, while an experimental series of another plot type, or
        /// any non-experimental series, returns true.
        /// </summary>
        protected bool CanAddSeries(CalibrationMultiChartSeries series)
        {
            if (series.LineType != TuningLineType.Experimental)
                return true;
            return ExperimentalSeries.All(e => e.PlotType != series.PlotType);
        }
    }
}
