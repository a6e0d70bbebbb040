/*
 * Builds the pump performance chart for a multiphase booster result and fills it with series.
 * CreateChart sets up an empty chart area with axis offsets and a title taken from the report
 * object and the result profile. GetPerformanceSeries reads boundaries and lines from a plot
 * parser through MpbPlotResultsProvider and turns each one into a MultiphaseBoosterPerfSeries. It
 * then appends single-point annotation series that label the pump lines;
 * GetSkeletonPerformanceSeries gives one empty series instead. SetChartSeries replaces everything
 * on a chart with a given list and writes each created SeriesDefinition back onto its series, so
 * it runs after the series are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.UI.Chart;
using System.IO;
using Velroren.Ocean.Units;
using static System.Environment;
using Velroren.Production.Engineering.Common.Units;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    /// <summary>
    /// All fields are readonly and are set once in the constructor.
    /// </summary>
    internal class MultiphaseBoosterChartProvider : IMultiphaseBoosterChartProvider
    {
        /// <summary>
        /// Extra room past the largest value on the primary (flowrate) axis and the secondary
        /// (differential pressure) axis, applied in CreateChart.
        /// </summary>
        private const int DefaultXAxisMaximumOffset = 40;
        private const int DefaultYAxisMaximumOffset = 20;
        /// <summary>
        /// Placeholder in a title template that MultiphaseBoosterPerfSeries.GetTitle replaces with
        /// the formatted condition value and its display unit. Every condition created in this
        /// class uses this key.
        /// </summary>
        private const string LabelValueKey = "{LabelValue}";
        /// <summary>
        /// Measurement names used by the empty skeleton parameters and by the differential-pressure
        /// parameter of each annotation series.
        /// </summary>
        private const string MeasurementDP = "Differential_Pressure";
        private const string MeasurementFlowrate = "Flowing_Liquid_Flowrate";

        private readonly string ossPumpFileFolder;
        private readonly IAuxiliaryReportObject reportObject;
        private readonly ResultNode resultNode;
        private readonly ResultProfile resultProfile;
        private readonly IUnitServiceSettings unitServiceSettings;

        /// <summary>
        /// Takes the pump file folder as the directory part of the path configured under the
        /// FRAMOPUMPS key in the shared config service, then defers to the full constructor.
        /// </summary>
        public MultiphaseBoosterChartProvider(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile,
            ResultNode resultNode, IAuxiliaryReportObject reportObject)
            : this(unitServiceSettings, resultProfile, resultNode, reportObject,
                Path.GetDirectoryName(ServiceDirectory.GetService<ISharedConfigService>().GetValue("FRAMOPUMPS")))
        {
        }

        public MultiphaseBoosterChartProvider(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile,
            ResultNode resultNode, IAuxiliaryReportObject reportObject, string ossPumpFileFolder)
        {
            this.unitServiceSettings = unitServiceSettings;
            this.resultProfile = resultProfile;
            this.resultNode = resultNode;
            this.reportObject = reportObject;
            this.ossPumpFileFolder = ossPumpFileFolder;
        }

        /// <summary>
        /// Returns a chart with no series; series are added later through SetChartSeries. The
        /// read-only action always returns false, and the legend shows or hides with the number of
        /// series.
        /// </summary>
        public ChartAreaDefinition CreateChart()
        {
            var chart = new ChartAreaDefinition { AddRemoveSeriesNotAllowed = true };
            chart.Legend.IsVisibleBasedOnSeriesCount = true;
            chart.SeriesColorBy = SeriesColorBy.SeriesIndex;
            chart.PrimaryAxis.MaximumOffset = DefaultXAxisMaximumOffset;
            chart.SecondaryAxis.MaximumOffset = DefaultYAxisMaximumOffset;
            chart.Title = GetChatTitle();
            chart.UpdateReadOnlyAction = () => false;
            return chart;
        }

        /// <summary>
        /// Parses the plot data into boundaries and lines. It then builds one series per boundary,
        /// one per line, and finally the annotation series, and returns them in that order.
        /// </summary>
        public IEnumerable<MultiphaseBoosterPerfSeries> GetPerformanceSeries(PlotParser parser)
        {
            var mpbPlotResultsProvider = new MpbPlotResultsProvider();
            var pumpPerformanceResult = mpbPlotResultsProvider.GetResults(parser);
            var seriesList = new List<MultiphaseBoosterPerfSeries>();
            // Boundaries are numbered from 1 in the order they arrive, so the second boundary is
            // titled "Boundary 2". That template has no {LabelValue} key, so the condition added
            // for a boundary leaves its title unchanged.
            var index = 1;
            foreach (var boundary in pumpPerformanceResult.Boundaries)
            {
                seriesList.Add(ConstructSeriesWithSingleOperatingCondition(boundary, boundary.SeriesStyles,
                    $"Boundary {index++}", "Dimensionless"));
            }

            foreach (var line in pumpPerformanceResult.Lines)
            {
                // A line's own label is its title template. If the label contains {LabelValue},
                // GetTitle puts the line's label value there with no decimals.
                seriesList.Add(ConstructSeriesWithSingleOperatingCondition(line, line.SeriesStyles, line.Label,
                    "Dimensionless"));
            }

            seriesList.AddRange(GetAnnotationForAdditionalSeries(pumpPerformanceResult));
            return seriesList;
        }

        /// <summary>
        /// Makes one single-point series per pump line to carry that line's label value next to it
        /// on the chart. Only lines whose marker format is increasing or decreasing pressure
        /// direction count. Of those, only lines with at least one differential pressure and one
        /// flowrate are used, which keeps First and Last off empty arrays. An empty list comes back
        /// when there are no lines or no such pump lines.
        /// </summary>
        public IEnumerable<MultiphaseBoosterPerfSeries> GetAnnotationForAdditionalSeries(IMpbPumpPerformanceResult results)
        {
            var annotationSeries = new List<MultiphaseBoosterPerfSeries>();

            if (!results.Lines.Any())
                return annotationSeries;

            var pumpLines = results.Lines.Where(r => r.SeriesStyles.MarkerFormat == MarkerFormatEnum.IncreasingPressureDirection ||
                                                     r.SeriesStyles.MarkerFormat == MarkerFormatEnum.DecreasingPressureDirection).ToList();

            if (!pumpLines.Any())
                return annotationSeries;

            var pumpLinesWithDP = pumpLines.Where(e => e.DifferentialPressures.Length > 0).ToList();

            // construct flowrate parameter
            var flowRateTitle = pumpLines.Last().FlowrateTitle;
            // The flowrate title and measurement come from the last pump line and are used for
            // every annotation series, not each line's own.
            var flowrateMesurement = pumpLines.Last().FlowrateMeasurement;

            if (pumpLinesWithDP.Any())
            {
                var pumpLinesWithFlowrate = pumpLinesWithDP.Where(e => e.Flowrates.Length > 0);
                foreach (var line in pumpLinesWithFlowrate)
                {
                    // The point sits at the start of an increasing-pressure line and at the end of
                    // a decreasing one. For example, with differential pressures 5, 10, 15 and
                    // flowrates 100, 200, 300, an increasing line is labelled at (100, 5) and a
                    // decreasing line at (300, 15).
                    var dp = line.SeriesStyles.MarkerFormat == MarkerFormatEnum.IncreasingPressureDirection
                        ? line.DifferentialPressures.First()
                        : line.DifferentialPressures.Last();

                    var flowrate = line.SeriesStyles.MarkerFormat == MarkerFormatEnum.IncreasingPressureDirection
                        ? line.Flowrates.First()
                        : line.Flowrates.Last();

                    // Nine leading spaces in the title push the label text off the marker. The
                    // unit comes from the line's label measurement.
                    annotationSeries.Add(GetAnnotationSeries(dp, flowrate, new string(' ', 9) /*add 9 space at beginning to move to outline of line*/, line.LabelUnitMeaurement,
                        line.LabelValue, flowRateTitle, flowrateMesurement));
                }
            }

            return annotationSeries;
        }

        /// <summary>
        /// Yields one annotation-styled series whose differential pressure and flowrate parameters
        /// use the fixed measurement names and hold no points.
        /// </summary>
        public IEnumerable<MultiphaseBoosterPerfSeries> GetSkeletonPerformanceSeries()
        {
            yield return new MultiphaseBoosterPerfSeries
            {
                FlowrateData = CreateFlowrateParaData(),
                DifferentialPressureData = CreateDPParaData(),
                SeriesStyle = MultiphaseBoosterPerfSeriesStyles.AnnotationStyle
            };
        }

        /// <summary>
        /// Clears the chart and adds each series sorted by ascending flowrate, copying the title
        /// and style onto the new definition. Property change updates are suspended while the style
        /// values are set. The definition is then stored back on the series.
        /// </summary>
        public void SetChartSeries(ChartAreaDefinition chart, IEnumerable<MultiphaseBoosterPerfSeries> seriesList)
        {
            chart.ClearAllSeries();

            using (var addSeriesHandler = chart.AddSeriesHandler)
            {
                foreach (var series in seriesList)
                {
                    var seriesDefinition = addSeriesHandler.AddSeries(series.FlowrateData, series.DifferentialPressureData,
                        series.SeriesStyle.StyleType, SeriesSortOrder.ParameterXAscending);

                    using (seriesDefinition.SuspendPropertyChangedUpdate())
                    {
                        // The title is resolved through the unit settings here, so it shows values
                        // in the current display units. The subheader and display name reuse it.
                        seriesDefinition.Title = series.GetTitle(unitServiceSettings);
                        seriesDefinition.SubHeader = seriesDefinition.Title;
                        seriesDefinition.DisplayName = seriesDefinition.Title;
                        seriesDefinition.PointsVisible = series.SeriesStyle.PointsVisible;
                        seriesDefinition.PointSize = series.SeriesStyle.PointSize;
                        seriesDefinition.LineThickness = series.SeriesStyle.LineThickness;
                        seriesDefinition.LineColor = series.SeriesStyle.Color;
                        seriesDefinition.HideInSpreadSheet = series.SeriesStyle.HideInSpreadSheet;
                        seriesDefinition.HideInLegend = series.SeriesStyle.HideInLegend;

                        // Marks are drawn as solid circles only for styles that ask for them, such
                        // as the annotation style. Otherwise the definition keeps its own mark
                        // settings.
                        if (series.SeriesStyle.MarksVisible)
                        {
                            seriesDefinition.MarkStyle = SeriesMarkStyle.SolidCircle;
                            seriesDefinition.MarksVisible = true;
                        }
                    }

                    series.SeriesDefinition = seriesDefinition;
                    // Set after the suspended block, on the axis used for differential pressure.
                    seriesDefinition.YAxis.MinimumOffset = 10;
                }
            }
        }

        private static NumericParameterData CreateDPParaData() => new NumericParameterData(CreateDPParameter());

        private static Parameter CreateDPParameter() =>
            new Parameter(CoreStrings.DifferentialPressure, MeasurementDP);

        private static NumericParameterData CreateFlowrateParaData() => new NumericParameterData(CreateFlowRateParameter());

        private static Parameter CreateFlowRateParameter() => new Parameter(CoreStrings.Flowrate, MeasurementFlowrate);

        /// <summary>
        /// Builds a one-point series at the given flowrate and differential pressure. Its title is
        /// the label value, converted for display through the given measurement and written in
        /// scientific notation when needed.
        /// </summary>
        private static MultiphaseBoosterPerfSeries GetAnnotationSeries(double differentialPressure, double flowrate,
            string extraSpace, string measurement, double labelValue, string flowRateTitle, string flowrateMesurement)
        {
            var flowRateParameter = new NumericParameterData(new Parameter(flowRateTitle, flowrateMesurement))
            {
                flowrate
            };

            var differentialPressureParameter = CreateDPParaData();
            differentialPressureParameter.Add(differentialPressure);

            var series = new MultiphaseBoosterPerfSeries
            {
                FlowrateData = flowRateParameter,
                DifferentialPressureData = differentialPressureParameter,
                TitleTemplate = extraSpace + LabelValueKey,
                SeriesStyle = MultiphaseBoosterPerfSeriesStyles.AnnotationStyle
            };

            // AnnotationStyle already sets this to true, and every annotation series shares that
            // one style object.
            series.SeriesStyle.HideInSpreadSheet = true;

            series.Conditions.Add(new SeriesCondition
            {
                Key = LabelValueKey,
                Measurement = measurement,
                Value = labelValue,
                IsEngineUnit = false,
                ValueForamt = ValueForamts.UseScientificNotationWhenNecessary
            });

            return series;
        }

        /// <summary>
        /// The first line is the report object name followed by the performance chart title string.
        /// The second line is the case name taken from the result profile.
        /// </summary>
        private string GetChatTitle() => $"{this.reportObject.Name} {CoreStrings.OSSPerformanceChartTitle}" + NewLine +
                                         $"Case: {this.resultProfile.Name}";

        /// <summary>
        /// Copies all flowrates and differential pressures of one boundary or line, using the
        /// titles and measurements carried by the result. It attaches the result's label value as a
        /// condition in the given measurement, formatted with no decimals.
        /// </summary>
        private static MultiphaseBoosterPerfSeries ConstructSeriesWithSingleOperatingCondition(MpbPumpLineResult lineResult, AuxilarySeriesStyle style, string titleTemplate, string operationCondtionUnitMeasurement)
        {
            var flowrateParameter = new NumericParameterData(new Parameter(lineResult.FlowrateTitle, lineResult.FlowrateMeasurement));
            flowrateParameter.AddRange(lineResult.Flowrates);

            var differentialPressure = new NumericParameterData(new Parameter(lineResult.DifferentialPressureTitle, lineResult.DifferentialPressureMeasurement));
            differentialPressure.AddRange(lineResult.DifferentialPressures);

            var series = new MultiphaseBoosterPerfSeries
            {
                FlowrateData = flowrateParameter,
                DifferentialPressureData = differentialPressure,
                TitleTemplate = titleTemplate,
                SeriesStyle = style
            };
            series.Conditions.Add(new SeriesCondition
            {
                Key = LabelValueKey,
                Measurement = operationCondtionUnitMeasurement,
                Value = lineResult.LabelValue,
                IsEngineUnit = false,
                ValueForamt = ValueForamts.NoDecimal
            });
            return series;
        }
    }
}
