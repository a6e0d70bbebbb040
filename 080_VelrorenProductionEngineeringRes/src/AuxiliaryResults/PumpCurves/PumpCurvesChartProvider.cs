/*
 * Builds the performance-curve chart for one pump result. The chart area has a three-line title
 * and shows grey speed curves read from a plot file, frequency flags, Qmin, Qmax and BEP lines,
 * and a red operating-point marker. CreateChart must run before SetChartSeries, because it stores
 * the chart area on which SetChartSeries clears shapes, adds margin polygons and resets axis
 * offsets. GetAuxiliarySeries turns parsed curve data into styled AuxiliarySeries. SetChartSeries
 * copies each style onto a chart series definition or, for margin series, onto a filled polygon.
 * Pump figures come from the IPumpProperties passed in, and the case name comes from the result
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class PumpCurvesChartProvider
    {
        /// <summary>
        /// Maximum offset given to the primary axis in CreateChart.
        /// </summary>
        private const int DefaultXAxisMaximumOffset = 5;
        protected readonly IAuxiliaryReportObject reportObject;
        protected readonly ResultProfile resultProfile;
        private readonly IUnitServiceSettings unitServiceSettings;
        /// <summary>
        /// When true, SetChartSeries colours the y-axis labels of each XY series with that series'
        /// line colour.
        /// </summary>
        protected bool _axisColorSameAsSeries;
        /// <summary>
        /// Source of the title text, the frequency and flow limits for curve parsing, and the
        /// operating point.
        /// </summary>
        protected IPumpProperties _pumpProperties;
        /// <summary>
        /// Chart area remembered by CreateChart. SetChartSeries draws shapes and sets axis offsets
        /// on this object, not on its chart argument, so the two should be the same.
        /// </summary>
        private ChartAreaDefinition _chartDefinition;
        /// <summary>
        /// Applied to the secondary axis in CreateChart and again at the end of every
        /// SetChartSeries, to each axis not aligned Bottom or None.
        /// </summary>
        protected int DefaultYAxisMaximumOffset { get; set; } = 20;

        public PumpCurvesChartProvider(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile, IAuxiliaryReportObject reportObject, IPumpProperties detail) 
        {
            this.unitServiceSettings = unitServiceSettings;
            this.resultProfile = resultProfile;
            this.reportObject = reportObject;
            _pumpProperties = detail;
        }

        /// <summary>
        /// Series are fixed (none can be added or removed), legend visibility is not tied to series
        /// count, and colours come from each series definition. UpdateReadOnlyAction always returns
        /// false.
        /// </summary>
        public ChartAreaDefinition CreateChart()
        {
            var chart = new ChartAreaDefinition
            {
                AddRemoveSeriesNotAllowed = true
            };
            chart.Legend.IsVisibleBasedOnSeriesCount = false;
            chart.SeriesColorBy = SeriesColorBy.SeriesDefinition;
            
            chart.PrimaryAxis.MaximumOffset = DefaultXAxisMaximumOffset;
            chart.SecondaryAxis.MaximumOffset = DefaultYAxisMaximumOffset;
            chart.Title = GetChatTitle();
            chart.UpdateReadOnlyAction = () => false;
            _chartDefinition = chart;
            
            return chart;
        }

        /// <summary>
        /// Joins three lines with Environment.NewLine: the report object's name, the pump
        /// description and the case name.
        /// </summary>
        private string GetChatTitle()
        {
            var title1 = reportObject.Name;
            var title2 = GetTileLine_2();
            var title3 = GetTileLine_3();
            return title1 + Environment.NewLine + title2 + Environment.NewLine + title3;
        }

        private string GetTileLine_2()
        {
            // Stages are printed as stored. OperatingSpeed is divided by 0.10472 and shown with
            // one decimal as RPM, so 366.52 prints as 3500.0 RPM. Frequency is shown with no
            // decimals.
            return $"{_pumpProperties.Manufacturer} {_pumpProperties.Model} {_pumpProperties.Stages} Stages, {_pumpProperties.OperatingSpeed / 0.10472:F1} RPM, {_pumpProperties.Frequency:F0} Hz";
        }

        private string GetTileLine_3()
        {
            return "Case: " + resultProfile.Name;
        }

        /// <summary>
        /// When above zero, replaces the style's own line thickness for every non-margin series in
        /// SetChartSeries.
        /// </summary>
        public double LineThickness { get; set; }

        /// <summary>
        /// When false, SetChartSeries hides every series from the legend; a series with a null
        /// style title is hidden either way.
        /// </summary>
        public bool ShowInLegend { get; set; }

        protected void DisplayErrors(EspPerformanceCurvesData speedCurves)
        {
            foreach (var error in speedCurves.Errors)
            {
            }
        }
        /// <summary>
        /// Parses speed curves through EspCurvesHelper, limited by the pump's frequency and minimum
        /// and maximum flow, and wraps each curve as an AuxiliaryChartResult. Resulting order: the
        /// speed curves, then the flags and the Qmin, Qmax and BEP lines when min/max data exists,
        /// and the operating point last.
        /// </summary>
        public virtual IEnumerable<AuxiliarySeries> GetAuxiliarySeries(PlotParser parser)
        {
            var result = new List<AuxiliarySeries>();
            var speedCurves = EspCurvesHelper.EspSpeedCurves(parser, _pumpProperties.Frequency, _pumpProperties.MinFlow, _pumpProperties.MaxFlow, seriesClasses => new AuxiliaryChartResult(seriesClasses));
            DisplayErrors(speedCurves);

            // OfType skips any curve that is not an AuxiliaryChartResult.
            foreach (var speedCurveSeries in speedCurves.SpeedCurves.OfType<AuxiliaryChartResult>())
            {
                // Grey is set first; ConstructSeries then turns the operating-frequency curve blue
                // on this same style object.
                speedCurveSeries.SeriesStyles.Color = Colors.LightGray;
                result.Add(ConstructSeries(speedCurveSeries, speedCurveSeries.SeriesStyles, speedCurveSeries.Label));
            }

            if (speedCurves.HasMinMaxSeries)
            {
                var operatingSeries = GenerateMinMaxSeries(speedCurves);
                result.AddRange(operatingSeries);
            }
            // The operating point takes its axis titles and units from the first series built
            // above, so it lands on the same axes. This needs at least one series in result.
            var xAxisName = result.First().XData.Parameter.Name;
            var yAxisName = result.First().YData.Parameter.Name;
            var xAxisMeasurement = result.First().XData.Parameter.UnitMeasurement;
            var yAxisMeasurement = result.First().YData.Parameter.UnitMeasurement;
            result.Add(DrawOperatingPoint(xAxisName, yAxisName, xAxisMeasurement, yAxisMeasurement));
            return result;
        }

        /// <summary>
        /// Returns an empty list when MaxEfficiencyIndex is negative or there are no speed curves.
        /// Otherwise it adds one flag series per speed curve, then three green lines from the
        /// MinSpeed, MaxSpeed and MidSpeed flowrate and head lists.
        /// </summary>
        private IEnumerable<AuxiliarySeries> GenerateMinMaxSeries(EspPerformanceCurvesData curveData)
        {
            var result = new List<AuxiliarySeries>();
            if(curveData.MaxEfficiencyIndex < 0 || !curveData.SpeedCurves.Any())
            {
                return result;
            }
            // The first curve supplies only the y title and both units. The x title matches the
            // one in ConstructSeries, so all series share one flowrate parameter name.
            var midSpeedData = curveData.SpeedCurves.First();
            var xAxisName = "Flowing liquid flowrate";
            var yAxisName = midSpeedData.YAxisTitle;
            var xAxisMeasurement = midSpeedData.XAxisMeasurement;
            var yAxisMeasurement = midSpeedData.YAxisMeasurement;


            foreach (var speedCurve in curveData.SpeedCurves)
            {
                // Frequency read from the curve's label text by EspCurvesHelper.
                var freq = EspCurvesHelper.GetDoubleFromTitle(speedCurve.Label);
             
                result.Add(CreateTitleSeries(speedCurve, freq, xAxisMeasurement, yAxisMeasurement));
            }

            var minSeries = CreateEffSeries(xAxisName,
                yAxisName,
                xAxisMeasurement,
                yAxisMeasurement,
                curveData.MinSpeedFlowrate,
                curveData.MinSpeedHead);
            // Both are set because SetChartSeries copies SubHeader to the series definition and
            // uses Title as its display name.
            minSeries.SubHeader = "Qmin";
            minSeries.SeriesStyle.Title = "Qmin";
            result.Add(minSeries);

            var maxSeries = CreateEffSeries(xAxisName,
                yAxisName,
                xAxisMeasurement,
                yAxisMeasurement,
                curveData.MaxSpeedFlowrate,
                curveData.MaxSpeedHead);
            maxSeries.SubHeader = "Qmax";
            maxSeries.SeriesStyle.Title = "Qmax";
            result.Add(maxSeries);


            var optimalSeries = CreateEffSeries(xAxisName,
               yAxisName,
               xAxisMeasurement,
               yAxisMeasurement,
               curveData.MidSpeedFlowrate,
               curveData.MidSpeedHead);
            optimalSeries.SubHeader = "BEP";
            optimalSeries.SeriesStyle.Title = "BEP";
            result.Add(optimalSeries);

            return result;
        }

        /// <summary>
        /// Builds a one-point flag at the first point of a speed curve, drawn as a black poly-line
        /// mark labelled with the frequency. If the curve has no points, the flag has no data.
        /// </summary>
        private AuxiliarySeries CreateTitleSeries(
            ChartSeries result, 
            double freq,
            string xMeasurement, 
            string yMeasurement)
        {
            var flowrate = new NumericParameterData(new Parameter("Flowing liquid flowrate", xMeasurement));
            if (result.XValues.Any())
            {
                flowrate.Add(result.XValues[0]);                
            }

            var head = new NumericParameterData(new Parameter(result.YAxisTitle, yMeasurement));
            if (result.YValues.Any())
            {
                head.Add(result.YValues[0]);
            }

            var seriesStyle = GetEffStyle();
            seriesStyle.StyleType = SeriesStyleType.Line;
            seriesStyle.PointsVisible = false;
            seriesStyle.MarksVisible = true;
            seriesStyle.Color = Colors.Black;
            seriesStyle.HideInSpreadSheet = true;
            // The title stays fixed in every unit system, so the view model's unit-change handler
            // never retitles these flags.
            seriesStyle.Title = $"            @{freq} Hz";
            seriesStyle.TitleTheSameInAllUnitSystems = true;

            // Operation frequency data point should show as a blue flag.
            if (EspPerformanceCurvesData.IsOperationFrequencySeries(result))
            {
                seriesStyle.Color = Colors.Blue;
                // Uses the pump's own frequency with up to two decimals in place of the label
                // value, so 58.333 becomes @58.33 Hz.
                seriesStyle.Title = $"            @{_pumpProperties.Frequency:0.##} Hz";
            }

            var annotationSeries = new AuxiliarySeries
            {
                XData = flowrate,
                YData = head,
                TitleTemplate = CoreStrings.MinFlowrate,
                SeriesStyle = seriesStyle,
            };

            return annotationSeries;
        }

        /// <summary>
        /// Wraps two value lists as a green, 1-thick XY line hidden from the legend, with the given
        /// axis titles and units.
        /// </summary>
        private AuxiliarySeries CreateEffSeries(string xTitle, string yTitle, string xMeasurement, string yMeasurement, IEnumerable<double> xValues, IEnumerable<double> yValues)
        {
            var flowrate = new NumericParameterData(new Parameter(xTitle, xMeasurement));
            flowrate.AddRange(xValues);

            var head = new NumericParameterData(new Parameter(yTitle, yMeasurement));
            head.AddRange(yValues);

            var series = new AuxiliarySeries
                         {
                             XData = flowrate,
                             YData = head,
                             TitleTemplate = CoreStrings.MinFlowrate,
                             SeriesStyle = GetEffStyle()
                         };
            return series;
        }

        /// <summary>
        /// Returns a new style on each call, so callers can change its title and colour without
        /// touching other series.
        /// </summary>
        private AuxilarySeriesStyle GetEffStyle()
        {
            var seriesStyle = new AuxilarySeriesStyle
                              {
                                  HideInLegend = true,
                                  Color = Colors.Green,
                                  LineThickness = 1,
                                  PointSize = 1,
                                  StyleType = SeriesStyleType.Line,
                                  ChartType = ChartTypeEnum.XY
                              };
            return seriesStyle;
        }


        /// <summary>
        /// Yields one placeholder series, with flowrate parameters on both axes and the annotation
        /// style, shown while the real curves load. Because this is an iterator, each enumeration
        /// creates a new series object.
        /// </summary>
        public IEnumerable<AuxiliarySeries> GetSkeletonSeries()
        {
            yield return new AuxiliarySeries
                         {
                             XData = new NumericParameterData(new Parameter(CoreStrings.Flowrate, "Flow_Velocity")),
                             YData = new NumericParameterData(new Parameter(CoreStrings.Flowrate, "Flow_Velocity")),
                             SeriesStyle = MultiphaseBoosterPerfSeriesStyles.AnnotationStyle
                         };
        }

        /// <summary>
        /// Rebuilds the chart from scratch. It clears the series on the chart argument and the
        /// shapes on the stored chart, then adds each series through AddSeriesHandler, which is
        /// disposed after the loop.
        /// </summary>
        public void SetChartSeries(ChartAreaDefinition chart, IEnumerable<AuxiliarySeries> seriesData)
        {
            chart.ClearAllSeries();
            _chartDefinition.ClearShapes();
            using (var addSeries = chart.AddSeriesHandler)
            {
                foreach (var series in seriesData)
                {
                    var seriesDef = addSeries.AddSeries(series.XData, series.YData, series.SeriesStyle.StyleType);
                    // Style values are copied while property-change updates on the series
                    // definition are suspended.
                    using (seriesDef.SuspendPropertyChangedUpdate())
                    {
                        // A margin series still gets a series definition, but it is painted as a
                        // filled polygon drawn before the series.
                        if (series.SeriesStyle.ChartType == ChartTypeEnum.Margin)
                        {
                            var xList = series.XData.ToList();
                            var yList = series.YData.ToList();
                            //In case we somehow have NaN in our XList and YList then remove last element
                            if (DataHelper.IsNaN(xList.Last()) && DataHelper.IsNaN(yList.Last()))
                            {
                                // For example, x {1,2,NaN} with y {5,6,NaN} become {1,2} and
                                // {5,6}. A NaN at the end of only one list is kept.
                                int lastIndex = xList.Count;
                                xList.RemoveAt(lastIndex - 1);
                                yList.RemoveAt(lastIndex - 1);
                            }
                            var polygon =
                                new PolygonDefinition(_chartDefinition.PrimaryAxis, _chartDefinition.SecondaryAxis,
                                    xList.ToArray(), yList.ToArray(),
                                    series.SeriesStyle.PolyLineColor, series.SeriesStyle.Color)
                                {
                                    BeforeDraw = true,
                                    Transparency = series.SeriesStyle.FillTransparency,
                                };
                            _chartDefinition.AddShape(polygon);
                        }
                        else
                        {
                            seriesDef.KeepUndefined = series.SeriesStyle.KeepUndefined;
                            seriesDef.Title = series.SeriesStyle.Title ?? "";
                            seriesDef.PointsVisible = series.SeriesStyle.PointsVisible;
                            seriesDef.PointSize = series.SeriesStyle.PointSize;
                            // VariableSpeedChartViewMode sets LineThickness to 3, so every line in
                            // that view is drawn 3 thick.
                            seriesDef.LineThickness = this.LineThickness > 0 ? LineThickness : series.SeriesStyle.LineThickness;
                            seriesDef.LineColor = series.SeriesStyle.Color;
                            seriesDef.HideInSpreadSheet = series.SeriesStyle.HideInSpreadSheet;
                            seriesDef.HideInLegend = !this.ShowInLegend;
                            // The series definition's title becomes an empty string, but a null
                            // style title still hides the series from the legend even when
                            // ShowInLegend is true.
                            if (series.SeriesStyle.Title == null)
                            {
                                seriesDef.HideInLegend = true;
                            }

                            if (series.SeriesStyle.StyleType == SeriesStyleType.LineAndPoints)
                            {
                                // Points take the line colour; the red operating-point marker uses
                                // this style type.
                                seriesDef.UseLineColorForPointColor = true;
                            }

                            seriesDef.PointStyle = series.SeriesStyle.PointStyle;
                            if (series.SeriesStyle.MarksVisible)
                            {
                                // Flags from CreateTitleSeries set MarksVisible and get poly-line
                                // marks here.
                                seriesDef.MarkStyle = SeriesMarkStyle.PolyLines;
                                seriesDef.MarksVisible = true;
                            }
                        }

                        seriesDef.SubHeader = series.SubHeader;
                        seriesDef.DisplayName = series.SeriesStyle.Title;
                    }
                    // Kept so the view model can later retitle this series when unit settings
                    // change.
                    series.SeriesDefinition = seriesDef;
                    // These axis settings are applied outside the suspended block and to every
                    // series, including margin ones.
                    seriesDef.YAxis.MinimumOffset = 10;
                    seriesDef.XAxis.IsLogarithmic = series.SeriesStyle.IsLogarithmic;
                    seriesDef.YAxis.IsLogarithmic = series.SeriesStyle.IsLogarithmic;

                    if (_axisColorSameAsSeries && series.SeriesStyle.ChartType == ChartTypeEnum.XY)
                    {
                        seriesDef.YAxis.SetAxisFontColor(seriesDef.LineColor);
                    }

                }
                // Runs after all series are added and resets the top offset of every axis not
                // aligned Bottom or None.
                foreach (var axis in _chartDefinition.Axes.Where((ax) => ax.Alignment != AxisPosition.Bottom && ax.Alignment != AxisPosition.None))
                {
                    axis.MaximumOffset = DefaultYAxisMaximumOffset;
                }

            }

        }

        /// <summary>
        /// Copies a speed curve's points into x data titled "Flowing liquid flowrate" and y data
        /// titled with the curve's y title, and prefixes the title with a space. The
        /// operating-frequency curve instead gets a blue line and a title taken from the pump
        /// frequency, e.g. " FREQ=60 Hz".
        /// </summary>
        private AuxiliarySeries ConstructSeries(AuxiliaryChartResult lineResult, AuxilarySeriesStyle style, string titleTemplate)
        {
            var xData = new NumericParameterData(new Parameter("Flowing liquid flowrate", lineResult.XAxisMeasurement));
            xData.AddRange(lineResult.XValues);

            var yData = new NumericParameterData(new Parameter(lineResult.YAxisTitle, lineResult.YAxisMeasurement));
            yData.AddRange(lineResult.YValues);

            // The style is the curve's own object, so this prefix and the colour change alter it
            // in place.
            style.Title = " " + style.Title;

            AuxiliarySeries series = new AuxiliarySeries
            {
                XData = xData,
                YData = yData,
                TitleTemplate = titleTemplate,
                SeriesStyle = style,
            };

            if (EspPerformanceCurvesData.IsOperationFrequencySeries(lineResult))
            {
                style.Color = Colors.Blue;
                style.Title = $" FREQ={_pumpProperties.Frequency:0.##} Hz";
            }

            return series;
        }

        /// <summary>
        /// A single red diamond of size 5 at the pump's flowing liquid volume flowrate and head,
        /// placed on the axes the caller names.
        /// </summary>
        protected AuxiliarySeries DrawOperatingPoint(string xTitle, string yTitle, string xMeasurement, string yMeasurement)
        {
            var xValues = new[] { _pumpProperties.FlowingLiquidVolumeFlowRate };
            var yValues = new[] { _pumpProperties.Head };

            var xParameter = new NumericParameterData(new Parameter(xTitle, xMeasurement));
            xParameter.AddRange(xValues);


            var yParameter = new NumericParameterData(new Parameter(yTitle, yMeasurement));
            yParameter.AddRange(yValues);

            var seriesStyle = new AuxilarySeriesStyle()
                              {
                                  Color = Colors.Red,
                                  PointSize = 5,
                                  PointStyle = SeriesPointStyle.Diamond,
                                  StyleType = SeriesStyleType.LineAndPoints,
                                  PointsVisible = true,
                                  Title = "Operating point",
                              };

            return new AuxiliarySeries
                   {
                       XData = xParameter,
                       YData = yParameter,
                       TitleTemplate = "Operating point",
                       SeriesStyle = seriesStyle,
                       Conditions = {
                           new SeriesCondition(){
                           Key="",Measurement="Temperature",Value=0,IsEngineUnit=false,
                           ValueForamt= ValueForamts.NoDecimal
                           }
                       }
                   };
        }
    }
}
