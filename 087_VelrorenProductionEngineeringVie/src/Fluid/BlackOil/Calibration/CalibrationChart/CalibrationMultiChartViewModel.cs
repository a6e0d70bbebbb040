/*
 * Builds the chart definitions for the black oil calibration multi-chart, where each selected
 * upper key is a tuning plot type and each selected lower key is a temperature. Activated
 * schedules RefreshData. RefreshData fixes the default temperature, caches the plot data the
 * calibration data service returns for the fluid, rebuilds the key collections when they are empty
 * or out of date, and then forces a redraw. GetChartDefinitions walks the selected keys. For each
 * plot type, CreateChartSeries filters the cached plot data by type and validity, and
 * GetValidPsLineData filters its lines by temperature. DefaultTemperature, the cached plot data
 * and the colour provider are shared by these steps, so RefreshData has to run before charts can
 * get series.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.MultiChart;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    /// <summary>
    /// This is the view model for the "Multi-Chart" view used in the black oil calibration.
    /// </summary>
    public class CalibrationMultiChartViewModel : MultiChartViewModel
    {
        /// <summary>
        /// Blue and gray are passed as reserved colours both here and on every Reset in
        /// GetChartDefinitions, so both sets of arguments stay the same.
        /// </summary>
        private static readonly IEnumerable<Color> _reservedColors = new[] { ColorProvider.BlueColor, ColorProvider.GrayColor };

        readonly ColorProvider _colorProvider = new ColorProvider(Colors.Black, _reservedColors);

        /// <summary>
        /// Holds the temperature at DefaultTemperatureIndex of the service's temperature list and
        /// is null until the first SetDefaultTemperature. CreateChartSeries reads its Value for
        /// each series, and it is assigned before the cache is filled, so it is set whenever cached
        /// data exists.
        /// </summary>
        private Double? DefaultTemperature { get; set; }

        private IBlackOilCalibrationDataService _calibrationDataService;

        /// <summary>
        /// Resolved from ServiceDirectory on first use and reused after that.
        /// </summary>
        private IBlackOilCalibrationDataService CalibrationDataService => _calibrationDataService ?? (_calibrationDataService = ServiceDirectory.GetService<IBlackOilCalibrationDataService>());

        /// <summary>
        /// Starts empty, so charts built before the first RefreshData get no series. RefreshData
        /// replaces it with the service result for the fluid.
        /// </summary>
        private IEnumerable<IPsPlotData> _cachedPsPlotData = new List<IPsPlotData>();

        private readonly BlackOilFluid _fluid;
        private readonly SinglePointCalibration _singlePointCalibration;

        public override IValueAndName UpperKeyLabelAndMeasurement { get; } = new ValueAndName
        {
            Name = CoreStrings.Property,
            UnitMeasurement = String.Empty
        };

        /// <summary>
        /// The unit measurement "Temperature" matches the one PopulateLowerKeys gives each
        /// LowerValueAndName.
        /// </summary>
        public override IValueAndName LowerKeyLabelAndMeasurement { get; } = new ValueAndName
        {
            Name = CoreStrings.Temperature,
            UnitMeasurement = "Temperature"
        };

        /// <summary>
        /// Default temperature index for initialization in the temperature based plots.
        /// </summary>
        internal const Int32 DefaultTemperatureIndex = 2;

        /// <summary>
        /// Sets how many upper keys PopulateUpperKeys selects from the front of the ordered list.
        /// With all nine plot types available, that is BubblePoint through DeadOilViscosity.
        /// </summary>
        private const Int32 DefaultNumberOfPlotType = 6;

        /// <param name="fluid">Live/Dead BlackoilFluid</param>
        public CalibrationMultiChartViewModel(BlackOilFluid fluid)
        {
            _fluid = fluid;
            MaxNumberOfColumns = 3;
            MaxNumberOfRows = 3;
            KeyColumnWidth = 130;

            // The as-cast yields null when CalibrationData is null or of another type. Every later
            // step uses _singlePointCalibration, so construction fails at once instead.
            _singlePointCalibration = _fluid.CalibrationData as SinglePointCalibration;
            if (_singlePointCalibration == null)
            {
                throw new NullReferenceException("_singlePointCalibration is null");
            }
        }

        public override String Title => String.Empty;

        
        private bool _isInitializing;
        /// <summary>
        /// Raises change notification by its literal name. IsChartReady depends on it but gets no
        /// notification of its own from this setter.
        /// </summary>
        public bool IsInitializing
        {
            get { return _isInitializing; }
            set { _isInitializing = value;
                OnPropertyChanged("IsInitializing");
            }
        }

        /// <summary>
        /// IsInitializing is set before the refresh is queued at ApplicationIdle priority, so
        /// IsChartReady stays false from this call until RefreshData finishes and clears the flag.
        /// </summary>
        public void Activated()
        {
            IsInitializing = true;
            BeginInvoke(new Action(RefreshData), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Upper Keys, index 0 = 'Tuning Plot Type Name'
        /// </summary>
        public override ObservableCollection<IValueAndName> UpperKeys
        {
            get;
            protected set;
        }

        /// <summary>
        /// Lower Keys, index 0 = 'Temperature Degree'
        /// </summary>
        public override ObservableCollection<IValueAndName> LowerKeys
        {
            get;
            protected set;
        }

        /// <summary>
        /// This function returns a collection of calibration multichart definitions,
        /// one per selected upper key (property), with series for the selected lower keys (temperatures)
        /// </summary>
        /// <param name="selectedUpperKeys"></param>
        /// <param name="selectedLowerKeys"></param>
        /// <returns></returns>
        public override IEnumerable<IMultiChartDefinition> GetChartDefinitions(IEnumerable<IValueAndName> selectedUpperKeys,
            IEnumerable<IValueAndName> selectedLowerKeys)
        {
            // Both sequences are materialised once because they are enumerated again for each
            // upper key.
            var lowerKeys = selectedLowerKeys.ToList();
            var upperKeys = selectedUpperKeys.ToList();

            // If no temperatures or no plot types are selected, no charts are produced.
            if (lowerKeys.Any())
            {
                if (!upperKeys.Any())
                {
                    yield break;
                }

                var hasTestData = _singlePointCalibration.HasValidCalibrationTestData;

                // Reorders the keys by the fixed order map in MultiChartHelper, so charts come out
                // in that order whatever order the keys were selected in. Keys that are not
                // UpperValueAndName are dropped here.
                selectedUpperKeys = upperKeys.OfType<UpperValueAndName>().OrderUpperKeys();

                foreach (var upperKey in selectedUpperKeys.OfType<UpperValueAndName>())
                {
                    var chartDef = CalibrationMultiChartDefinition.NewInstance(upperKey);

                    var isTemperatureBased = upperKey.TuningPlotType.IsTemperatureBased();

                    // Temperature-based charts hide their legend when there is no valid test data.
                    if (hasTestData == false && isTemperatureBased)
                    {
                        chartDef.ShowLegend = false;
                    }

                    // Restarts the provider for each chart, so the series of each chart take
                    // colours from the same starting state.
                    _colorProvider.Reset(Colors.Black, _reservedColors);

                    // Finds the selected temperature that matches the default one by AlmostEqual,
                    // or null when the default temperature is not selected.
                    var defaultLowerKey =
                        lowerKeys.OfType<LowerValueAndName>()
                            .FirstOrDefault(k => k.Temperature.AlmostEqual(DefaultTemperature));

                    // Example: with 100, 150 and 200 selected and 150 as the default, a
                    // BubblePoint chart gets series only for 150, while an OilFVF chart gets
                    // series for all three. If 150 is not selected, the temperature-based chart
                    // uses all three keys.
                    var keysToAdd = isTemperatureBased && defaultLowerKey != null
                        ? new[] { defaultLowerKey }
                        : lowerKeys.OfType<LowerValueAndName>();

                    foreach (var key in keysToAdd)
                    {
                        // Temperature-based plots always use the default temperature key when it
                        // is selected, so such a chart gets a single set of series for that key.
                        var lowerKey = key;

                        AddSeriesToChart(chartDef, upperKey, lowerKey, isTemperatureBased);
                    }

                    yield return chartDef;
                }
            }
        }

        private void AddSeriesToChart(
            CalibrationMultiChartDefinition chartDef,
            UpperValueAndName upperKey,
            LowerValueAndName selectedLowerKey,
            Boolean isTemperatureBased)
        {
            var series = CreateChartSeries(upperKey, selectedLowerKey, isTemperatureBased).ToList();

            // An empty result leaves the chart untouched, so a chart with no matching data is
            // still returned with no series.
            if (series.Count == 0)
            {
                return;
            }

            chartDef.AddSeries(series);
        }

        private IEnumerable<CalibrationMultiChartSeries> CreateChartSeries(UpperValueAndName selectedUpperKey, LowerValueAndName selectedLowerKey, bool isTemperatureBased)
        {
            // Tuned data exists when at least one calibration factor differs from one, and every
            // series is told this.
            var hasTunedData = !_singlePointCalibration.AllCalibrationFactorsAreOne;

            // Lazily filtered on each enumeration. A plot qualifies only if its type matches the
            // upper key and at least one of its lines has a set type and points.
            var validPsPlotData =
                _cachedPsPlotData.Where(
                    ps => ps.PlotType == selectedUpperKey.TuningPlotType && ps.IsPlotDataValid());

            foreach (var psPlotData in validPsPlotData)
            {
                var validPsLineData = GetValidPsLineData(psPlotData, selectedLowerKey).ToList();

                foreach (var psLineData in validPsLineData)
                {
                    // Every series in a chart shares the one colour provider, so the colours
                    // handed out depend on the order in which series are created.
                    var series = new CalibrationMultiChartSeries(psLineData, psPlotData.PlotType, DefaultTemperature.Value, _colorProvider, hasTunedData, selectedLowerKey);

                    yield return series;
                }
            }
        }

        private IEnumerable<IPsLineData> GetValidPsLineData(IPsPlotData psPlotData, LowerValueAndName selectedLowerKey)
        {
            // Temperature-based plots, and plots made only of experimental lines, keep all their
            // lines whatever temperature is selected.
            if (psPlotData.PlotType.IsTemperatureBased() || psPlotData.IsExperimental())
            {
                return psPlotData.Lines;
            }

            // Other plots keep only the lines tuned at the selected temperature, so each lower key
            // contributes its own lines.
            return psPlotData.Lines.Where(l => l.TuningTemperature.AlmostEqual(selectedLowerKey.Temperature));
        }

        private void RefreshData()
        {
            // Runs first so that DefaultTemperature is set before the cache is filled and the keys
            // are rebuilt.
            var temperatureData = SetDefaultTemperature();

            _cachedPsPlotData = CalibrationDataService.GetData(_fluid);

            // Upper keys are rebuilt when missing, empty, or different in count from the possible
            // plot types. A rebuild resets the upper selection to the defaults.
            var shouldPopulateUpperKeys = UpperKeys == null || !UpperKeys.Any() ||
                                          UpperKeys.Count != _singlePointCalibration.PossibleTuningPlotTypes.Length;
            if (shouldPopulateUpperKeys)
            {
                PopulateUpperKeys();
            }

            if (UpperKeys == null)
            {
                throw new ArgumentException(nameof(UpperKeys));
            }

            var shouldPopulateLowerKeys = LowerKeys == null || !LowerKeys.Any();
            // Lower keys are rebuilt when missing or empty, or when the default temperature
            // changed. A rebuild also resets the lower selection to the key at
            // DefaultTemperatureIndex.
            if (shouldPopulateLowerKeys || temperatureData.Item1)
            {
                PopulateLowerKeys(temperatureData.Item2);
            }

            if (LowerKeys == null)
            {
                throw new ArgumentException(nameof(LowerKeys));
            }

            MaxNumberOfRows = 3;
            // prompt to update view
            OnPropertyChanged("NumColumns");
            OnPropertyChanged("NumRows");

            // populate the chart viewer for the first time
            ForceRedraw();
            // Cleared last, after ForceRedraw, so IsChartReady turns true only once the keys and
            // the cache are in place.
            IsInitializing = false;
        }

        public Boolean IsChartReady
        {
            // True only when none of the three initializing or loading flags is set.
            get { return !IsInitializing && !ChartIsInitializing && !IsLoadingCharts; }
        }

        /// <summary>
        /// Returns whether the default temperature changed, together with the temperatures it was
        /// taken from. The first call always reports a change because DefaultTemperature starts
        /// null.
        /// </summary>
        private (Boolean,Double[]) SetDefaultTemperature()
        {
            // Example: temperatures 60, 100, 150 and 200 give a default of 150, the element at
            // index 2.
            var temperatures = CalibrationDataService.GetTemperatures(_singlePointCalibration.TestTemperature).ToArray();

            var defaultTemperature = GetDefaultTemperature(temperatures);

            // A default that is AlmostEqual to the stored one keeps the stored value.
            if (DefaultTemperature.HasValue && defaultTemperature.AlmostEqual(DefaultTemperature))
            {
                return (false, temperatures);
            }

            DefaultTemperature = defaultTemperature;
            return (true, temperatures);
        }

        private void PopulateUpperKeys()
        {
            // Builds one key per possible plot type, titled through MultiChartHelper.Title, which
            // throws for a type missing from its title map.
            var upperKeys = _singlePointCalibration
                .PossibleTuningPlotTypes
                .Select(plotType => new UpperValueAndName { Name = plotType.Title(), Value = plotType })
                .ToList();

            //Here we order the upperKeys
            upperKeys = upperKeys.OrderUpperKeys().ToList();

            UpperKeys = new ObservableCollection<IValueAndName>(upperKeys);

            //Let's select and populate SelectedUpperKeys
            SelectedUpperKeys.Clear();
            // The selection was cleared first, so earlier choices are dropped and the first
            // DefaultNumberOfPlotType keys in display order are selected. If there are fewer keys,
            // all of them are selected.
            foreach (var upperKey in UpperKeys.Take(DefaultNumberOfPlotType))
            {
                SelectedUpperKeys.Add(upperKey);
            }
        }

        private void PopulateLowerKeys(Double[] temperatures)
        {
            var lowerKeys = new List<LowerValueAndName>();

            // Names use the invariant culture, so a temperature such as 150.5 is labelled "150.5"
            // in every locale.
            foreach (var temp in temperatures)
            {
                lowerKeys.Add(new LowerValueAndName
                {
                    Name = temp.ToString(CultureInfo.InvariantCulture),
                    UnitMeasurement = "Temperature",
                    Value = temp
                });
            }

            LowerKeys = new ObservableCollection<IValueAndName>(lowerKeys);
            OnPropertyChanged("LowerKeys");

            // Recomputed from the same array, so it agrees with the value SetDefaultTemperature
            // stored.
            DefaultTemperature = GetDefaultTemperature(temperatures);

            SelectedLowerKeys.Clear();
            // Keys follow the array order, so the key at the default index holds the default
            // temperature.
            SelectedLowerKeys.Add(LowerKeys.Skip(DefaultTemperatureIndex).First());
        }

        /// <summary>
        /// Needs at least DefaultTemperatureIndex + 1 temperatures; a shorter array makes the
        /// indexing throw IndexOutOfRangeException.
        /// </summary>
        private static Double GetDefaultTemperature(Double[] temperatures)
        {
            return temperatures[DefaultTemperatureIndex];
        }
    }
}
