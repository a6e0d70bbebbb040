/*
 * Builds the data-matching chart for one well calibration test. The constructor starts a
 * background task that reads the original and calibrated pressure, temperature and elevation
 * profiles from the result manager into a shared map keyed by label. A later
 * UpdateNormalizedViewModels call waits for that task, adds the normalized profile and queues a
 * chart refresh on the dispatcher. RefreshChart rebuilds the chart definition from scratch,
 * plotting the selected variable against elevation as line series plus a scatter of measured gauge
 * points. The map and the disposing flag are used from both background and dispatcher threads and
 * are guarded by one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class WellCalibrationChartViewModel : ViewModel
    {
        #region Private members

        // Stores the data to plot on the chart.
        private readonly Dictionary<string, ArrayDimension> _dataArrayMap = new Dictionary<string, ArrayDimension>();
        /// <summary>
        /// The constructor's background load of the original and calibrated arrays; LoadNormalized
        /// awaits it so normalized entries are stored only after those six.
        /// </summary>
        private readonly Task _originalChartTask;
        private WellCalibrationPlotVariable _plotVariable;
        /// <summary>
        /// Guards _dataArrayMap and the IsDisposing flag set by the dispose notification.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// TestCase draws original, calibrated and normalized curves; Normalized draws only the
        /// normalized curve plus the measured points.
        /// </summary>
        private readonly WellCalibrationChartTypeObject _chartTypeObject;
        private readonly IWellCalibrationCaseLabelProvider _wellCalibrationCaseLabelProvider;
        private readonly IWellCalibrationResultManager _wellCalibrationResultManager;

        private string TestName { get; }
        /// <summary>
        /// Key for every lookup in the result manager, both profile arrays and measured values;
        /// TestName is used only for the chart title, logging and the automation id.
        /// </summary>
        private string ResultTestName { get; }

        /// <summary>
        /// These labels act both as _dataArrayMap keys and as axis or series names; original curves
        /// use the plain quantity name.
        /// </summary>
        private static string CalibratedPressureLabel => CoreStrings.WellCalibrationTestResultCalibrated + " " + CoreStrings.Pressure;
        private static string NormalizedPressureLabel => CoreStrings.WellCalibrationParameterResultNormalized + " " + CoreStrings.Pressure;
        internal static string PressureLabel => CoreStrings.Pressure;
        private static string CalibratedTemperatureLabel => CoreStrings.WellCalibrationTestResultCalibrated + " " + CoreStrings.Temperature;
        private static string NormalizedTemperatureLabel => CoreStrings.WellCalibrationParameterResultNormalized + " " + CoreStrings.Temperature;
        internal static string TemperatureLabel => CoreStrings.Temperature;
        private static string CalibratedElevationLabel => CoreStrings.WellCalibrationTestResultCalibrated + "  " + CoreStrings.Elevation;
        private static string NormalizedElevationLabel => CoreStrings.WellCalibrationParameterResultNormalized + "  " + CoreStrings.Elevation;
        internal static string ElevationLabel => CoreStrings.Elevation;

        /// <summary>
        /// Map each curve type to the key under which Populate stores its array; MeasuredData has
        /// no entry because it has no profile arrays.
        /// </summary>
        private static readonly Dictionary<CurveTypes, string> PressureLabels = new Dictionary<CurveTypes, string>
        {
            { CurveTypes.Original, PressureLabel },
            { CurveTypes.Calibrated, CalibratedPressureLabel },
            { CurveTypes.Normalized, NormalizedPressureLabel }
        };
        
        private static readonly Dictionary<CurveTypes, string> TemperatureLabels = new Dictionary<CurveTypes, string>
        {
            { CurveTypes.Original, TemperatureLabel },
            { CurveTypes.Calibrated, CalibratedTemperatureLabel },
            { CurveTypes.Normalized, NormalizedTemperatureLabel }
        };

        private static readonly Dictionary<CurveTypes, string> ElevationLabels = new Dictionary<CurveTypes, string>
        {
            { CurveTypes.Original, ElevationLabel },
            { CurveTypes.Calibrated, CalibratedElevationLabel },
            { CurveTypes.Normalized, NormalizedElevationLabel }
        };

        /// <summary>
        /// Palette indexes per curve; GetPaletteColorFromIndex wraps them modulo the palette
        /// length.
        /// </summary>
        private static readonly Dictionary<CurveTypes, int> PlotColorIndexsMap = new Dictionary<CurveTypes, int>
        {
            { CurveTypes.Original, 10 },
            { CurveTypes.Calibrated, 0 },
            { CurveTypes.Normalized, 2 },
            { CurveTypes.MeasuredData, 1 }
        };

        /// <summary>
        /// Original, Calibrated and Normalized select profile arrays in GetArrays; MeasuredData
        /// only picks a colour.
        /// </summary>
        private enum CurveTypes
        {
            Original,
            Calibrated,
            Normalized,
            MeasuredData
        }

        #endregion

        #region Public interface

        /// <summary>
        /// chartTypeObject defaults to TestCase; GetNormalizedChartViewModel passes Normalized.
        /// </summary>
        public WellCalibrationChartViewModel(string resultTestName, IWellCalibrationResultManager wellCalibrationResultManager, IWellCalibrationCaseLabelProvider caseLabelProvider, WellCalibrationChartTypeObject chartTypeObject = WellCalibrationChartTypeObject.TestCase)
        {
            // The dispose notification can arrive while background work is running, so the flag is
            // set under the same lock RefreshChart holds while checking it.
            DisposeNotificationRequest += (sender, args) =>
            {
                lock (_lockObject)
                {
                    IsDisposing = true;
                }
            };

            _wellCalibrationResultManager = wellCalibrationResultManager;
            _chartTypeObject = chartTypeObject;
            _wellCalibrationCaseLabelProvider = caseLabelProvider;

            TestName = caseLabelProvider.TestName;
            ResultTestName = resultTestName;

            // The setter runs RefreshChart at once; with the map still empty AreArraysValid fails,
            // so ChartDefinition stays null and IsLoading is reset to false before being set true
            // again below.
            PlotVariable = WellCalibrationPlotVariable.Pressure;
            _dataArrayMap.Clear();

            IsLoading = true;

            // Load the original and calibrated data in the background

            _originalChartTask = RegisterTask(Task.Factory.StartNew(() =>
            {
                // Original must be stored before Calibrated because AreArraysValid reads the map
                // entries by position.
                Populate(ResultTestName, CurveTypes.Original);
                Populate(ResultTestName, CurveTypes.Calibrated);
            }));
        }

        /// <summary>
        /// The returned task completes once the normalized curve is loaded and a chart refresh has
        /// been queued.
        /// </summary>
        public Task UpdateNormalizedViewModels()
        {
            return LoadNormalized();
        }

        /// <summary>
        /// Returns a separate instance that repeats the original and calibrated load on its own
        /// task; its chart still needs those arrays to pass AreArraysValid, but PopulateSeries then
        /// draws only the normalized curve.
        /// </summary>
        public WellCalibrationChartViewModel GetNormalizedChartViewModel()
        {
            return new WellCalibrationChartViewModel(ResultTestName, _wellCalibrationResultManager, _wellCalibrationCaseLabelProvider, WellCalibrationChartTypeObject.Normalized);
        }

        private async Task LoadNormalized()
        {
            try
            {
                // Waiting for the constructor's task keeps the normalized entries after the
                // original and calibrated ones in the map.
                await _originalChartTask;
                await RegisterTask(Task.Factory.StartNew(() =>
                {
                    // Skips loading once disposal has started; the continuation still runs, and
                    // RefreshChart then only clears IsLoading.
                    if (IsDisposed || IsDisposing)
                    {
                        return;
                    }

                    IsLoading = true;
                    Populate(ResultTestName, CurveTypes.Normalized);
                }).ContinueWith(task =>
                {
                    // Chart objects are rebuilt through BeginInvoke at ApplicationIdle priority,
                    // after pending higher-priority work.
                    BeginInvoke(() =>
                    {
                        RefreshChart();
                    }, DispatcherPriority.ApplicationIdle);
                }));
            }
            catch (Exception ex)
            {
                // Exceptions surfacing from either await are logged with the display test name and
                // not rethrown, so the returned task completes normally.
                NuLogger.Error($"Loading normalized series failed for test:{TestName}",ex);
            }
        }

        /// <summary>
        /// Set to false by RefreshChart on each of its return paths.
        /// </summary>
        public bool IsLoading { get; private set; }

        private bool IsDisposing { get; set; }

        public override string Title => String.Empty;

        public ChartAreaDefinition ChartDefinition { get; private set; }

        public WellCalibrationPlotVariable PlotVariable
        {
            get => _plotVariable;
            // Every assignment, even of the current value, rebuilds the chart.
            set
            {
                _plotVariable = value;
                RefreshChart();
            }
        }

        public string AutomationId => "gridWellCalibrationChart_" + $"{TestName}";

        #endregion

        #region Helper methods and overrides

        /// <summary>
        /// The flag is set before taking the lock so a background Populate that checks it stops
        /// early; the map is then emptied.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            IsDisposing = true;

            lock (_lockObject)
            {
                _dataArrayMap.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The previous definition is unregistered first; if the map lacks valid original and
        /// calibrated arrays, ChartDefinition is published as null.
        /// </summary>
        private void RefreshChart()
        {
            lock (_lockObject)
            {
                if (IsDisposed || IsDisposing)
                {
                    IsLoading = false;
                    return;
                }

                if (ChartDefinition != null)
                {
                    UnregisterContent(ChartDefinition);
                    ChartDefinition = null;
                }

                if (!AreArraysValid())
                {
                    OnPropertyChanged(nameof(ChartDefinition));
                    IsLoading = false;
                    return;
                }

                // Axis parameters take their measurements from the original arrays; calibrated and
                // normalized series are plotted against these same parameters.
                var parameters = new List<Parameter>
                {
                    new Parameter(PressureLabel, _dataArrayMap[PressureLabel].Measurement),
                    new Parameter(TemperatureLabel, _dataArrayMap[TemperatureLabel].Measurement),
                    new Parameter(ElevationLabel, _dataArrayMap[ElevationLabel].Measurement)
                };

                var chartName = $"{CoreStrings.TaskDataMatching}: {TestName}";
                ChartDefinition = RegisterContent(new ChartAreaDefinition(chartName, parameters, OnParameterAdded)
                {
                    CanShowPlotBar = false,
                    LegendHasCheckBoxes = true,
                });

                // Set the primary axes

                var measurement = GetMeasurementForSelectedVariable();
                // The value axis gets the parameter whose UnitMeasurement matches the selected
                // variable and the elevation axis the one measured as "Length"; First throws if no
                // parameter matches.
                ChartDefinition.PrimaryAxis.PrimaryParameter = parameters.First(p => p.UnitMeasurement == measurement);
                ChartDefinition.SecondaryAxis.PrimaryParameter = parameters.First(p => p.UnitMeasurement == "Length");

                // Add the rest of the data
                PopulateSeries();

                OnPropertyChanged(nameof(ChartDefinition));

                IsLoading = false;
            }
        }

        /// <summary>
        /// Any variable other than Pressure is treated as temperature.
        /// </summary>
        private string GetMeasurementForSelectedVariable()
        {
            return (PlotVariable == WellCalibrationPlotVariable.Pressure) ? "Pressure" : "Temperature";
        }

        /// <summary>
        /// Adds line series in the order original, calibrated, normalized, then the measured
        /// scatter; AddSeries skips any curve whose arrays are not in the map, such as normalized
        /// before LoadNormalized has run.
        /// </summary>
        private void PopulateSeries()
        {
            if (_chartTypeObject == WellCalibrationChartTypeObject.TestCase)
            {
                // Original/Calibrated can not be in both Prs and Temp charts during Normalization.
                // In Normalization only the Normalized curve should be present.
                var originalSeriesLabel = (PlotVariable == WellCalibrationPlotVariable.Pressure) ? PressureLabel : TemperatureLabel;
                var calibratedSeriesLabel = (PlotVariable == WellCalibrationPlotVariable.Pressure) ? CalibratedPressureLabel : CalibratedTemperatureLabel;

                AddSeries(CoreStrings.WellCalibrationParameterResultOriginal, originalSeriesLabel, ElevationLabel,
                          PlotColorIndexsMap[CurveTypes.Original]);
                AddSeries(CoreStrings.WellCalibrationTestResultCalibrated, calibratedSeriesLabel, CalibratedElevationLabel,
                          PlotColorIndexsMap[CurveTypes.Calibrated]);
            }

            var normalizedSeriesLabel = (PlotVariable == WellCalibrationPlotVariable.Pressure) ? NormalizedPressureLabel : NormalizedTemperatureLabel;

            AddSeries(CoreStrings.WellCalibrationParameterResultNormalized, normalizedSeriesLabel, NormalizedElevationLabel,
                      PlotColorIndexsMap[CurveTypes.Normalized]);

            AddMeasuredDataSeries();
        }

        /// <summary>
        /// Adds one point per gauge location that has both a measured elevation and a measured
        /// value; for example, if only wellhead and downhole gauge pressures were recorded, the
        /// scatter holds two points.
        /// </summary>
        private void AddMeasuredDataSeries()
        {
            var propertyList = new List<string>();

            if (PlotVariable == WellCalibrationPlotVariable.Pressure)
            {
                propertyList.Add("WellHeadPressure");
                propertyList.Add("DownholeGaugePressure");
                propertyList.Add("ESPIntakePressure");
                propertyList.Add("ESPDischargePressure");
                propertyList.Add("PCPIntakePressure");
                propertyList.Add("PCPDischargePressure");
                propertyList.Add("InletPressure");
                propertyList.Add("OutletPressure");
            }
            else
            {
                propertyList.Add("WellHeadTemperature");
                propertyList.Add("DownholeGaugeTemperature");
                propertyList.Add("ESPIntakeTemperature");
                propertyList.Add("ESPDischargeTemperature");
                propertyList.Add("PCPIntakeTemperature");
                propertyList.Add("PCPDischargeTemperature");
                propertyList.Add("InletTemperature");
                propertyList.Add("OutletTemperature");
            }

            // Value goes on the primary axis and elevation on the secondary, matching the x and y
            // of the line series.
            var elevationData = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);
            var valueData = new NumericParameterData(ChartDefinition.PrimaryAxis.PrimaryParameter);

            // Get data to plot
            foreach (var definitionPropertyName in propertyList)
            {
                // Property names are translated through ParameterResulMap before the result
                // lookup.
                var (elevation, value) = GetElevationAndValue(WellCalibrationResultConstants.ParameterResulMap[definitionPropertyName]);
                // A point missing either coordinate, which GetMeasuredValue reports as NaN, is
                // dropped so both lists stay the same length.
                if (elevation.IsNotNaN() && value.IsNotNaN())
                {
                    valueData.Add(value);
                    elevationData.Add(elevation);
                }
            }

            // Add the series with data
            var valueSeries = ChartDefinition.AddSeries(CoreStrings.WellCalibrationPlotMeasuredData, valueData, elevationData, 
                                                       SeriesStyleType.Scatter);
            valueSeries.PointStyle = SeriesPointStyle.Cross;
            valueSeries.PointSize = 4.0;

            var measuredSeriesColor = GetPaletteColorFromIndex(PlotColorIndexsMap[CurveTypes.MeasuredData]);
            valueSeries.PointColor = measuredSeriesColor;
            valueSeries.LineColor = measuredSeriesColor;
        }

        private (double Elevation, double Value) GetElevationAndValue(string propertyName)
        {
            var elevation = GetMeasuredValue(propertyName, WellCalibrationResultConstants.ElevationValue);
            var value = GetMeasuredValue(propertyName, WellCalibrationResultConstants.Measured);

            return (elevation, value);
        }

        /// <summary>
        /// Reads one item (elevation or measured value) for a property from this test's result
        /// information; a missing item yields NaN.
        /// </summary>
        private double GetMeasuredValue(string propertyName, string itemType)
        {
            var resultInformation = _wellCalibrationResultManager[ResultTestName];
            var measuredCurveResult = resultInformation[propertyName, itemType];
            return measuredCurveResult != null ? measuredCurveResult.DoubleValue : double.NaN;
        }

        /// <summary>
        /// xLabel and yLabel are _dataArrayMap keys; if either array is absent the series is left
        /// out. The selected variable is plotted on x and elevation on y, sorted by x.
        /// </summary>
        private void AddSeries(string seriesLabel, string xLabel, string yLabel, int colorIndex)
        {
            if (!_dataArrayMap.TryGetValue(yLabel, out var dataArrayY) || !_dataArrayMap.TryGetValue(xLabel, out var dataArrayX))
            {
                return;
            }

            var xData = new NumericParameterData(this.ChartDefinition.PrimaryAxis.PrimaryParameter);
            xData.AddRange(dataArrayX.DoubleValues);

            var yData = new NumericParameterData(this.ChartDefinition.SecondaryAxis.PrimaryParameter);
            yData.AddRange(dataArrayY.DoubleValues);

            var valueSeries = this.ChartDefinition.AddSeries(seriesLabel, xData, yData,SeriesStyleType.Line,
                                                       SeriesSortOrder.SortByX);

            valueSeries.PointStyle = SeriesPointStyle.Plus;

            var seriesColor = this.GetPaletteColorFromIndex(colorIndex);
            valueSeries.PointColor = seriesColor;
            valueSeries.LineColor = seriesColor;
        }

        /// <summary>
        /// Returns null when the test has no profile results or for MeasuredData; Calibrated reads
        /// the optimized arrays.
        /// </summary>
        private IReadOnlyDictionary<string, ArrayDimension> GetArrays(string testName, CurveTypes curveType)
        {
            var profileResults = _wellCalibrationResultManager.GetProfileResults(testName);
            if (profileResults == null)
            {
                return null;
            }

            switch (curveType)
            {
                case CurveTypes.Original:
                    return profileResults.OriginalArrays;
                case CurveTypes.Calibrated:
                    return profileResults.OptimizedArrays;
                case CurveTypes.Normalized:
                    return profileResults.NormalizedArrays;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stores the pressure, temperature and elevation arrays for one curve type only if all
        /// three are present, so a curve is never stored as a partial triple.
        /// </summary>
        private void Populate(string testName, CurveTypes curveType)
        {
            if (IsDisposed || IsDisposing)
            {
                return;
            }
            
            var arrayDictionary = GetArrays(testName, curveType);
            if (arrayDictionary == null)
            {
                return;
            }

            if (!arrayDictionary.TryGetValue("OV_Pressure", out var pressureArrayDimension))
            {
                // Can't find pressure array, so exit
                return;
            }

            if (!arrayDictionary.TryGetValue("OV_Temperature", out var temperatureArrayDimension))
            {
                // Can't find temperature array, so exit
                return;
            }

            if (!arrayDictionary.TryGetValue("OV_Elevation", out var elevationArrayDimension))
            {
                // Can't find elevation array, so exit
                return;
            }

            // Entries for the same curve type are overwritten, so repeated loads do not grow the
            // map.
            lock (_lockObject)
            {
                _dataArrayMap[PressureLabels[curveType]] = pressureArrayDimension;
                _dataArrayMap[TemperatureLabels[curveType]] = temperatureArrayDimension;
                _dataArrayMap[ElevationLabels[curveType]] = elevationArrayDimension;
            }
        }

        private void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
        }

        private bool AreArraysValid()
        {
            // Check that we have got data for all six arrays, and that they are the right 
            // length (ie Prs and Elevation arrays are of equal length)

            if (_dataArrayMap.Count < 6 || !_dataArrayMap.ContainsKey(PressureLabel))
            {
                return false;
            }

            // Positions 0–2 and 3–5 are taken as the original and calibrated triples, relying on
            // Populate storing Original then Calibrated, each as pressure, temperature, elevation;
            // normalized entries beyond the sixth are not checked.
            var pressureArrayOriginal = _dataArrayMap.First().Value;
            var temperatureArrayOriginal = _dataArrayMap.Skip(1).First().Value;
            var elevationArrayOriginal = _dataArrayMap.Skip(2).First().Value;
            var pressureArrayCalibrated = _dataArrayMap.Skip(3).First().Value;
            var temperatureArrayCalibrated = _dataArrayMap.Skip(4).First().Value;
            var elevationArrayCalibrated = _dataArrayMap.Skip(5).First().Value;

            if ((pressureArrayOriginal.Length != temperatureArrayOriginal.Length) ||
                (pressureArrayOriginal.Length != elevationArrayOriginal.Length))
            {
                // Prs, temp and elevation arrays must be the same length
                return false;
            }

            if ((pressureArrayCalibrated.Length != temperatureArrayCalibrated.Length) ||
                (pressureArrayCalibrated.Length != elevationArrayCalibrated.Length))
            {
                // Prs, temp and elevation arrays must be the same length
                return false;
            }

            // For example, original arrays of 50 points and calibrated arrays of 48 pass, while an
            // empty original pressure array fails here.
            return ((pressureArrayOriginal.Length > 0) && (pressureArrayCalibrated.Length > 0));
        }

        /// <summary>
        /// Wraps the index so any non-negative value selects a colour; with a six-colour palette,
        /// index 10 picks entry 4.
        /// </summary>
        private System.Windows.Media.Color GetPaletteColorFromIndex(int colorIndex)
        {
            var color = ChartAreaDefinition.ColorPalette[colorIndex % ChartAreaDefinition.ColorPalette.Length];
            return color;
        }

        #endregion

    }

}
