/*
 * Builds the chart series for a pump performance plot: head, efficiency and power against
 * flowrate, plus a vertical operating line and, for ESP equipment, a shaded operating band.
 * GetAuxiliarySeries drives the work, first enumerating GetRelevantSeries, which also stores the
 * curve data in _performanceCurvesData. AddOperatingBand later reads that field, so the curve
 * results must be fully enumerated before the band is built. The operating line and band take
 * their axis titles and units from the first curve series, and their vertical extent from the head
 * curve's lowest and highest values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class PerformanceChartProvider : PumpCurvesChartProvider
    {
        /// <summary>
        /// Curve data for the current pump frequency. It is assigned only when GetRelevantSeries
        /// starts enumerating, and AddOperatingBand reads it afterwards.
        /// </summary>
        private EspPerformanceCurvesData _performanceCurvesData;

        /// <summary>
        /// Passes the pump properties on to the base provider, which exposes them as
        /// _pumpProperties; their Frequency, FlowingRateFactor and FlowingLiquidVolumeFlowRate feed
        /// the curves, band and operating line.
        /// </summary>
        public PerformanceChartProvider(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile, IAuxiliaryReportObject reportObject, IPumpProperties pumpProps) 
            : base(unitServiceSettings, resultProfile, reportObject, pumpProps)
        {
            _axisColorSameAsSeries = true;
            DefaultYAxisMaximumOffset = 5;
        }

        /// <summary>
        /// Lazy iterator, so the assignment below runs only when a caller starts enumerating. The
        /// order of the yields matters, because GetAuxiliarySeries takes its axis titles from the
        /// first series, which is head.
        /// </summary>
        IEnumerable<AuxiliaryChartResult> GetRelevantSeries(PlotParser parser, double freq )
        {
            _performanceCurvesData = EspCurvesHelper.EspPerformanceCurves(parser, freq);

            //if there are no performance curves - entry parameters were incorrect
            //terminate
            if (!_performanceCurvesData.HasPerformanceData)
            {
                yield break;
            }

            //yield one set of x, y and its corresponding curves due to different scaling
            var headsResult = new AuxiliaryChartResult(_performanceCurvesData.FlowrateSeries, _performanceCurvesData.HeadSeries);
            headsResult.SeriesStyles.Color = Colors.Blue;
            headsResult.SeriesStyles.Title = "Head";
            yield return headsResult;

            var effResults = new AuxiliaryChartResult(_performanceCurvesData.FlowrateSeries, _performanceCurvesData.EfficiencySeries) { YAxisMeasurement = "Percent" };
            effResults.SeriesStyles.Color = Colors.Red;
            effResults.SeriesStyles.Title = "Efficiency";
            yield return effResults;

            var powerResults = new AuxiliaryChartResult(_performanceCurvesData.FlowrateSeries, _performanceCurvesData.PowerSeries);
            powerResults.SeriesStyles.Color = Colors.Green;
            powerResults.SeriesStyles.Title = "Power";
            yield return powerResults;
        }

        public override IEnumerable<AuxiliarySeries> GetAuxiliarySeries(PlotParser parser)
        {
            var series = new List<AuxiliarySeries>();
            // ToList forces the iterator to run, which fills _performanceCurvesData before
            // AddOperatingBand needs it.
            var results = GetRelevantSeries(parser, _pumpProperties.Frequency).ToList();

            foreach (var result in results)
            {
                series.Add(ConstructSeries(result, result.SeriesStyles, result.Label));
            }

            // No performance data gives no curves, so no line or band is drawn either.
            if (!series.Any())
            {
                return Enumerable.Empty<AuxiliarySeries>();
            }

            //draw a yellow operational band and add to series until the max and min of the curve
            var firstSeries = series.First();
            var xTitle = ((ParameterData<double>)firstSeries.XData).Parameter.Name;
            var yTitle = ((ParameterData<double>)firstSeries.YData).Parameter.Name;
            var xMeasurement = ((ParameterData<double>)firstSeries.XData).Parameter.UnitMeasurement;
            var yMeasurement = ((ParameterData<double>)firstSeries.YData).Parameter.UnitMeasurement;

            // Without a maximum on the x data, the chart shows the curves alone, with no operating
            // line or band.
            if (((ParameterData<double>)firstSeries.XData).Max == null)
            {
                return series;
            }

            // Finds the head curve by a case-insensitive match on its y-axis title. Its range sets
            // the height of both the line and the band.
            var headResult = results.FirstOrDefault(l => l.YAxisTitle.ToUpper().Contains("HEAD"));
            if (headResult == null)
            {
                return series;
            }

            // For example, heads running from 120 to 800 give a line from (q, 120) to (q, 800),
            // where q is the current flowing liquid rate.
            var yValues = new[] { headResult.YValues.Min(), headResult.YValues.Max() };
            series.Add(DrawOperatingLine(xTitle, yTitle, xMeasurement, yMeasurement, yValues));

            var bandSeries = AddOperatingBand(xTitle, yTitle, xMeasurement, yMeasurement, yValues[0], yValues[1]);
            // AddOperatingBand yields nothing when there is no equipment, no min/max speed curves,
            // or the equipment is not an ESP.
            if (bandSeries.Any())
            {
                series.Add(bandSeries.First());
            }

            return series;
        }

        /// <summary>
        /// Wraps one curve result as a chart series. The x parameter always carries the fixed
        /// flowrate title, and the y parameter uses the result's own title and unit.
        /// </summary>
        AuxiliarySeries ConstructSeries(AuxiliaryChartResult lineResult, AuxilarySeriesStyle style, string titleTemplate)
        {
            //add series for outlet flowrate
            var xData = new NumericParameterData(new Parameter("Flowing liquid flowrate", lineResult.XAxisMeasurement));
            xData.AddRange(lineResult.XValues);

            var yData = new NumericParameterData(new Parameter(lineResult.YAxisTitle, lineResult.YAxisMeasurement));
            yData.AddRange(lineResult.YValues);

            var series = new AuxiliarySeries
            {
                XData = xData,
                YData = yData,
                TitleTemplate = titleTemplate,
                SeriesStyle = style
            };

            return series;
        }

        /// <summary>
        /// Yields at most one series, a filled rectangle between the flowrates at minimum and
        /// maximum speed.
        /// </summary>
        IEnumerable<AuxiliarySeries> AddOperatingBand(string xTitle, string yTitle, string xMeasurement, string yMeasurement, double minY, double maxY)
        {
            if (reportObject == null || reportObject.Equipment == null)
            {
                yield break;
            }

            //only for esp curves
            if (!_performanceCurvesData.HasMinMaxSeries)
            {
                yield break;
            }

            var esp = reportObject.Equipment as ESP;
            if (esp == null)
            {
                yield break;
            }

            // Only the first point of each speed curve is used. It is divided by the pump's
            // flowrate factor to bring it onto the plotted x scale.
            var maxX = _performanceCurvesData.MaxSpeedFlowrate[0] / _pumpProperties.FlowingRateFactor;
            var minX = _performanceCurvesData.MinSpeedFlowrate[0] / _pumpProperties.FlowingRateFactor;

            //declare variables for yellow operating band
            var x = new[] { minX, maxX, maxX, minX };
            var y = new[] { minY, minY, maxY, maxY };

            var xData = new NumericParameterData(new Parameter(xTitle, xMeasurement));
            xData.AddRange(x);

            var yData = new NumericParameterData(new Parameter(yTitle, yMeasurement));
            yData.AddRange(y);

            var style = new AuxilarySeriesStyle
            {
                Color = Colors.Yellow,
                PolyLineColor = Colors.Yellow,
                FillTransparency = 50, //just some fudge to fill in colour
                PointSize = 1.0,
                StyleType = SeriesStyleType.LineAndPoints,
                PointsVisible = false,
                MarksVisible = false,
                LineThickness = 2.0,
                ChartType = ChartTypeEnum.Area,
                Title = "Operating band"
            };

            var series = new AuxiliarySeries
            {
                XData = xData,
                YData = yData,
                SubHeader = style.Title,
                SeriesStyle = style
            };

            yield return series;
        }

        /// <summary>
        /// Both points share the current flowing liquid rate as x, so the line is vertical and
        /// spans the y values passed in, normally the head minimum and maximum.
        /// </summary>
        protected virtual AuxiliarySeries DrawOperatingLine(string xTitle, string yTitle, string xMeasurement, string yMeasurement, IEnumerable<double> yValues)
        {
            var xValues = new[] { _pumpProperties.FlowingLiquidVolumeFlowRate, _pumpProperties.FlowingLiquidVolumeFlowRate };

            var xData = new NumericParameterData(new Parameter(xTitle, xMeasurement));
            xData.AddRange(xValues);

            var yData = new NumericParameterData( new Parameter(yTitle, yMeasurement));
            yData.AddRange(yValues);

            var style = new AuxilarySeriesStyle
            {
                Color = Colors.Blue,
                PointSize = 1.0,
                StyleType = SeriesStyleType.LineAndPoints,
                PointsVisible = false,
                MarksVisible = false,
                LineThickness = 2.0,
                Title = "Operating line"
            };

            var series = new AuxiliarySeries
            {
                XData = xData,
                YData = yData,
                SubHeader = style.Title,
                SeriesStyle = style
            };
            
            series.Conditions.Add(new SeriesCondition()
            {
                Key = "",
                Measurement = "Temperature",
                Value = 0,
                IsEngineUnit = false,
                ValueForamt = ValueForamts.NoDecimal
            });

            return series;
        }
    }
}
