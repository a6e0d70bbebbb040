using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves
{
    /// <summary>
    /// Holds all data relevant to make an ESP Efficiency Curves graph
    /// </summary>
    public class EspPerformanceCurvesData
    {
        private const string CompositeSeriesName = "OPERATING POINT";
        public const int Default_MinFrequency = 30;
        public const int Default_MaxFrequency = 90;
        public const int Default_DeltaFrequency = 5;

        public static bool IsOperationFrequencySeries(ChartSeries series)
        {
            return series.Tag.Equals("Operating frequency");
        }

        /// <summary>
        /// Tries to extract the fancy information from the series and into a nice structure
        /// </summary>
        public void PopulatePerformanceCurvesData(PlotParser parser, double freq)
        {
            FrequencyRange = parser.FrequencyRange;

            var compositeSeries = GetCompositeSeries(parser);

            if (compositeSeries == null)
            {
                NuLogger.Error("Composite series not found.");
                return;
            }
            var espMainSeries = compositeSeries.ToArray();

            FlowrateSeries = espMainSeries.FirstOrDefault(s => s.HeadProperties.Title.ToLower().Contains("flow rate"));
            if (FlowrateSeries == null)
            {
                NuLogger.Error("ESP Main Series do not have the flow rate series");
                return;
            }
            FlowrateSeries.IsDefaultX = true;
            HeadSeries = espMainSeries.FirstOrDefault(s => s.HeadProperties.Title.ToLower().Contains("head"));
            if (HeadSeries == null)
            {
                return;
            }
            HeadSeries.IsDefaultY = true;

            var efficiencySeries = espMainSeries.FirstOrDefault(s => s.HeadProperties.Title.ToLower().Contains("efficiency"));
            if (efficiencySeries == null)
            {
                return;
            }
            EfficiencySeries = new SeriesClass(efficiencySeries) { IsDefaultY = true };
            for (int i = 0; i < EfficiencySeries.Values.Count; i++)
            {
                EfficiencySeries.Values[i] /= 100.0;
            }
            PowerSeries = espMainSeries.FirstOrDefault(s => s.HeadProperties.Title.ToLower().Contains("power"));
            if (PowerSeries == null)
            {
                return;
            }
            PowerSeries.IsDefaultY = true;

            if (!HasPerformanceData)
            {
                return;
            }

            OperatingLineFlowrate = FlowrateSeries.Values.Any() ? FlowrateSeries.Values.Max() : double.NaN;

            OperatingLineMinHead = HeadSeries.Values.Any() ? HeadSeries.Values.Min() : double.NaN;
            OperatingLineMaxHead = HeadSeries.Values.Any() ? HeadSeries.Values.Max() : double.NaN;

            ChartSeries operatingSeries = SeriesCreator(espMainSeries);

            MaxEfficiencyIndex = EspCurvesHelper.FindMaxEffIndex(compositeSeries);
            PopulateSpeedCurves(parser, freq, operatingSeries, true);
        }

        public void PopulateSpeedCurves(PlotParser parser, double freq, double pumpMinFlow, double pumpMaxFlow)
        {
            _mSpeedCurvesSeries.Clear();
            FrequencyRange = parser.FrequencyRange;

            var mainSeries = GetCompositeSeries(parser);
            foreach (var seriesClasses in parser.Series)
            {
                var series = SeriesCreator(seriesClasses);
                if (seriesClasses == mainSeries)
                {
                    series.Tag = "Operating frequency";
                }
                _mSpeedCurvesSeries.Add(series);
            }

            _mSpeedCurvesSeries = _mSpeedCurvesSeries.OrderBy(s => EspCurvesHelper.GetDoubleFromTitle(s.Label)).ToList();

            MaxEfficiencyIndex = EspCurvesHelper.FindMaxEffIndex(mainSeries);

            PopulateSpeedCurves(parser, freq, null, false);
        }

        public void AddError(string str)
        {
            _mErrors.Add(str);
        }

        #region SERIES RELATED PROPERTIES
        /// <summary>
        /// Contains the flow rate series, should have a value if it has the necessary data to display a performance curve
        /// </summary>
        public SeriesClass FlowrateSeries { get; private set; }
        /// <summary>
        /// Contains the head series, should have a value if it has the necessary data to display a performance curve
        /// </summary>
        public SeriesClass HeadSeries { get; private set; }
        /// <summary>
        /// Contains the efficiency series, should have a value if it has the necessary data to display a performance curve
        /// </summary>
        public SeriesClass EfficiencySeries { get; private set; }
        /// <summary>
        /// Contains the power series, should have a value if it has the necessary data to display a performance curve
        /// </summary>
        public SeriesClass PowerSeries { get; private set; }
        #endregion

        #region OPERATING DATA
        /// <summary>
        /// Operating flowrate, maximum observed value from the flowrate series
        /// </summary>
        public double OperatingLineFlowrate { get; private set; }
        /// <summary>
        /// Operating min head, minimum from the head series
        /// </summary>
        public double OperatingLineMinHead { get; private set; }
        /// <summary>
        /// Operating max head, maximum from the head series
        /// </summary>
        public double OperatingLineMaxHead { get; private set; }
        /// <summary>
        /// Index of maximum efficiency for all the speed curves, required since the series are no longer visible on the graph
        /// </summary>
        public int MaxEfficiencyIndex { get; private set; }
        /// <summary>
        /// Any errors encountered during extraction of series data
        /// </summary>
        public IEnumerable<string> Errors
        {
            get { return _mErrors; }
        }
        private readonly List<string> _mErrors = new List<string>();

        /// <summary>
        /// Function that transforms a series of groups to a chart series
        /// </summary>
        public Func<IEnumerable<SeriesClass>, ChartSeries> SeriesCreator { get; set; } = seriesClasses => new ChartSeries(seriesClasses);
        #endregion

        #region SPEED LINE
        /// <summary>
        /// This is a collection of all the series that indicate the different speed curves that are being plotted
        /// </summary>
        public IEnumerable<ChartSeries> SpeedCurves
        {
            get { return _mSpeedCurvesSeries; }
        }
        private List<ChartSeries> _mSpeedCurvesSeries = new List<ChartSeries>();


        #endregion

        #region MIN/MAX SERIES

        /// <summary>
        /// Flowrate at the min speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MinSpeedFlowrate
        {
            get { return _mMinSpeedFlowrate; }
        }
        private readonly List<double> _mMinSpeedFlowrate = new List<double>();

        /// <summary>
        /// Flowrate at speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MidSpeedFlowrate
        {
            get { return _mMidSpeedFlowrate; }
        }
        private readonly List<double> _mMidSpeedFlowrate = new List<double>();

        /// <summary>
        /// Flowrate at the maximum speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MaxSpeedFlowrate
        {
            get { return _mMaxSpeedFlowrate; }
        }
        private readonly List<double> _mMaxSpeedFlowrate = new List<double>();

        /// <summary>
        /// Head at the minimum speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MinSpeedHead
        {
            get { return _mMinSpeedHead; }
        }
        private readonly List<double> _mMinSpeedHead = new List<double>();

        /// <summary>
        /// Head at the middle speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MidSpeedHead
        {
            get { return _mMidSpeedHead; }
        }
        private readonly List<double> _mMidSpeedHead = new List<double>();

        /// <summary>
        /// Head at the maximum speed for the predicted frequency or, if not given, the operating frequency
        /// </summary>
        public List<double> MaxSpeedHead
        {
            get { return _mMaxSpeedHead; }
        }
        private readonly List<double> _mMaxSpeedHead = new List<double>();

        #endregion

        #region Queries
        /// <summary>
        /// Are there performance data
        /// </summary>
        public bool HasPerformanceData => FlowrateSeries != null && HeadSeries != null && EfficiencySeries != null && PowerSeries != null;
        /// <summary>
        /// Were there any errors during the data extraction
        /// </summary>
        public bool HasErrors => _mErrors.Count > 0;
        /// <summary>
        /// The speed curves have data other than the operating frequency
        /// </summary>
        public bool HasMinMaxSeries => _mMinSpeedFlowrate.Any() || _mMinSpeedHead.Any() || _mMidSpeedHead.Any();

        #endregion

        public List<int> FrequencyRange { get; set; }

        private int _mFrequencyColumn;

        private IEnumerable<SeriesClass> GetCompositeSeries(PlotParser parser)
        {
            var allSeries = parser.Series.ToList();
            for (int i = 0; i < allSeries.Count; i++)
            {
                var series = allSeries[i];
                if (IsCompositeSeriesClass(series))
                {
                    _mFrequencyColumn = i;
                    return series;
                }
            }
            return Enumerable.Empty<SeriesClass>();
        }

        private static bool IsCompositeSeriesClass(IEnumerable<SeriesClass> s)
        {
            var val = EspCurvesHelper.GetDoubleFromTitle(s.First().Title);
            return !DataHelper.IsNaN(val) && s.First().Title.Contains(CompositeSeriesName);
        }

        int GetSeriesIndexBasedOnFrequency(double aFreq, int defaultIndex)
        {
            var aFreqRounded = (int)aFreq;
            var temp = FrequencyRange.IndexOf(aFreqRounded);
            if (temp == -1)
            {
                return defaultIndex;
            }
            else
            {
                return temp;
            }
        }

        private void PopulateSpeedCurves(PlotParser parser, double freq, ChartSeries operatingSeries = null, bool isOperating = false)
        {
            if (!parser.VeCreses.Any())
            {
                return;
            }
            var frequencyCount = FrequencyRange.Count;

            if (parser.VeCreses.First().Size < SpeedCurves.Count())
            {
                _mErrors.Add("Dimension of head and flowrate values do not match the number of speed curves plotted.");
                return;
            }

            var hMin = parser.VeCreses.First(v => v.ParameterName == "MIN P").Values.ToList();
            var hMax = parser.VeCreses.First(v => v.ParameterName == "MAX P").Values.ToList();
            var hMid = parser.VeCreses.First(v => v.ParameterName == "NOM P").Values.ToList();

            IEnumerable<ChartSeries> seriesList;
            if (operatingSeries != null)
            {
                seriesList = new[] { operatingSeries };
            }
            else
            {
                seriesList = SpeedCurves;
            }

            foreach (var series in seriesList)
            {
                var currentFreq = EspCurvesHelper.GetDoubleFromTitle(series.Label);
                if (DataHelper.IsNaN(currentFreq))
                {
                    _mErrors.Add("Unable to find a frequency on the speed series " + series.Label);
                    continue;
                }

				int freqIndex;
				if (operatingSeries != null || DataHelper.AlmostEqual(currentFreq, freq))
				{
					freqIndex = _mFrequencyColumn;
				}
				else
				{
					freqIndex = GetSeriesIndexBasedOnFrequency(currentFreq, frequencyCount);
				}

                var flowAtMin = DataHelper.InterpolateBFromA(hMin[freqIndex], series.XValues, series.YValues);
                var flowAtMax = DataHelper.InterpolateBFromA(hMax[freqIndex], series.XValues, series.YValues);
                var flowAtN = DataHelper.InterpolateBFromA(hMid[freqIndex], series.XValues, series.YValues);

                // the following if deals with a bug in picking up the data points
                if (!isOperating)
                {
                    if (flowAtMin < 0 || flowAtMax < 0)
                    {
                        _mErrors.Add(string.Format("Unable to interpolate min/max data for series {0:F}. Line cannot be drawn. Check input plot file", currentFreq));
                        continue;
                    }
                }

                MinSpeedFlowrate.Add(hMin[freqIndex]);
                MinSpeedHead.Add(flowAtMin);
                MaxSpeedFlowrate.Add(hMax[freqIndex]);
                MaxSpeedHead.Add(flowAtMax);
                MidSpeedFlowrate.Add(hMid[freqIndex]);
                MidSpeedHead.Add(flowAtN);
            }
        }
    }
}
