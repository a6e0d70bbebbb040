/*
 * Shows a nodal chart at the ESP intake: inflow and outflow curves plus a bubble-point pressure
 * line taken from the inflow curve's points. OnParameterAdded keeps the bubble-point parameter,
 * and AddSeries uses it to rebuild that line each time a pressure/rate pair is plotted.
 * GetParameter gives the stock-tank liquid and intake pressure variables readable axis names.
 * After any series is created or the bubble-point line is added, UpdateSeriesColor hides the
 * legend and recolours series by title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.ESPDesign
{
    internal class ESPDesignNodalAtPumpIntakeViewModel : InflowOutflowCurveViewModel
    {
        private const string PrimaryAxisLabel = "Stock-tank liquid at ESP intake";
        private const string SecondaryAxisLabel = "Pressure at ESP intake";

        /// <summary>
        /// Stays Parameter.NONE until OnParameterAdded sees the bubble-point variable; while it is
        /// NONE, AddBubblePointPressureLine draws nothing.
        /// </summary>
        private Parameter _bubblePointPressureParameter = Parameter.NONE;

        public ESPDesignNodalAtPumpIntakeViewModel(TaskExecution task, NodalAnalysisResult result, string flowRateVariableKey) : base(task,result,flowRateVariableKey)
        {
           
        }
        /// <summary>
        /// Only the bubble-point variable is captured and added to ParameterList here; any other
        /// added parameter is ignored.
        /// </summary>
        protected override void OnParameterAdded(Parameter parameter)
        {
            if (string.Equals(parameter.EngineKey, OutputVariables.BubblepointPressureatNApoint.VariableKey))
            {
                _bubblePointPressureParameter = parameter;
                    
                ParameterList.Add(parameter);
            }
        }
        /// <summary>
        /// The old bubble-point series is removed first, so repeated calls leave at most the newly
        /// built line instead of stacking copies.
        /// </summary>
        protected override void AddSeries(Parameter pressureParameter, Parameter rateParameter)
        {
            RemoveSpecialSeries(SeriesTypes.BubblePoint);
            if (pressureParameter != Parameter.NONE && rateParameter != Parameter.NONE)
            {
                AddBubblePointPressureLine(pressureParameter, rateParameter);
            }
        }
        /// <summary>
        /// Wraps the base creation action so colours are reapplied after the base has created its
        /// series, not before.
        /// </summary>
        protected override Action PrepareCurveSeries(ChartAreaDefinition area, Parameter parameter, ResultCurve curve)
        {
           Action seriesCreationAction= base.PrepareCurveSeries(area, parameter, curve);
           return () =>
           {
               seriesCreationAction();
               UpdateSeriesColor();
           };
        }
        /// <summary>
        /// Every variable is named by its key, except the two that are renamed to the axis labels.
        /// </summary>
        protected override Parameter GetParameter(KeyValuePair<string, ResultVariableInfo> x)
        {
            var parameter = new Parameter(x.Key, x.Value.UnitMeasurement, x.Key, false);

            switch (x.Key)
            {
                case var key when string.Equals(key, OutputVariables.StocktankLiquidatNApoint.VariableKey):
                    parameter.SetParameterName(PrimaryAxisLabel);
                    break;
                case var key when string.Equals(key, OutputVariables.PressureatNApoint.VariableKey):
                    parameter.SetParameterName(SecondaryAxisLabel);
                    break;
            }

            return parameter;
        }
        private void AddBubblePointPressureLine(Parameter pressureParameter,Parameter rateParameter)
        {
            if (_bubblePointPressureParameter == Parameter.NONE)
            {
                return;
            }

            var rates = new NumericParameterData(rateParameter);
            var pressures = new NumericParameterData(pressureParameter);

            // Only curves named InflowSeriesName supply points. Each point gives an x from the
            // task's flow-rate key, or the result's default flow-rate variable when that key is
            // null, and a y from bubble-point pressure. A missing value becomes NaN, so rates and
            // pressures stay the same length.
            foreach (var curve in CurveMap.Values)
            {
                {
                    if (curve.Name.Equals(InflowSeriesName))
                    {
                        foreach (var resultPoint in curve.Points)
                        {
                            rates.Add(resultPoint.GetValueOrDefault(FlowRateVariableKey ?? Result.DefaultFlowRateVariable.VariableKey, x => x.DoubleValue,double.NaN));
                            pressures.Add(resultPoint.GetValueOrDefault(OutputVariables.BubblepointPressureatNApoint.VariableKey, x=>x.DoubleValue,double.NaN));
                        }
                        AddSpecialSeries(SeriesTypes.BubblePoint, CoreStrings.BubblePoint, rates, pressures, true, SeriesSortOrder.None);
                    }
                }
            }
            UpdateSeriesColor();
        }

        private void UpdateSeriesColor()
        {
            ChartDefinition.Legend.IsVisibleBasedOnSeriesCount = false;
            ChartDefinition.Legend.IsEnabled = false;
            ChartDefinition.SeriesColorBy = SeriesColorBy.LineColor;

            // The checks run in order and the first match wins: a title holding both "Bubble" and
            // "Inflow" is coloured green. Series whose titles match none of the three keep their
            // colour.
            foreach (var series in ChartDefinition.Series)
            {

                if (series.Title.Contains("Bubble"))
                {
                    series.LineColor = System.Windows.Media.Color.FromRgb(0, 175, 0);
                }
                else if (series.Title.Contains("Outflow"))
                {
                    series.LineColor = System.Windows.Media.Color.FromRgb(255, 0, 0);
                }
                else if (series.Title.Contains("Inflow"))
                {
                    series.LineColor = System.Windows.Media.Color.FromRgb(50, 50, 255);
                }

            }
        }

        
    }
}
