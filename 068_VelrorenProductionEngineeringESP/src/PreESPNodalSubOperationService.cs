/*
 * Builds the pre-ESP nodal chart from a design result, with an inflow curve and an outflow curve
 * of pressure against liquid flow rate, and writes the derived figures to the result sink.
 * ProcessResult is the entry point: it keeps the result and hands the chart to the sink, and
 * CreateNodalChart also sets the operating flow rate, the largest inflow rate, and the design-rate
 * series and pressure gap when a design rate is set. OnModelChanged reuses the kept result and the
 * sink's existing chart to redraw only the design-rate series when that property changes. Series
 * are told apart by their titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.ESPDesign
{
    internal class PreESPNodalSubOperationService : BaseESPDesignSubOperationService
    {
        /// <summary>
        /// Last result given to ProcessResult, reused by OnModelChanged to recompute the required
        /// differential pressure without rebuilding the chart; it stays null until ProcessResult
        /// first runs.
        /// </summary>
        private ESPDesignResult _preNodalResult;
        public override void ProcessResult(ESPDesignResult result, IImplESPDesignResultSink resultSink)
        {
            // Stored before the sink is checked, so a later OnModelChanged sees this result even
            // if this call throws.
            _preNodalResult = result;
            if (resultSink == null)
            {
                throw new ArgumentNullException("resultSink");
            }
            resultSink.SetPreESPNodalResult(CreateNodalChart(result, resultSink), result);
        }

        public override bool Validate(ESPDesignOperation operation)
        {
            return ESPDesignOperationLogicBase.CanRunPreNodalOperation(operation);
        }


        public override void OnModelChanged(IImplESPDesignResultSink resultSink, IEnumerable<string> propertyNames)
        {
            // Only a change to the design production rate affects this chart; other property
            // changes leave it untouched.
            if (!propertyNames.Any((string n) => n == "DesignProductionRate"))
            {
                return;
            }
            // The design-rate series is found as the first series titled neither Inflow nor
            // Outflow, so any other extra series would be taken for it. It is removed first so
            // that at most one such series exists after the update.
            SeriesDefinition seriesDefinition = resultSink.NodalChartViewModel.Series.FirstOrDefault((SeriesDefinition s) => !string.Equals(s.Title, CoreStrings.Inflow) && !string.Equals(s.Title, CoreStrings.Outflow));
            if (seriesDefinition != null)
            {
                resultSink.NodalChartViewModel.RemoveSeries(seriesDefinition);
            }
            // A NaN rate means the design rate was cleared; the old series is already gone and
            // nothing replaces it.
            if (double.IsNaN(resultSink.CurrentOperation.DesignProductionRate))
            {
                return;
            }
            double maxPressureValue = GetMaxPressureValue(resultSink.NodalChartViewModel);
            AddOrUpdateRateSeries(resultSink.CurrentOperation.DesignProductionRate, resultSink.NodalChartViewModel, maxPressureValue, OutputVariables.PressureatNApoint.Name, "Pressure", OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate", CoreStrings.ESPDProdRate);
            // When no result has been processed yet, _preNodalResult is null and this returns
            // without setting the differential pressure.
            SetRequiredDifferentialPressure(_preNodalResult, resultSink);
        }       

        /// <summary>
        /// The highest Y value of the two curves sets the height of the design-rate series. For
        /// example, an outflow peak of 3000 and an inflow peak of 2500 give 3000. With no usable
        /// outflow series, outflowMax stays NaN, the comparison is false and the inflow peak is
        /// returned.
        /// </summary>
        private static double GetMaxPressureValue(ChartAreaDefinition chart)
        {
            SeriesDefinition outflowSeries = chart.Series.FirstOrDefault((SeriesDefinition s) => s.Title.Equals(CoreStrings.Outflow));
            SeriesDefinition inflowSeries = chart.Series.FirstOrDefault((SeriesDefinition s) => s.Title.Equals(CoreStrings.Inflow));
            double outflowMax = double.NaN;
            double inflowMax = double.NaN;
            if (outflowSeries != null && outflowSeries.MaxValueIsANumber())
            {
                outflowMax = outflowSeries.GetMaximumYValue();
            }
            if (inflowSeries != null && inflowSeries.MaxValueIsANumber())
            {
                inflowMax = inflowSeries.GetMaximumYValue();
            }
            return (outflowMax >= inflowMax) ? outflowMax : inflowMax;
        }
        private static ChartAreaDefinition CreateNodalChart(ESPDesignResult result, IImplESPDesignResultSink espDesignResultSink)
        {
            if (result == null)
            {
                // With no result the sink still gets a chart, holding empty Inflow and Outflow
                // series with the usual titles and colours.
                return GetDefaultChart();
            }
            ChartAreaDefinition chartAreaDefinition = new ChartAreaDefinition
            {
                SeriesColorBy = SeriesColorBy.SeriesIndex,
                Legend =
                    {
                        IsVisible = false
                    }
            };
            NumericParameterData numericParameterData = new NumericParameterData(OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate");
            NumericParameterData numericParameterData2 = new NumericParameterData(OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate");
            NumericParameterData numericParameterData3 = new NumericParameterData(OutputVariables.PressureatNApoint.Name, "Pressure");
            NumericParameterData numericParameterData4 = new NumericParameterData(OutputVariables.PressureatNApoint.Name, "Pressure");
            // Sorting by rate lets the curves be drawn left to right. Pressures are matched to
            // rates by CaseIndex, not by position, because the two collections need not be in the
            // same order.
            IOrderedEnumerable<ESPDesignResultItem<double>> orderedEnumerable = from i in result.InflowStockTankLiquidAtNA
                                                                                orderby i.Value
                                                                                select i;
            // All inflow rates are kept here, including those with no valid pressure, and feed the
            // AOFP figure.
            List<double> flowratesInflow = (from rate in orderedEnumerable
                                            select rate.Value).ToList();
            // The X values keep only rates whose matching pressure exists and is not NaN, which is
            // the same filter as the pressure query below. That keeps the X and Y lists the same
            // length and in step.
            numericParameterData.AddRange(from rate in orderedEnumerable
                                          let inflowPressure = result.InflowPressureAtNA.FirstOrDefault((ESPDesignResultItem<double> i) => i.CaseIndex == rate.CaseIndex)
                                          where inflowPressure != null && !double.IsNaN(inflowPressure.Value)
                                          select rate.Value);
            List<double> pressuresInflow = (from espDesignResultItem in orderedEnumerable
                                            select new
                                            {
                                                espDesignResultItem,
                                                inflowPressure = result.InflowPressureAtNA.FirstOrDefault((ESPDesignResultItem<double> i) => i.CaseIndex == espDesignResultItem.CaseIndex)
                                            }
                                            into o
                                            where o.inflowPressure != null && !double.IsNaN(o.inflowPressure.Value)
                                            select o into b
                                            select b.inflowPressure.Value).ToList();
            numericParameterData3.AddRange(pressuresInflow);
            // Outflow X values keep every rate, and a missing pressure becomes NaN instead of
            // being dropped, so both outflow lists still hold one entry per case.
            orderedEnumerable = from i in result.OutflowStockTankLiquidAtNA
                                orderby i.Value
                                select i;
            numericParameterData2.AddRange(from rate in orderedEnumerable
                                           select rate.Value);
            List<double> pressuresOutFlow = (from espDesignResultItem in orderedEnumerable
                                             select new
                                             {
                                                 espDesignResultItem,
                                                 outflowPressure = result.OutflowPressureAtNA.FirstOrDefault((ESPDesignResultItem<double> i) => i.CaseIndex == espDesignResultItem.CaseIndex)
                                             }
                                             into x
                                             select x into b
                                             select b.outflowPressure != null ? b.outflowPressure.Value : double.NaN).ToList();
            numericParameterData4.AddRange(pressuresOutFlow);
            SeriesDefinition seriesDefinition = chartAreaDefinition.AddSeries(numericParameterData, numericParameterData3, SeriesStyleType.Line);
            seriesDefinition.PointsVisible = false;
            seriesDefinition.LineColor = Brushes.Blue.Color;
            // Title, not colour, identifies each curve to GetMaxPressureValue and OnModelChanged,
            // so changing these titles breaks both lookups.
            seriesDefinition.Title = CoreStrings.Inflow;
            seriesDefinition = chartAreaDefinition.AddSeries(numericParameterData2, numericParameterData4, SeriesStyleType.Line);
            seriesDefinition.LineColor = Brushes.Red.Color;
            seriesDefinition.PointsVisible = false;
            seriesDefinition.Title = CoreStrings.Outflow;
            // Both curves are added first, so the peak pressure read here covers the finished
            // curves.
            if (!double.IsNaN(espDesignResultSink.CurrentOperation.DesignProductionRate))
            {
                AddOrUpdateRateSeries(espDesignResultSink.CurrentOperation.DesignProductionRate, chartAreaDefinition, GetMaxPressureValue(chartAreaDefinition), OutputVariables.PressureatNApoint.Name, "Pressure", OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate", CoreStrings.ESPDProdRate);
                SetRequiredDifferentialPressure(result, espDesignResultSink);
            }
            SetPreNoalOperatingFlowRate(result, espDesignResultSink);
            SetAOFP(flowratesInflow, espDesignResultSink);
            return chartAreaDefinition;
        }
        /// <summary>
        /// A missing operating point is reported as NaN, not zero, so readers can tell there is no
        /// value.
        /// </summary>
        private static void SetPreNoalOperatingFlowRate(ESPDesignResult result, IImplESPDesignResultSink espDesignResultSink)
        {
            if (result.StockTankLiquidAtOperatingPoint == null)
            {
                espDesignResultSink.PreNodalOperatingFlowRate = double.NaN;
                return;
            }
            espDesignResultSink.PreNodalOperatingFlowRate = result.StockTankLiquidAtOperatingPoint.Value;
        }
        private static ChartAreaDefinition GetDefaultChart()
        {
            ChartAreaDefinition chartAreaDefinition = new ChartAreaDefinition();
            NumericParameterData numericParameterData = new NumericParameterData(OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate");
            NumericParameterData numericParameterData2 = new NumericParameterData(OutputVariables.StocktankLiquidatNApoint.Name, "Liquid_Flowrate");
            NumericParameterData numericParameterData3 = new NumericParameterData(OutputVariables.PressureatNApoint.Name, "Pressure");
            NumericParameterData numericParameterData4 = new NumericParameterData(OutputVariables.PressureatNApoint.Name, "Pressure");
            SeriesDefinition seriesDefinition = chartAreaDefinition.AddSeries(numericParameterData, numericParameterData3, SeriesStyleType.Line);
            seriesDefinition.PointsVisible = false;
            seriesDefinition.LineColor = Brushes.Blue.Color;
            seriesDefinition.Title = CoreStrings.Inflow;
            seriesDefinition = chartAreaDefinition.AddSeries(numericParameterData2, numericParameterData4, SeriesStyleType.Line);
            seriesDefinition.LineColor = Brushes.Red.Color;
            seriesDefinition.PointsVisible = false;
            seriesDefinition.Title = CoreStrings.Outflow;
            return chartAreaDefinition;
        }
        /// <summary>
        /// Gives the pressure gap between the curves at the design rate by reading each curve's
        /// pressure at that rate and taking the absolute difference. For example, inflow 1500 and
        /// outflow 2300 at the design rate give 800, and the same holds if the two are swapped.
        /// </summary>
        private static void SetRequiredDifferentialPressure(ESPDesignResult result, IImplESPDesignResultSink sink)
        {
            if (result == null)
            {
                return;
            }
            // The sorted query is deferred, so each Select below enumerates and sorts it again;
            // both lists therefore come out in the same order.
            var inflowResults = result.InflowStockTankLiquidAtNA.OrderBy(i => i.Value);
            List<double> flowratesInflow = inflowResults.Select(rate => rate.Value).ToList();
            // Missing pressures become NaN placeholders so the rate and pressure lists keep equal
            // length until RemoveInvalidIndexes strips the pairs.
            List<double> pressuresInflow = inflowResults.Select(espDesignResultItem => new
            {
                espDesignResultItem,
                inflowPressure = result.InflowPressureAtNA.FirstOrDefault(i => i.CaseIndex == espDesignResultItem.CaseIndex)
            }).Select(espDesignResultItem => espDesignResultItem.inflowPressure != null ? espDesignResultItem.inflowPressure.Value : double.NaN).ToList();

            var outflowResults = result.OutflowStockTankLiquidAtNA.OrderBy(i => i.Value);
            List<double> pressuresOutFlow = outflowResults.Select(espDesignResultItem => new
            {
                espDesignResultItem,
                outflowPressure = result.OutflowPressureAtNA.FirstOrDefault(i => i.CaseIndex == espDesignResultItem.CaseIndex)
            }).Select(espDesignResultItem => espDesignResultItem.outflowPressure != null ? espDesignResultItem.outflowPressure.Value : double.NaN).ToList(); ;

            List<double> flowratesOutflow = outflowResults.Select(rate => rate.Value).ToList();

            // Dropping the NaN pairs leaves each curve with the same points that the chart plotted
            // for inflow, and prevents NaN from reaching the interpolation.
            RemoveInvalidIndexes(flowratesInflow, pressuresInflow);
            RemoveInvalidIndexes(flowratesOutflow, pressuresOutFlow);

            double inflowInterpolation = DataHelper.InterpolateBFromA(sink.CurrentOperation.DesignProductionRate, flowratesInflow, pressuresInflow);
            double outflowInterpolation = DataHelper.InterpolateBFromA(sink.CurrentOperation.DesignProductionRate, flowratesOutflow, pressuresOutFlow);
            sink.RequiredDpAtDesignRate = Math.Abs(outflowInterpolation - inflowInterpolation);
        }

        /// <summary>
        /// Removes each position whose pressure is NaN from both lists, so that rates and pressures
        /// stay paired. Only pressures are checked, so a NaN rate with a valid pressure is kept. A
        /// null list makes the whole call a no-op.
        /// </summary>
        private static void RemoveInvalidIndexes(List<double> flowrates, List<double> pressures)
        {
            if (flowrates == null || pressures == null)
            {
                return;
            }

            List<int> indexesWithNaN = new List<int>();
            for (int i = 0; i < pressures.Count; i++)
            {
                if (double.IsNaN(pressures[i]))
                {
                    indexesWithNaN.Add(i);
                }
            }

            // Removal runs from the highest index down. For example, with NaN at 1 and 3, removing
            // 3 first leaves index 1 in place, while removing 1 first would shift the item at 3 to
            // 2, so the wrong item would be removed.
            indexesWithNaN.Reverse();
            foreach (var index in indexesWithNaN)
            {
                // The length checks keep a shorter flow rate list from throwing, since only the
                // pressure list was scanned.
                if (flowrates.Count > index)
                {
                    flowrates.RemoveAt(index);
                }

                if (pressures.Count > index)
                {
                    pressures.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Reports the largest inflow rate, or NaN when there are none. Max scans every value, so
        /// the result holds even if the input is not sorted.
        /// </summary>
        private static void SetAOFP(IEnumerable<double> sortedFlowrates, IImplESPDesignResultSink resultSink)
        {
            // The caller passes a List, so this cast gives null and the values are copied into a
            // new array.
            var flowratesArray = sortedFlowrates as double[] ?? sortedFlowrates.ToArray();
            if( !flowratesArray.Any())
            {
                resultSink.AOFP = double.NaN;
                return;
            }

            resultSink.AOFP = flowratesArray.Max();
        }
    }
}
