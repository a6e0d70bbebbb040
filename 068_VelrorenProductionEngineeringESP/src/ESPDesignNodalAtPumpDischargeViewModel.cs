/*
 * Shapes the inflow/outflow nodal chart at the pump discharge for an ESP design result by
 * overriding hooks of its base view model. OnParameterAdded captures the bubble point, pump
 * suction pressure and suction gas volume fraction parameters. InitializeChart adds a right-hand
 * gas volume fraction axis. AddSeries rebuilds the bubble point, suction pressure and gas volume
 * fraction lines from the result curve named for the design frequency. Inflow curves are renamed
 * to "Discharge Pressure @" titles, and UpdateSeriesColor recolours every series by matching text
 * in its title.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Chart;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Parameter = Velroren.Production.Engineering.UI.Chart.Parameter;

namespace Velroren.Production.Engineering.ESPDesign
{
    internal class ESPDesignNodalAtPumpDischargeViewModel : InflowOutflowCurveViewModel
    {

        #region Fields

        /// <summary>
        /// Written into inflow curve titles by PrepareCurveSeries and parsed back out of them by
        /// UpdateSeriesColor, so both depend on this exact text.
        /// </summary>
        private const string DischargePressureString = "Discharge Pressure @";
        /// <summary>
        /// Created in InitializeChart, given its range through GetMinMaxAndIncrement and
        /// AddSuctionGasVolumeFractionLine, and disposed in Dispose.
        /// </summary>
        private AxisDefinition _gvfYaxis;

        /// <summary>
        /// Add a custom curve named "Inflow: Frequency=50 Hz" with Bubble point pressure as pressure and Discharge rate as flow rate
        /// </summary>
        private readonly string _operatingFrequencyCurveIdentifier = "Inflow: FREQUENCY={0} Hz";
        
        /// <summary>
        /// Each stays NONE until OnParameterAdded sees a matching engine key, and each Add...Line
        /// method returns without drawing while its parameter is still NONE.
        /// </summary>
        private Parameter _bubblePointPressureParameter = Parameter.NONE;
        private Parameter _pumpSuctionPressureParameter = Parameter.NONE;
        private Parameter _pumpSuctionGasVolumeFractionParameter = Parameter.NONE;

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor for the ESPDesignNodalAtPumpDischargeViewModel class.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="operation"></param>
        /// <param name="result"></param>
        /// <param name="flowRateVariableKey"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "The dependency on inheritance and polymorphism and close naming conventions prevent addressing this warning")]
        public ESPDesignNodalAtPumpDischargeViewModel(TaskExecution task, ESPDesignOperation operation, NodalAnalysisResult result, string flowRateVariableKey)
            : base(task, result, flowRateVariableKey)
        {
            // ReSharper disable once PossibleNullReferenceException
            _operatingFrequencyCurveIdentifier = string.Format(_operatingFrequencyCurveIdentifier, operation.DesignFrequency);
        }

        #endregion 

        /// <summary>
        /// The three checks are independent ifs; a parameter whose engine key matches none of them
        /// is not added to ParameterList here.
        /// </summary>
        protected override void OnParameterAdded(Parameter parameter)
        {
            if (string.Equals(parameter.EngineKey, ESPDesignOperation.ESPFlowingBubblePointPressure))
            {
                _bubblePointPressureParameter = parameter;
                ParameterList.Add(parameter);
            }
            if (string.Equals(parameter.EngineKey, ESPDesignOperation.PumpSuctionPressure))
            {
                _pumpSuctionPressureParameter = parameter;
                ParameterList.Add(parameter);
            }

            if (string.Equals(parameter.EngineKey, ESPDesignOperation.PumpSuctionVolumeFractionGas))
            {
                // The stored gas volume fraction parameter is built anew with a "Percent" unit and
                // its own name, while the incoming parameter is the one added to ParameterList.
                _pumpSuctionGasVolumeFractionParameter = new Velroren.Production.Engineering.UI.Chart.Parameter(parameter.EngineKey, "Percent", "GasVolumeFractionAtPumpInlet");                    
                ParameterList.Add(parameter);
            }            
        }

        protected override void AddSeries(Velroren.Production.Engineering.UI.Chart.Parameter pressureParameter, Velroren.Production.Engineering.UI.Chart.Parameter rateParameter)
        {
            // Earlier special lines and gas volume fraction series are removed first, so each call
            // redraws them rather than adding duplicates.
            RemoveSpecialSeries(SeriesTypes.BubblePoint);
            RemoveSpecialSeries(SeriesTypes.SuctionPressure);

            if (ChartDefinition.ContainsSeries(CoreStrings.GasVolumeFraction))
            {
                ChartDefinition.RemoveSeries(CoreStrings.GasVolumeFraction);
            }

            if (ChartDefinition.ContainsSeries(_pumpSuctionGasVolumeFractionParameter.Name))
            {
                ChartDefinition.RemoveSeries(_pumpSuctionGasVolumeFractionParameter.Name);
            }            

            // The gas volume fraction line needs only a rate parameter, while the two pressure
            // lines need both a pressure and a rate parameter.
            if (rateParameter != Parameter.NONE)
            {
                AddSuctionGasVolumeFractionLine(rateParameter);
            }

            if (pressureParameter != Parameter.NONE && rateParameter != Parameter.NONE)
            {
                AddBubblePointPressureLine(pressureParameter, rateParameter);
                AddSuctionPressureLine(pressureParameter, rateParameter);
            }
        }

        protected override void InitializeChart()
        {
            base.InitializeChart();
            // The chart's read-only check is set to always report true.
            ChartDefinition.UpdateReadOnlyAction = () =>
                {
                   return true;
                };
            // Do not show  legend for this chart
            ChartDefinition.Legend.IsVisibleBasedOnSeriesCount = false;
            ChartDefinition.SeriesColorBy = SeriesColorBy.YAxesData;
            _gvfYaxis = ChartDefinition.AddAxis(CoreStrings.GasVolumeFraction, _pumpSuctionGasVolumeFractionParameter, AxisPosition.Right);
            
           // Lets the axis take its range from the current curve data each time the chart asks,
           // instead of only from the values set when the series is added.
           _gvfYaxis.OverrideMinMaxIncrement = GetMinMaxAndIncrement;
        }

        protected override Action PrepareCurveSeries(ChartAreaDefinition area, Parameter parameter, ResultCurve curve)
        {
            // OfType<double> keeps only the point values that are doubles, so entries that are
            // missing or of another type are skipped.
            NumericParameterData data = new NumericParameterData(parameter);
            data.AddRange(curve.Points.Select(x => x[parameter.EngineKey]).OfType<double>());

            if (!string.IsNullOrWhiteSpace(curve.Name) && curve.Name.Contains(CoreStrings.Inflow))
            {
                // Both branches return deferred actions, so the series is only added when the
                // caller runs the action.
                return () =>
                {
                    // instead of Inflow = Q, automatically update the legend to reflect Discharge Pressure @ Q 
                    string seriesName = curve.Name.Replace("Inflow: FREQUENCY=", DischargePressureString);
                    if (area.ContainsSeries(seriesName))
                    {
                        // remove the series to update its contents..
                        area.RemoveSeries(seriesName);
                    }

                    area.AddSeries(seriesName, data);
                    UpdateSeriesColor();
                };
            }
            else
            {
                return () =>
                    {
                        area.AddSeries(curve.Name, data);
                        UpdateSeriesColor();
                    };
            }
        }

        protected override Parameter GetParameter(KeyValuePair<string, ResultVariableInfo> x)
        {
            // Only the pressure at the nodal analysis point is given a pump discharge display
            // name; every other key goes through the base mapping.
            if (x.Key == "OV_Pressure_at_NA_point")
            {
                return new Parameter(x.Key, x.Value.UnitMeasurement, "OV_Pressure_at_Pump_Discharge");
            }
            else
            {
                return base.GetParameter(x);
            }

        }

        /// <summary>
        /// IDisposable Model dispose.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The axis is disposed only when it exists and is not already disposed, so a repeated
            // Dispose call does not dispose it twice.
            base.Dispose(disposing);

            if (_gvfYaxis != null && !_gvfYaxis.IsDisposed)
            {
                _gvfYaxis.Dispose();
            }
        }

        /// <summary>
        /// The pressure at input discharge rates is distinguished in the chart by different shades of blue.Input discharge rates will be represented in ascending order from the darkest blue to the lightest blue.
        /// Bubblepoint series is represented by a Green Line
        /// Outflow series is represented by a red line.
        /// So update the chart accordingly.
        /// </summary>
        private void UpdateSeriesColor()
        {
            // The legend is switched off on every call because colour, not legend text, identifies
            // the curves.
            ChartDefinition.Legend.IsVisibleBasedOnSeriesCount = false;
            ChartDefinition.Legend.IsEnabled = false;
            ChartDefinition.SeriesColorBy = SeriesColorBy.YAxesData;

            //color hash map same keys are assigned same colors
            Dictionary<double, string> uniqueLegends = new Dictionary<double, string>();
            Dictionary<string, System.Windows.Media.Color> colorHashMap = new Dictionary<string, System.Windows.Media.Color>();
            List<double> inflowCurveNames = new List<double>();
            List<System.Windows.Media.Color> colors = new List<System.Windows.Media.Color>();

            // Four blues from dark to light; frequencies are mapped onto them in ascending order.
            colors.Add(Color.FromRgb(20, 20, 255));
            colors.Add(Color.FromRgb(40, 80, 255));
            colors.Add(Color.FromRgb(90, 140, 255));
            colors.Add(Color.FromRgb(130, 190, 255));

            // Collect the frequency of each discharge pressure series from its title, so that the
            // colors can be assigned in ascending order of frequency.
            foreach (var item in ChartDefinition.Series)
            {
                if (item.Title.Contains("Discharge"))
                {
                    // Takes the text between the prefix and "Hz": "Discharge Pressure @50 Hz"
                    // gives "50 ", which is trimmed to "50" and read as 50.
                    var startIndex = item.Title.IndexOf(DischargePressureString, StringComparison.Ordinal) + DischargePressureString.Length;
                    var endIndex = item.Title.IndexOf("Hz", StringComparison.Ordinal);
                    string value = item.Title.Substring(startIndex, endIndex - startIndex);
                    if (string.IsNullOrEmpty(value) == false)
                    {
                        value = value.Trim();
                        var rate = Convert.ToDouble(value);
                        // The list keeps every frequency, duplicates included, while uniqueLegends
                        // keeps only the first title seen for each frequency.
                        inflowCurveNames.Add(rate);
                        if (!uniqueLegends.ContainsKey(rate))
                        {
                            uniqueLegends[rate] = item.Title;
                        }
                    }
                }
            }

            // sort it based on rate
            inflowCurveNames.Sort();

            // now based on above uniqeLegends create the colors to group the legends of the same Title
            int map = 0;

            // Each new title takes the next colour; with frequencies 60, 50 and 70, sorting gives
            // 50 the darkest blue, 60 the second and 70 the third. A fifth distinct frequency
            // wraps back to the darkest, because map is taken modulo 4.
            foreach (var item in inflowCurveNames)
            {
                var uniqueLegend = uniqueLegends[item];
                if (!colorHashMap.ContainsKey(uniqueLegend))
                {
                    colorHashMap[uniqueLegend] = colors[map % colors.Count];
                    map++;
                }
            }

            // Now update the colors..
            foreach (var item in ChartDefinition.Series)
            {
                // The title tests run in this order and use case-sensitive Contains, so the first
                // match wins; "Pump suction pressure" matches "suction" and "Bubble point
                // pressure" matches "Bubble".
                if (item.Title.Contains("Discharge"))
                {
                    // A discharge series whose title is not in the map keeps the colour it already
                    // has.
                    if (colorHashMap.ContainsKey(item.Title))
                    {
                        item.LineColor = colorHashMap[item.Title];
                    }
                }
                else if (item.Title.Contains("Bubble"))
                {
                    item.LineColor = Color.FromRgb(0, 175, 0);
                }
                else if (item.Title.Contains("Outflow"))
                {
                    item.LineColor = Color.FromRgb(255, 0, 0);
                }
                else if (item.Title.Contains("suction"))
                {
                    item.LineColor = Color.FromRgb(100, 10, 255);
                }
                else if (item.Title.Contains("Gas"))
                {
                    item.LineColor = Color.FromRgb(150, 50, 90);

                    if (_gvfYaxis != null)
                    {
                        // The right-hand axis labels take the line's colour, tying that axis to
                        // the gas volume fraction curve.
                        _gvfYaxis.SetAxisFontColor(item.LineColor);
                    }
                }
            }
        }

        /// <summary>
        /// Plots the pump suction pressure of each point on the design-frequency curve against its
        /// flow rate, on the axis of the given pressure parameter.
        /// </summary>
        private void AddSuctionPressureLine(Parameter pressureParameter, Parameter rateParameter)
        {
            if (_pumpSuctionPressureParameter == Parameter.NONE)
            {
                return;
            }

            // add Inflow: frequency=50 Hz Curve
            NumericParameterData rateData = new NumericParameterData(rateParameter);
            NumericParameterData pressureData = new NumericParameterData(pressureParameter);

            foreach (var curve in CurveMap.Values)
            {
                if (curve.Name.Equals(_operatingFrequencyCurveIdentifier))
                {
                    foreach (var point in curve.Points)
                    {
                        // The rate key falls back to the result's default flow rate variable when
                        // FlowRateVariableKey is null; a point without the value contributes NaN,
                        // so the rate and pressure lists stay the same length.
                        rateData.Add(point.GetValueOrDefault(this.FlowRateVariableKey ?? this.Result.DefaultFlowRateVariable.VariableKey, x => x.DoubleValue, double.NaN));
                        pressureData.Add(point.GetValueOrDefault(ESPDesignOperation.PumpSuctionPressure, x => x.DoubleValue, double.NaN));
                    }

                    // The final true argument is passed to AddSpecialSeries; AddSeries removes
                    // this series type again before redrawing.
                    AddSpecialSeries(SeriesTypes.SuctionPressure, "Pump suction pressure", rateData,pressureData, true);
                }
            }

            UpdateSeriesColor();
        }

        /// <summary>
        /// Follows the same steps as AddSuctionPressureLine, but reads each point's flowing bubble
        /// point pressure.
        /// </summary>
        private void AddBubblePointPressureLine(Parameter pressureParameter, Parameter rateParameter)
        {
            if (_bubblePointPressureParameter == Parameter.NONE)
            {
                return;
            }

            // add Inflow: frequency=50 Hz Curve
            NumericParameterData rateData = new NumericParameterData(rateParameter);
            NumericParameterData pressureData = new NumericParameterData(pressureParameter);

            foreach (var curve in CurveMap.Values)
            {
                if (curve.Name.Equals(_operatingFrequencyCurveIdentifier))
                {
                    foreach (var point in curve.Points)
                    {
                        rateData.Add(point.GetValueOrDefault(this.FlowRateVariableKey ?? this.Result.DefaultFlowRateVariable.VariableKey, x => x.DoubleValue, double.NaN));
                        pressureData.Add(point.GetValueOrDefault(ESPDesignOperation.ESPFlowingBubblePointPressure, x => x.DoubleValue, double.NaN));
                    }

                    AddSpecialSeries(SeriesTypes.BubblePoint, "Bubble point pressure", rateData, pressureData, true);
                }
            }

            UpdateSeriesColor();
        }

        /// <summary>
        /// Plots the suction gas volume fraction against rate and adjusts the range of the gas
        /// volume fraction axis to the size of the values.
        /// </summary>
        private void AddSuctionGasVolumeFractionLine(Parameter rateParameter)
        {
            if (_pumpSuctionGasVolumeFractionParameter == Parameter.NONE)
            {
                return;
            }

            NumericParameterData rateData = new NumericParameterData(rateParameter);
            NumericParameterData gvfData = new NumericParameterData(_pumpSuctionGasVolumeFractionParameter);

            Tuple<List<double>, List<double>> gvfSeriesData = GetGvfSeriesData();

            var rates = gvfSeriesData.Item1;
            var gvfData2 = gvfSeriesData.Item2;
            rateData.AddRange(rates);
            gvfData.AddRange(gvfData2);

            // Nothing is plotted when the design-frequency curve has no points or the axis has not
            // been created.
            if (gvfData2.Count > 0 && _gvfYaxis != null)
            {
                var max = gvfData2.Max();
                // Small fractions get a fixed range; with a maximum of 0.04 the axis runs from
                // 0.001 to 0.1 in steps of 0.005. This is applied only while the axis is
                // automatic, so a range already set is left alone.
                if (max < 0.1)
                {
                    bool needsMinMaxOverride = _gvfYaxis != null && _gvfYaxis.IsAutomaticMinMax;

                    if (needsMinMaxOverride)
                    {
                        _gvfYaxis.IsAutomaticMinMax = false;
                        _gvfYaxis.Min = 0.001;
                        _gvfYaxis.Max = 0.1;
                        _gvfYaxis.Increment = 0.005;                        
                    }
                }
                else
                {
                    // At 0.1 or above, automatic scaling is switched back on.
                    _gvfYaxis.IsAutomaticMinMax = true;  // restore..
                }

                // The rate data and the gas volume fraction data are added under the same series
                // name, the parameter's Name, which AddSeries removes before redrawing.
                ChartDefinition.AddSeries(_pumpSuctionGasVolumeFractionParameter.Name, rateData, false, default(SeriesStyleType), SeriesSortOrder.SortByX, false);
                ChartDefinition.AddSeries(_pumpSuctionGasVolumeFractionParameter.Name, gvfData, false, default(SeriesStyleType), SeriesSortOrder.SortByX, false);
            }

            UpdateSeriesColor();
        }

        /// <summary>
        /// Returns parallel lists, rates in Item1 and gas volume fractions in Item2, one entry per
        /// point of every curve named for the design frequency, with NaN where a point lacks a
        /// value.
        /// </summary>
        private Tuple<List<double>, List<double>> GetGvfSeriesData()
        {
            var gvfData = new List<double>();
            var rateData = new List<double>();

            foreach (var curve in CurveMap.Values)
            {
                if (curve.Name.Equals(_operatingFrequencyCurveIdentifier))
                {
                    foreach (var point in curve.Points)
                    {
                        var rate = point.GetValueOrDefault((this.FlowRateVariableKey ?? Result.DefaultFlowRateVariable.VariableKey), x => x.DoubleValue, double.NaN);
                        rateData.Add(rate);

                        var gvf =  point.GetValueOrDefault(ESPDesignOperation.PumpSuctionVolumeFractionGas, x => x.DoubleValue, double.NaN);
                        gvfData.Add(gvf);
                    }
                }
            }

            return new Tuple<List<double>, List<double>>(rateData, gvfData);
        }

        private Tuple<double, double, double> GetMinMaxAndIncrement()
        {
            // Rebuilds the data from the curves on every call rather than reusing what was last
            // plotted.
            Tuple<List<double>, List<double>> gvfSeriesData = GetGvfSeriesData();

            var gvfData2 = gvfSeriesData.Item2;

            if (gvfData2.Count > 0 && _gvfYaxis != null)
            {
                var max = gvfData2.Max();
                if (max < 0.1 && _gvfYaxis != null)
                {
                    // Used when the largest fraction is below 0.1, for example 0.04.
                    return new Tuple<double, double, double>(-0.001, 0.1, 0.01);
                }
            }

            // Returned when there is no data, no axis, or a maximum of 0.1 or more; its second
            // value is NaN.
            return new Tuple<double, double, double>(0, double.NaN, 1.0);
        }
    }
}
