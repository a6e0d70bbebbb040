/*
 * Builds two pump charts from an ESP description's catalog performance curve. The first shows
 * head, efficiency and power at operating speed, with a shaded operating flow band. The second
 * shows head curves across a range of supply frequencies, with lines for min flow, max flow and
 * max efficiency. UpdateCurves copies the catalog samples into the grid collection. RefreshChart
 * then clears and refills both chart definitions from that collection and raises change
 * notifications for both chart properties. Both chart builders read the same samples through a
 * flowrate-sorted view and scale them by stage count, speed ratio and the description's unit
 * factors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Results;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views
{
    public class ESPCatalogDataCurveViewModel : ViewModel
    {
        /// <summary>
        /// Holds the samples in catalog order. InterpolateHeadFromFlowrate reads this stored order
        /// directly rather than the sorted view.
        /// </summary>
        private readonly GridItemCollection<PumpCurveData> _curves;
        private ChartAreaDefinition _variableSpeedCurveViewModel;
        private ChartAreaDefinition _performanceCurveViewModel;
        private readonly IImplESPDescription _pumpDescription;

        public ESPCatalogDataCurveViewModel(IImplESPDescription pumpDescription)
        {
            _pumpDescription = pumpDescription;

            // The collection is created with the current dispatcher and two null arguments, and is
            // registered through RegisterContent like both chart definitions.
            _curves = RegisterContent(new GridItemCollection<PumpCurveData>(CurrentDispatcher, null, null));

            PerformanceCurveViewModel = RegisterContent(new ChartAreaDefinition());
            VariableSpeedCurveViewModel = RegisterContent(new ChartAreaDefinition());
            // The performance chart's colour band shows the operating flow range set in
            // PopulatePerformanceCurves. The variable-speed chart colours series by their data and
            // does not base legend visibility on series count.
            PerformanceCurveViewModel.ColorBandVisible = true;
            VariableSpeedCurveViewModel.Legend.IsVisibleBasedOnSeriesCount = false;
            VariableSpeedCurveViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
        }

        public ChartAreaDefinition PerformanceCurveViewModel
        {
            get { return _performanceCurveViewModel; }
            set
            {
                _performanceCurveViewModel = value; 
                OnPropertyChanged("PerformanceCurveViewModel");
            }
        }
        public ChartAreaDefinition VariableSpeedCurveViewModel
        {
            get { return _variableSpeedCurveViewModel; }
            set
            {
                _variableSpeedCurveViewModel = value;
                OnPropertyChanged("VariableSpeedCurveViewModel");
            }
        }
        public override string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Discards the current samples and rebuilds them from the catalog performance curve, then
        /// redraws. Each sample keeps its id, flowrate, head, efficiency and power, passes NaN for
        /// the two remaining values and uses CalculatePower mode.
        /// </summary>
        public void UpdateCurves()
        {
            _curves.Clear();

            foreach (var sample in _pumpDescription.CatalogData.PerformanceCurve)
            {
                _curves.Add(new PumpCurveData(sample.Id, sample.Flowrate, sample.Head, sample.Efficiency, sample.Power, double.NaN, double.NaN, PumpCurveDataCalculationMode.CalculatePower));
            }

            RefreshChart();
        }

        /// <summary>
        /// Rebuilds both charts from the samples already held, without rereading the catalog, then
        /// raises change notifications so bindings re-read the chart properties.
        /// </summary>
        public void RefreshChart()
        {
            PopulatePerformanceCurves();
            PopulateVariableSpeedCurves();

            RaiseCurvesChanged();
        }

        /// <summary>
        /// Ordering is deferred, so each enumeration re-sorts the current samples by flowrate.
        /// PopulateVariableSpeedCurves enumerates it once per frequency.
        /// </summary>
        private IEnumerable<PumpCurveData> SortedPumpCurveData
        {
            get { return _curves.OrderBy(o => o.Flowrate); }
        }

        /// <summary>
        /// Head curves are grey except the one matching the operating frequency, which is blue. The
        /// min-flow, max-flow and max-efficiency lines use the green colour.
        /// </summary>
        private static readonly Color HeadColor = PlotColors.Grey;
        private static readonly Color SelHeadColor = PlotColors.Blue;
        private static readonly Color EffColor = PlotColors.Green;

        /// <summary>
        /// Plots head, efficiency and power against flowrate at operating speed, then sets the
        /// title and the operating flow band. With no samples the chart is only invalidated and
        /// left empty.
        /// </summary>
        private void PopulatePerformanceCurves()
        {
            PerformanceCurveViewModel.Invalidate(false);

            if (_curves != null && _curves.Count > 0)
            {
                // Flow scales by the speed ratio and head by its square, while power scales by its
                // cube. Head and power also scale by stages over base stages. Example: 100 stages
                // over 50 base stages at 1.2 times base speed gives flow ×1.2, head 2×1.44 = 2.88
                // and power 2×1.728 = 3.456, before the unit factors, which default to 1 when NaN.
                double stagesPerBaseStages = _pumpDescription.CatalogData.BaseStages;
                double numStagesRatio = (_pumpDescription.NumberStages / stagesPerBaseStages);
                double baseSpeed = _pumpDescription.BaseSpeed;
                // A base speed of zero or less leaves the ratio at 1, so the curves stay at
                // catalog speed.
                double speedRatio = baseSpeed > 0 ? (_pumpDescription.OperatingSpeed / baseSpeed) : 1;
                double unit_head_factor = DataHelper.ValueOrDefaultIfNaN(_pumpDescription.HeadFactor, 1);
                double headFactor = unit_head_factor * numStagesRatio * speedRatio * speedRatio;
                double unit_flowrate_factor = DataHelper.ValueOrDefaultIfNaN(_pumpDescription.FlowrateFactor, 1);
                double flowrateFactor = unit_flowrate_factor * speedRatio;
                double unit_power_factor = DataHelper.ValueOrDefaultIfNaN(_pumpDescription.PowerFactor, 1);
                double powerFactor = unit_power_factor * numStagesRatio * Math.Pow(speedRatio, 3);

                var flowrateData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                var headData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                var efficiencyData = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");
                var powerData = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");

                foreach (var curve in SortedPumpCurveData)
                {
                    flowrateData.Add(curve.Flowrate * flowrateFactor);
                    headData.Add(curve.Head * headFactor);
                    // Efficiency is plotted unscaled.
                    efficiencyData.Add(curve.Efficiency);
                    powerData.Add(curve.Power * powerFactor);
                }

                // All three series share the same flowrate data. Each hides point symbols and gets
                // a Y-axis maximum offset of 5.
                using (IAddSeries addSeries = PerformanceCurveViewModel.AddSeriesHandler)
                {
                    SeriesDefinition series = addSeries.AddSeries(flowrateData, headData, SeriesStyleType.Circle, SeriesSortOrder.XAscending);
                    series.PointsVisible = false;
                    series.YAxis.MaximumOffset = 5;
                    series = addSeries.AddSeries(flowrateData, efficiencyData, SeriesStyleType.Circle, SeriesSortOrder.XAscending);
                    series.PointsVisible = false;
                    series.YAxis.MaximumOffset = 5;
                    series = addSeries.AddSeries(flowrateData, powerData, SeriesStyleType.Circle, SeriesSortOrder.XAscending);
                    series.PointsVisible = false;
                    series.YAxis.MaximumOffset = 5;

                    // Null bounds become infinities, so a missing bound never clears the band
                    // below.
                    double minFlow = flowrateData.Min ?? double.NegativeInfinity;
                    double maxFlow = flowrateData.Max ?? double.PositiveInfinity;
                    // The band is cleared with NaN when the description's minimum flow rate is at
                    // or above the largest plotted flow, or its maximum is at or below the
                    // smallest. Equality is judged by AlmostEqual, and the comparison uses the
                    // description's stored rates against the scaled curve flows.
                    if (_pumpDescription.MinFlowRate > maxFlow || DataHelper.AlmostEqual(_pumpDescription.MinFlowRate, maxFlow) ||
                        _pumpDescription.MaxFlowRate <= minFlow || DataHelper.AlmostEqual(_pumpDescription.MaxFlowRate, minFlow))
                    {
                        PerformanceCurveViewModel.ColorBandStartValue = double.NaN;
                        PerformanceCurveViewModel.ColorBandEndValue = double.NaN;
                    }
                    else
                    {
                        // Otherwise both band edges come from CurveData.CalculateFlowrate, called
                        // with the operating speed, the base speed and the description's flowrate
                        // factor as stored rather than its NaN-defaulted copy.
                        double minFlowAtOperatingSpeed =
                            CurveData.CalculateFlowrate(_pumpDescription.MinFlowRate, _pumpDescription.OperatingSpeed,
                                                        _pumpDescription.BaseSpeed, _pumpDescription.FlowrateFactor);
                        double maxFlowAtOperatingSpeed =
                            CurveData.CalculateFlowrate(_pumpDescription.MaxFlowRate, _pumpDescription.OperatingSpeed,
                                                        _pumpDescription.BaseSpeed, _pumpDescription.FlowrateFactor);
                        PerformanceCurveViewModel.ColorBandStartValue = minFlowAtOperatingSpeed;
                        PerformanceCurveViewModel.ColorBandEndValue = maxFlowAtOperatingSpeed;
                    }
                    // The second title line shows the stage count, the operating speed converted
                    // from SI by the Motor_Speed converter, and the operating frequency, each
                    // speed value to at most one decimal.
                    PerformanceCurveViewModel.Title =
                        string.Format("{0} {1}\n{2} Stages, {3:0.#} RPM, {4:0.#} Hz", _pumpDescription.Manufacturer,
                                      _pumpDescription.Model, _pumpDescription.NumberStages,
                                      UnitConverterFactory.GetSIToEngine("Motor_Speed")(_pumpDescription.OperatingSpeed),
                                      _pumpDescription.PumpOperatingFrequency);
                }
            }
        }

        /// <summary>
        /// Draws one head curve per frequency step, plus lines joining the min-flow, max-flow and
        /// max-efficiency points across those steps. With no samples the chart is only invalidated.
        /// </summary>
        private void PopulateVariableSpeedCurves()
        {
            VariableSpeedCurveViewModel.Invalidate(false);

            if (_curves != null && _curves.Count > 0)
            {
                //Compute speeds from 30 hertz to 90 hertz every 5 hertz
                var numpoles = _pumpDescription.NumberOfPoles / 2;
                // Frequencies scale by pole pairs, using integer division. For 2 poles, numpoles
                // is 1 with start 30 and step 5, giving (90 − 30) / 5 + 1 = 13 frequencies from 30
                // to 90. For 4 poles the start is 60 and the step 10, giving 60 to 180, still 13;
                // any positive numpoles yields 13.
                var hertz = 30 * numpoles; //30 hertz = 30 cycles per second
                int numfreqs = ((90 * numpoles) - hertz) / (5 * numpoles) + 1;

                // Each frequency gets its own flow and head data, both for its curve and for its
                // single marker point.
                var headDatas = new NumericParameterData[numfreqs];
                var flowrateDatas = new NumericParameterData[numfreqs];
                var eqHeadDatas = new NumericParameterData[numfreqs];
                var eqFlowrateDatas = new NumericParameterData[numfreqs];
                for (int i = 0; i < numfreqs; i++)
                {
                    flowrateDatas[i] = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                    headDatas[i] = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                    eqFlowrateDatas[i] = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                    eqHeadDatas[i] = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                }
                // These collect one point per frequency, in frequency order, forming the min-flow,
                // max-flow and max-efficiency lines.
                var minFlowData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                var maxFlowData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                var effFlowData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                var minHeadData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                var maxHeadData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                var optHeadData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                var minFlow = _pumpDescription.MinFlowRate;
                var maxFlow = _pumpDescription.MaxFlowRate;
                // Heads at the description's min and max flow rates are interpolated once on the
                // unscaled catalog curve, then scaled per frequency like the curve itself.
                var minHead = InterpolateHeadFromFlowrate(minFlow);
                var maxHead = InterpolateHeadFromFlowrate(maxFlow);

                PumpCurveData o = null; //find max efficiency and use it.  This is not correct with the different speeds.
                foreach (var curve in _curves)
                {
                    // The strict comparison keeps the first sample among equal maximum
                    // efficiencies. With the collection non-empty, o is always set by the first
                    // sample.
                    if (o == null || o.Efficiency < curve.Efficiency)
                        o = curve;
                }

                // Base stages come from the description itself, whereas the performance chart
                // reads them from its catalog data.
                double unit_head_factor = _pumpDescription.HeadFactor;
                double unit_flowrate_factor = _pumpDescription.FlowrateFactor;
                if (double.IsNaN(unit_head_factor))
                    unit_head_factor = 1;
                if (double.IsNaN(unit_flowrate_factor))
                    unit_flowrate_factor = 1;

                double base_speed = _pumpDescription.BaseSpeed;
                double baseStages = _pumpDescription.BaseStages;
                double stageRatio = _pumpDescription.NumberStages / baseStages;

                var sorted = SortedPumpCurveData;
                // The marker is the lowest-flowrate sample from the sorted view, scaled per
                // frequency into a one-point diamond series.
                double efficiencyHead = sorted.First().Head;
                double efficiencyFlowrate = sorted.First().Flowrate;

                //loop for speeds and add each to the chart.
                for (int i = 0, id = 0; id < numfreqs; id++, i += 5 * numpoles)
                {
                    double curHertz = hertz + i;

                    var model = _pumpDescription.ParentModel;
                    // Speed comes from the parent model's conversion with pole count and slippage
                    // factor, or from the static base-speed conversion when there is no parent
                    // model. Head then scales by (speed / base speed)² times stage ratio and unit
                    // head factor, and flow by the ratio times the unit flow factor.
                    double speed = model == null ? Velroren.Production.Engineering.Model.StandardDomain.Model.ConvertToBaseSpeed(curHertz) : _pumpDescription.ParentModel.ConvertToSpeed(curHertz, _pumpDescription.NumberOfPoles, _pumpDescription.SlippageFactor);
                    double curRatio = speed / base_speed;
                    double curRatioSqr = (curRatio * curRatio) * stageRatio * unit_head_factor;
                    double flowrateFactor = curRatio * unit_flowrate_factor;

                    foreach (var sample in sorted)
                    {
                        headDatas[id].Add(sample.Head * curRatioSqr);
                        flowrateDatas[id].Add(sample.Flowrate * flowrateFactor);
                    }

                    minHeadData.Add(minHead * curRatioSqr);
                    maxHeadData.Add(maxHead * curRatioSqr);
                    if (o != null)
                    {
                        optHeadData.Add(o.Head * curRatioSqr);
                        minFlowData.Add(minFlow * flowrateFactor);
                        maxFlowData.Add(maxFlow * flowrateFactor);
                        effFlowData.Add(o.Flowrate * flowrateFactor);
                    }
                    eqHeadDatas[id].Add(efficiencyHead * curRatioSqr);
                    eqFlowrateDatas[id].Add(efficiencyFlowrate * flowrateFactor);

                    string curSeriesName = string.Format("            @{0} Hz", curHertz);

                    SeriesDefinition headSeries = VariableSpeedCurveViewModel.AddSeries(curSeriesName, flowrateDatas[id], headDatas[id], SeriesStyleType.Circle, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                    // The curve within 0.05 of the operating frequency is highlighted. Because
                    // curHertz steps by pole pairs, with 4 poles an operating frequency of 60
                    // matches the first curve.
                    headSeries.LineColor = Math.Abs(_pumpDescription.OperatingFrequency - curHertz) < 0.05 ? SelHeadColor : HeadColor;
                    headSeries.PointsVisible = false;

                    // The marker shares the curve's name and uses no sorting. It is left out of
                    // the spreadsheet view.
                    SeriesDefinition effPoint = VariableSpeedCurveViewModel.AddSeries(curSeriesName, eqFlowrateDatas[id], eqHeadDatas[id], SeriesStyleType.Circle, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                    effPoint.PointsVisible = false;
                    effPoint.MarkStyle = SeriesMarkStyle.Diamond;
                    effPoint.MarksVisible = true;
                    effPoint.HideInSpreadSheet = true;
                }
                // With no sort order, each line's points stay in frequency order, running from the
                // lowest to the highest frequency.
                SeriesDefinition minFlowSeries = VariableSpeedCurveViewModel.AddSeries(" " + CoreStrings.MinFlowrate, minFlowData, minHeadData, SeriesStyleType.Circle, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                minFlowSeries.LineColor = EffColor;
                minFlowSeries.PointsVisible = false;
                SeriesDefinition maxFlowSeries = VariableSpeedCurveViewModel.AddSeries(" " + CoreStrings.MaxFlowrate, maxFlowData, maxHeadData, SeriesStyleType.Circle, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                maxFlowSeries.LineColor = EffColor;
                maxFlowSeries.PointsVisible = false;
                SeriesDefinition optPoint = VariableSpeedCurveViewModel.AddSeries(" " + CoreStrings.MaxEfficiency, effFlowData, optHeadData, SeriesStyleType.Circle, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                optPoint.LineColor = EffColor;
                optPoint.PointsVisible = false;
                optPoint.YAxis.MaximumOffset = 15; //for the legend for MinFlow and MaxFlow
                VariableSpeedCurveViewModel.Title = string.Format("{0} {1}\n{2} Stages", _pumpDescription.Manufacturer, _pumpDescription.Model, _pumpDescription.NumberStages);
            }
        }

        /// <summary>
        /// Copies flow and head from the samples, in stored order, into parallel arrays. Returns
        /// DataHelper.InterpolateBFromA's result for the given flowrate against those arrays.
        /// </summary>
        private double InterpolateHeadFromFlowrate(double flowrate)
        {
            var aValues = new double[_curves.Count];
            var bValues = new double[_curves.Count];

            for (int i = 0; i < _curves.Count; i++)
            {
                bValues[i] = _curves[i].Flowrate;
                aValues[i] = _curves[i].Head;
            }

            return DataHelper.InterpolateBFromA(flowrate, bValues, aValues);
        }

        /// <summary>
        /// Both names are raised even though the chart objects are the same instances, so bindings
        /// refresh after the charts were refilled in place.
        /// </summary>
        private void RaiseCurvesChanged()
        {
            OnPropertyChanged("PerformanceCurveViewModel");
            OnPropertyChanged("VariableSpeedCurveViewModel");
        }
    }
}
