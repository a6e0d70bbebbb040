/*
 * Turns one line of calibration data into a styled chart series. The constructor copies points,
 * axis titles and measurements, then settles the temperature, and only after that sets styles and
 * the legend text. Both of those depend on line type, plot type, whether the fluid is calibrated,
 * and whether the temperature matches the default. The Temperature setter keeps
 * IsAtDefaultTemperature in step, and that flag feeds both the postfix and the colour choices, so
 * Temperature must be final before SetSeriesStyles and UpdateLegendTitle run. Invalid line data
 * stops the constructor early, leaving no points, titles, styles or legend.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.MultiChart;
using System;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public class CalibrationMultiChartSeries: MultiChartSeries
    {

        internal const string TunedPostfix = " (Calibrated)";
        internal const string UnTunedPostfix = " (Original)";
        private IMeasurementValueConverterService _measurementValueConverterService;
        private double _temperature;

        /// <summary>
        /// The service is looked up on first use and cached. If the lookup gives null, it is tried
        /// again on the next access, and the legend keeps the raw temperature text meanwhile.
        /// </summary>
        private IMeasurementValueConverterService MeasurementValueConverterService =>
            _measurementValueConverterService ??
            (_measurementValueConverterService = ServiceDirectory.GetService<IMeasurementValueConverterService>());

        private double DefaultTemperature { get; }
        internal TuningLineType LineType { get; }
        public bool IsAtDefaultTemperature { get; private set; }
        internal TuningPlotType PlotType { get; }
        private bool NeedsLegendTitlePostFix { get; }
        internal double Temperature
        {
            get
            {
                return _temperature;
            }
            // Every assignment recomputes IsAtDefaultTemperature with AlmostEqual against
            // DefaultTemperature. DefaultTemperature is therefore set in the constructor before
            // Temperature is first assigned.
            set
            {
                _temperature = value;
                IsAtDefaultTemperature = DataHelper.AlmostEqual(_temperature, DefaultTemperature); ;
            }
        }

        private bool IsValid { get; }

        public bool IsFluidCalibrated { get; }

        public CalibrationMultiChartSeries(IPsLineData lineData, TuningPlotType plotType, double defaultTemperature,
            ColorProvider colorProvider, bool isFluidCalibrated,LowerValueAndName selectedUpperKey)
        {
            PlotType = plotType;
            LineType = lineData.LineType;
            DefaultTemperature = defaultTemperature;

            // An invalid line returns here with IsFluidCalibrated left false and no legend text.
            IsValid = MultiChartHelper.IsLineDataValid(lineData);
            if (!IsValid)
                return;

            var calibrationTuningType = MultiChartHelper.ToCalibrationTuningType(lineData.LineType);
            X = lineData.Points.Select(x => x.X).ToArray();
            Y = lineData.Points.Select(x => x.Y).ToArray();
            XTitle = MultiChartHelper.XAxisTitle(plotType);
            YTitle = MultiChartHelper.YAxisTitle(plotType);
            var measurements = MultiChartHelper.GetMeasurements(plotType);
            XMeasurement = measurements.XMeasurement;
            YMeasurement = measurements.YMeasurement;

            // Experimental points are treated as lying at the default temperature, so they always
            // count as default. Tuned and untuned lines use the temperature they were tuned at.
            Temperature = LineType == TuningLineType.Experimental ? DefaultTemperature : lineData.TuningTemperature;

            // For bubble point, the non-experimental lines take the temperature of the selected
            // key instead of their own tuning temperature.
            if (LineType != TuningLineType.Experimental  && PlotType ==TuningPlotType.BubblePoint)
            {
                Temperature = selectedUpperKey.Temperature;
            }

            IsFluidCalibrated = isFluidCalibrated;

            // The postfix is needed only when both conditions hold. For example, with a calibrated
            // fluid and a line tuned exactly at the default temperature, the legend gets
            // "(Original)" or "(Calibrated)", while a line at any other temperature gets none.
            NeedsLegendTitlePostFix = IsFluidCalibrated && IsAtDefaultTemperature;
            // Styles run before the legend because SetSeriesStyles may draw a palette colour from
            // colorProvider. Both calls read the flags set above.
            SetSeriesStyles(colorProvider);
            UpdateLegendTitle();
        }

        /// <summary>
        /// For bubble point, the postfix depends only on the fluid being calibrated, not on
        /// temperature. Every non-BeforeTuning line, AfterTuningAtUserInputTemperature included, is
        /// labelled calibrated.
        /// </summary>
        private void UpdateLegendTitleBubblePoint()
        {
            if (LineType == TuningLineType.Experimental)
            {
                LegendDisplayName = CoreStrings.CalibrationTestData_Label;
            }
            else
            {
                if (IsFluidCalibrated)
                {
                    LegendDisplayName = LineType == TuningLineType.BeforeTuning ? $"{MultiChartHelper.Title(PlotType)} {UnTunedPostfix}" : $"{MultiChartHelper.Title(PlotType)} {TunedPostfix}";
                }
                else
                {
                    LegendDisplayName = MultiChartHelper.Title(PlotType);
                }
            }
        }

        /// <summary>
        /// Dead oil viscosity uses the same labelling rules as bubble point.
        /// </summary>
        private void UpdateLegendTitleDeadOilViscosity()
        {
            if (LineType == TuningLineType.Experimental)
            {
                LegendDisplayName = CoreStrings.CalibrationTestData_Label;
            }
            else
            {
                if (IsFluidCalibrated)
                {
                    LegendDisplayName = LineType == TuningLineType.BeforeTuning ? $"{MultiChartHelper.Title(PlotType)} {UnTunedPostfix}" : $"{MultiChartHelper.Title(PlotType)} {TunedPostfix}";
                }
                else
                {
                    LegendDisplayName = MultiChartHelper.Title(PlotType);
                }
            }
        }

        /// <summary>
        /// Dispatches on plot type. Plot types other than bubble point and dead oil viscosity get a
        /// temperature-based label.
        /// </summary>
        private void UpdateLegendTitle()
        {
            if (PlotType == TuningPlotType.BubblePoint)
            {
                UpdateLegendTitleBubblePoint();
            }
            else
            {
                if (PlotType == TuningPlotType.DeadOilViscosity)
                {
                    UpdateLegendTitleDeadOilViscosity();
                }
                else {
                    // This invariant-culture number, such as "150", stays as the label for tuned
                    // lines if the converter service is unavailable. An unlisted line type throws
                    // instead.
                    var legendTitle = Temperature.ToString(CultureInfo.InvariantCulture);
                    switch (LineType)
                    {
                        case TuningLineType.Experimental:
                            legendTitle = CoreStrings.CalibrationTestData_Label;
                            break;
                        case TuningLineType.AfterTuning:
                        case TuningLineType.AfterTuningAtUserInputTemperature:
                            if (MeasurementValueConverterService != null)
                            {
                                var temperatureAndUnit = MeasurementValueConverterService.ConvertToString(Temperature, "Temperature");
                                var postfix = NeedsLegendTitlePostFix ? TunedPostfix : string.Empty;
                                // Example: an AfterTuning line at the default temperature of a
                                // calibrated fluid reads "<value> <unit> (Calibrated)", while the
                                // same line at another temperature reads just "<value> <unit>".
                                legendTitle = $"{temperatureAndUnit.valueStr} {temperatureAndUnit.measurementUnitStr}{postfix}";
                            }
                            break;
                        case TuningLineType.BeforeTuning:
                            if (MeasurementValueConverterService != null)
                            {
                                var postfix = NeedsLegendTitlePostFix ? UnTunedPostfix : string.Empty;
                                var temperatureAndUnit =
                                    MeasurementValueConverterService.ConvertToString(Temperature,
                                        "Temperature");
                                legendTitle = $"{temperatureAndUnit.valueStr} {temperatureAndUnit.measurementUnitStr}{postfix}";
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    LegendDisplayName = legendTitle;
                }
            }
        }

        /// <summary>
        /// Experimental data is drawn as red square points of size 3 with no line. Tuned and
        /// untuned lines are drawn as lines, and only untuned lines also show their points.
        /// </summary>
        private void SetSeriesStyles(ColorProvider colorProvider)
        {
            switch (LineType)
            {
                case TuningLineType.Experimental:
                    PointStyle = SeriesPointStyle.Square;
                    StyleType = SeriesStyleType.Point;
                    PointsVisible = true;
                    PointColor = Colors.Red;
                    LineColor = Colors.Red;
                    PointSize = 3;
                    break;
                case TuningLineType.AfterTuning:
                case TuningLineType.AfterTuningAtUserInputTemperature:
                    StyleType = SeriesStyleType.Line;
                    PointsVisible = false;
                    // Temperature-based plots always draw the tuned line in blue. Otherwise blue
                    // marks the default-temperature line and other temperatures take successive
                    // palette colours.
                    if (MultiChartHelper.IsTemperatureBased(PlotType))
                    {
                        LineColor = PointColor = ColorProvider.BlueColor;
                    }
                    else
                    {
                        var color = IsAtDefaultTemperature ? ColorProvider.BlueColor : colorProvider.GetNextColor();
                        PointColor = LineColor = color;
                    }
                    break;

                case TuningLineType.BeforeTuning:
                    StyleType = SeriesStyleType.Line;
                    PointsVisible = true;
                    if (MultiChartHelper.IsTemperatureBased(PlotType))
                    {
                        // On temperature-based plots, the untuned line turns gray once the fluid
                        // is calibrated, so the blue tuned line stands out.
                        LineColor = PointColor = IsFluidCalibrated ? ColorProvider.GrayColor : ColorProvider.BlueColor;
                    }
                    else
                    {
                        // GetNextColor is called before the overrides below, so it runs for every
                        // such series whichever colour finally wins.
                        var color = colorProvider.GetNextColor();
                        // Gray wins over blue: a calibrated line at the default temperature is
                        // gray, an uncalibrated one at the default is blue.
                        if (NeedsLegendTitlePostFix)
                        {
                            color = ColorProvider.GrayColor;
                        }
                        else
                        {
                            if (IsAtDefaultTemperature)
                            {
                                color = ColorProvider.BlueColor;
                            }
                        }
                        PointColor = LineColor = color;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
