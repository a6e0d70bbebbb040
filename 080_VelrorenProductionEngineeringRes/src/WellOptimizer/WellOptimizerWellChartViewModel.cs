/*
 * Builds and refreshes the per-well chart for the optimizer results grid. Each selected row
 * contributes a performance curve plus a marker for its current operating point, plotted against
 * the row's control variable. SetSelectedViewModels stores the selection and the constraint type,
 * then InitChart either reuses the chart cached in chartsMap for that type or reads the objective
 * function from the task execution's plot results and builds a new one. Series are drawn in
 * OnParameterAdded, which reads resultViewModels and objectiveFunction, so both must be set before
 * any chart can plot. CanShowNoDataMessage is raised again whenever the chart's contents change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerWellChartViewModel : ViewModel
    {
        /// <summary>
        /// Picks, for each objective function, the row value used as the y coordinate of the
        /// operating-point marker. The gas-based objectives use CalcGasRate rather than a stored
        /// property. The indexer in OnParameterAdded throws KeyNotFoundException for an objective
        /// not listed here.
        /// </summary>
        private static readonly Dictionary<OptimizerObjectiveFunction, Func<WellOptimizerResultsBase, double>> ObjectiveFunctionFuncValueMap =
            new Dictionary<OptimizerObjectiveFunction, Func<WellOptimizerResultsBase, double>>
            {
                { OptimizerObjectiveFunction.TotalOil, (b => b.OilRate) },
                { OptimizerObjectiveFunction.TotalLiquid, (b => b.LiquidRate) },
                { OptimizerObjectiveFunction.Revenue, CalcGasRate},
                { OptimizerObjectiveFunction.Export, CalcGasRate},
                { OptimizerObjectiveFunction.TotalProduction, (b => b.LiquidRate) },
                { OptimizerObjectiveFunction.GasLikelihoodRatio, CalcGasRate},
                { OptimizerObjectiveFunction.GasLikelihoodFactor, CalcGasRate},
                { OptimizerObjectiveFunction.Power, (b => b.Power) },
            };

        /// <summary>
        /// Row value used as the x coordinate of the operating point. It is chosen by the row's own
        /// constraint type so it matches the control variable on the primary axis, e.g. bean size
        /// for a choke row.
        /// </summary>
        private static readonly Dictionary<OptimizerConstraintTypes, Func<WellOptimizerResultsBase, double>>  controlVariableFuncValueMapX = 
            new Dictionary<OptimizerConstraintTypes, Func<WellOptimizerResultsBase, double>>
            {
                { OptimizerConstraintTypes.Gaslift, (b => b.GasliftRate) },
                { OptimizerConstraintTypes.Choke, (b => b.BeanSize) },
                { OptimizerConstraintTypes.Esp, (b => b.Frequency) },
                { OptimizerConstraintTypes.Pcp, (b => b.Speed) },
            };

        /// <summary>
        /// Row value for the operating point on the right-hand axis. OnParameterAdded reads it only
        /// when secondYAxis is true, which happens just for Esp and Pcp rows, where it is power.
        /// </summary>
        private static readonly Dictionary<OptimizerConstraintTypes, Func<WellOptimizerResultsBase, double>>  controlVariableFuncValueMapY2 =
            new Dictionary<OptimizerConstraintTypes, Func<WellOptimizerResultsBase, double>>
            {
                { OptimizerConstraintTypes.Gaslift, (b => b.GasliftRate) },
                { OptimizerConstraintTypes.Choke, (b => b.LiquidRate) },
                { OptimizerConstraintTypes.Esp, (b => b.Power) },
                { OptimizerConstraintTypes.Pcp, (b => b.Power) },
            };

        /// <summary>
        /// Identifies whose results InitChart fetches from the result service.
        /// </summary>
        protected TaskExecution _taskExecution;
        /// <summary>
        /// Current selection, including any total rows. Only a non-empty selection replaces it, so
        /// an empty one leaves the previous list in place.
        /// </summary>
        private IList<WellOptimizerResultsBase> resultViewModels;
        /// <summary>
        /// Null until ReadObjectiveFunction succeeds. After that it is never re-read, so every
        /// chart built by this instance uses the same objective.
        /// </summary>
        private OptimizerObjectiveFunction? objectiveFunction;
        private ChartAreaDefinition chartDefinition;
        /// <summary>
        /// One chart per constraint type. It is kept even when ChartDefinition is cleared, so
        /// returning to a type reuses its chart and axes instead of rebuilding them.
        /// </summary>
        private readonly Dictionary<OptimizerConstraintTypes, ChartAreaDefinition> chartsMap = new Dictionary<OptimizerConstraintTypes, ChartAreaDefinition>();
        /// <summary>
        /// Starts as Others, for which CanShowNoDataMessage returns false until a selection sets
        /// another type.
        /// </summary>
        private OptimizerConstraintTypes ConstraintType { get; set; } = OptimizerConstraintTypes.Others;

        public WellOptimizerWellChartViewModel(TaskExecution taskExecution, WellOptimizerOperation operation)
        {
            _taskExecution = taskExecution;
            Operation = operation;
        }

        /// <summary>
        /// Gas rate excluding injected gas: with TotalGasRate 120 and GasliftRate 20 it returns
        /// 100. If either input is NaN, the other is returned unchanged. If both are NaN, the first
        /// check returns GasliftRate, which is NaN.
        /// </summary>
        private static double CalcGasRate(WellOptimizerResultsBase vm)
        {
            if (DataHelper.IsNaN(vm.TotalGasRate)) { return vm.GasliftRate; }
            if (DataHelper.IsNaN(vm.GasliftRate)) { return vm.TotalGasRate; }

            return (vm.TotalGasRate - vm.GasliftRate);
        }

        public WellOptimizerOperation Operation { get; }

        /// <summary>
        /// Entry point for selection changes. It records the type first so ClearChart, InitChart
        /// and CanShowNoDataMessage all see it.
        /// </summary>
        public void SetSelectedViewModels(OptimizerConstraintTypes constraintType, IEnumerable<WellOptimizerResultsBase> selectedViewModels)
        {
            ConstraintType = constraintType;

            // Materialised once so the emptiness check and the stored list come from the same
            // enumeration.
            List<WellOptimizerResultsBase> selected = selectedViewModels.ToList();
            if (!selected.Any())
            {
                // An empty selection drops the current chart reference, but the cached chart for
                // the type stays in chartsMap.
                ClearChart(constraintType, true);
                return;
            }

            // Must be assigned before InitChart, because plotting in OnParameterAdded iterates
            // this list.
            resultViewModels = selected;
            InitChart();
        }

        public override string Title { get; }

        /// <summary>
        /// True only for the four curve-plotted types when a chart exists but holds no series.
        /// RodPump, Sink and Others never show the message, and any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool CanShowNoDataMessage
        {
            get
            {
                switch (ConstraintType)
                {
                    case OptimizerConstraintTypes.Gaslift:
                    case OptimizerConstraintTypes.Esp:
                    case OptimizerConstraintTypes.Choke:
                    case OptimizerConstraintTypes.Pcp:
                        return ChartDefinition != null && !ChartDefinition.Series.Any();
                    case OptimizerConstraintTypes.RodPump:
                    case OptimizerConstraintTypes.Sink:
                    case OptimizerConstraintTypes.Others:
                        return false;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public ChartAreaDefinition ChartDefinition
        {
            get
            {
                return chartDefinition;
            }

            // Raises the change notification on every assignment, including null or the same
            // chart.
            set
            {
                chartDefinition = value;
                OnPropertyChanged("ChartDefinition");
            }
        }

        /// <summary>
        /// Removes all series from the current chart. The chart reference itself is dropped when
        /// deleteChartDef is true or the type is Others; otherwise it is kept so new series can be
        /// added to the same axes.
        /// </summary>
        public void ClearChart(OptimizerConstraintTypes constraintType, bool deleteChartDef)
        {
            ConstraintType = constraintType;
            ChartDefinition?.ClearSeries(ChartDefinition.Series);
            if (deleteChartDef ||
                ConstraintType == OptimizerConstraintTypes.Others)
            {
                ChartDefinition = null;
            }
            OnPropertyChanged("CanShowNoDataMessage");
        }

        private void InitChart()
        {
            // A chart already built for this type is reused: it is made current, emptied of old
            // series, then replotted. Clearing must come before replotting, or the previous
            // selection's series would remain beside the new ones.
            if (chartsMap.ContainsKey(ConstraintType))
            {
                ChartDefinition = chartsMap[ConstraintType];
                // Passes false so the chart just assigned is not set back to null. Cached charts
                // exist only for the four curve types, never Others, so the Others rule in
                // ClearChart does not apply here.
                ClearChart(ConstraintType, false);
                // A reused chart's parameters are already in place, so the plotting callback is
                // invoked by hand with the secondary axis parameter, the only one it acts on.
                OnParameterAdded(ChartDefinition, ChartDefinition.SecondaryAxis.PrimaryParameter);
                OnPropertyChanged("CanShowNoDataMessage");
                return;
            }

            // Only the first result whose type is WellOptimizerPlotResults is used; it supplies
            // the objective function for the new chart.
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            var results = resultService.GetResults(_taskExecution);
            Result result = results.FirstOrDefault(r => r.ResultType == "WellOptimizerPlotResults");

            switch (ConstraintType)
            {
                case OptimizerConstraintTypes.Gaslift:
                    CreateGasliftChart(result, ConstraintType);
                    break;
                case OptimizerConstraintTypes.Esp:
                    CreateEspLiftChart(result, ConstraintType);
                    break;
                case OptimizerConstraintTypes.Pcp:
                    CreatePcpLiftChart(result, ConstraintType);
                    break;
                case OptimizerConstraintTypes.Choke:
                    CreateChokeChart(result, ConstraintType);
                    break;
                // RodPump and Sink get no chart. The method returns without building one or
                // raising CanShowNoDataMessage, and ChartDefinition keeps whatever value it had.
                case OptimizerConstraintTypes.RodPump:
                case OptimizerConstraintTypes.Sink:
                    return;
                // Any type not listed above, Others included, throws here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(ConstraintType), ConstraintType, null);
            }
            OnPropertyChanged("CanShowNoDataMessage");
        }

        /// <summary>
        /// Builds the gas lift chart, with injection gas rate on the primary axis and the objective
        /// function on the secondary axis.
        /// </summary>
        private void CreateGasliftChart(Result result, OptimizerConstraintTypes constraintType)
        {
            const string InjectionGasRateName = "Injection gas rate";
            const string InjectionGasRateMeasurement = "Gas_Flowrate";
            var injectionGasRateParameter = new Parameter(InjectionGasRateName, InjectionGasRateMeasurement);

            // If the objective function cannot be read, nothing is built or cached, so the next
            // InitChart for this type tries again.
            if (!ReadObjectiveFunction(result)) { return; }

            string objectiveFunctionMeasurement = OptimizerPlotResultsAccumulator.GetMeasurementForObjectiveFunction(objectiveFunction.Value);

            string objectiveFunctionLabel =
                WellOptimizerNetworkChartViewModel.ObjectiveFunctionLabelMap[objectiveFunction.Value];
            var objectiveFunctionParameter = new Parameter(objectiveFunctionLabel, objectiveFunctionMeasurement);

            // Series come only from OnParameterAdded. Adding and removing series is disabled and
            // the plot bar is hidden; for gas lift, launching the editor is disabled as well.
            ChartAreaDefinition chartAreaDefinition =
                RegisterContent(new ChartAreaDefinition(
                    string.Empty,
                    new[] { injectionGasRateParameter, objectiveFunctionParameter },
                    OnParameterAdded,
                    true)
                {
                    AddRemoveSeriesNotAllowed = true,
                    CanShowPlotBar = false,
                    LaunchEditorNotAllowed = true,
                });

            // Cached before any axis is assigned, so a later InitChart for this type takes the
            // reuse path.
            chartsMap[constraintType] = chartAreaDefinition;

            ChartDefinition = chartAreaDefinition;
            chartAreaDefinition.SeriesColorBy = SeriesColorBy.LineColor;
            ChartDefinition.PrimaryAxis.PrimaryParameter = injectionGasRateParameter;
            // OnParameterAdded plots only for the parameter equal to this secondary axis
            // parameter, so this is the parameter the curves and operating points are keyed on.
            ChartDefinition.SecondaryAxis.PrimaryParameter = objectiveFunctionParameter;
        }

        /// <summary>
        /// Same construction as the gas lift chart, but with choke bean size on the primary axis;
        /// launching the editor is not disabled here.
        /// </summary>
        private void CreateChokeChart(Result result, OptimizerConstraintTypes constraintType)
        {
            const string ChokeBeanSizeName = "Choke bean size";
            const string ChokeBeanSizeMeasurement = "Choke_Size";
            var chokeBeanSizeParameter = new Parameter(ChokeBeanSizeName, ChokeBeanSizeMeasurement);

            if (!ReadObjectiveFunction(result)) { return; }

            string objectiveFunctionMeasurement = OptimizerPlotResultsAccumulator.GetMeasurementForObjectiveFunction(objectiveFunction.Value);

            string objectiveFunctionLabel =
                WellOptimizerNetworkChartViewModel.ObjectiveFunctionLabelMap[objectiveFunction.Value];
            var objectiveFunctionParameter = new Parameter(objectiveFunctionLabel, objectiveFunctionMeasurement);

            ChartAreaDefinition chartAreaDefinition =
                RegisterContent(new ChartAreaDefinition(
                    string.Empty,
                    new[] { chokeBeanSizeParameter, objectiveFunctionParameter },
                    OnParameterAdded,
                    true)
                {
                    AddRemoveSeriesNotAllowed = true,
                    CanShowPlotBar = false
                });
            chartsMap[constraintType] = chartAreaDefinition;

            ChartDefinition = chartAreaDefinition;
            chartAreaDefinition.SeriesColorBy = SeriesColorBy.LineColor;
            ChartDefinition.PrimaryAxis.PrimaryParameter = chokeBeanSizeParameter;
            ChartDefinition.SecondaryAxis.PrimaryParameter = objectiveFunctionParameter;
        }

        /// <summary>
        /// Returns true once objectiveFunction has a value, reading it from the result's scalar
        /// items only on the first call. Returns false, leaving the field null, when no item
        /// matches the name, description and item type.
        /// </summary>
        private bool ReadObjectiveFunction(Result result)
        {
            if (!objectiveFunction.HasValue)
            {
                var objFuncDataItem = result.ResultItems.FirstOrDefault(r =>
                    r.Name == "WellOptimizerObjectiveFunction" && r.Description == "WellOptimizerObjectiveFunction" &&
                    r.ItemType == "WellOptimizerScalarValues") as ScalarDataItem;

                if (objFuncDataItem == null) { return false; }

                // If the string does not parse, objectiveFunc holds the enum's default value and
                // is stored anyway, so the read is not repeated.
                Enum.TryParse(objFuncDataItem.StringValue, out OptimizerObjectiveFunction objectiveFunc);
                objectiveFunction = objectiveFunc;
            }

            return true;
        }

        /// <summary>
        /// ESP chart: frequency goes on the primary axis, the objective function on the secondary
        /// axis, and power on the right-aligned axis, which OnParameterAdded uses as the second y
        /// axis.
        /// </summary>
        private void CreateEspLiftChart(Result result, OptimizerConstraintTypes constraintType)
        {
            const string FrequencyName = "Frequency";
            const string FrequencyMeasurement = "Frequency";
            var frequencyParameter = new Parameter(FrequencyName, FrequencyMeasurement);
            if (!ReadObjectiveFunction(result)) { return; }

            string objectiveFunctionMeasurement =
                OptimizerPlotResultsAccumulator.GetMeasurementForObjectiveFunction(objectiveFunction.Value);

            string objectiveFunctionLabel =
                WellOptimizerNetworkChartViewModel.ObjectiveFunctionLabelMap[objectiveFunction.Value];
            var objectiveFunctionParameter = new Parameter(objectiveFunctionLabel, objectiveFunctionMeasurement);

            const string powerName = "Power";
            const string powerMeasurement = "Power";
            var powerParameter = new Parameter(powerName, powerMeasurement);

            ChartAreaDefinition chartAreaDefinition =
            RegisterContent(new ChartAreaDefinition(
                string.Empty,
                new[] { frequencyParameter, objectiveFunctionParameter, powerParameter },
                OnParameterAdded,
                true)
            {
                AddRemoveSeriesNotAllowed = true,
                CanShowPlotBar = false,
            });
            chartsMap[constraintType] = chartAreaDefinition;

            ChartDefinition = chartAreaDefinition;
            ChartDefinition.PrimaryAxis.PrimaryParameter = frequencyParameter;
            // First throws InvalidOperationException if the chart has no right-aligned axis.
            AxisDefinition secondaryAxis = chartAreaDefinition.Axes.First(a => a.Alignment == AxisPosition.Right);
            secondaryAxis.PrimaryParameter = powerParameter;
            ChartDefinition.SecondaryAxis.PrimaryParameter = objectiveFunctionParameter;
        }

        /// <summary>
        /// PCP counterpart of the ESP chart, with motor speed on the primary axis. The same three
        /// axes are assigned, but the secondary axis is set before the right-aligned one.
        /// </summary>
        private void CreatePcpLiftChart(Result result, OptimizerConstraintTypes constraintType)
        {
            const string SpeedName = "Speed";
            const string SpeedMeasurement = "Motor_Speed";
            var speedParameter = new Parameter(SpeedName, SpeedMeasurement);
            if (!ReadObjectiveFunction(result)) { return; }

            string objectiveFunctionMeasurement =
                OptimizerPlotResultsAccumulator.GetMeasurementForObjectiveFunction(objectiveFunction.Value);

            string objectiveFunctionLabel =
                WellOptimizerNetworkChartViewModel.ObjectiveFunctionLabelMap[objectiveFunction.Value];
            var objectiveFunctionParameter = new Parameter(objectiveFunctionLabel, objectiveFunctionMeasurement);

            const string powerName = "Power";
            const string powerMeasurement = "Power";
            var powerParameter = new Parameter(powerName, powerMeasurement);

            ChartAreaDefinition chartAreaDefinition =
             RegisterContent(new ChartAreaDefinition(
              string.Empty,
              new[] { speedParameter, objectiveFunctionParameter, powerParameter },
              OnParameterAdded,
              true)
            {
              AddRemoveSeriesNotAllowed = true,
              CanShowPlotBar = false,
            });
            chartsMap[constraintType] = chartAreaDefinition;

            ChartDefinition = chartAreaDefinition;
            ChartDefinition.PrimaryAxis.PrimaryParameter = speedParameter;
            ChartDefinition.SecondaryAxis.PrimaryParameter = objectiveFunctionParameter;
            AxisDefinition secondaryAxis = chartAreaDefinition.Axes.First(a => a.Alignment == AxisPosition.Right);
            secondaryAxis.PrimaryParameter = powerParameter;
        }

        /// <summary>
        /// Chart callback that draws, for each non-total selected row with curve data, its curve
        /// and operating point. It reads objectiveFunction.Value, which is set because a chart is
        /// only created or cached after ReadObjectiveFunction returns true.
        /// </summary>
        private void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
            // Calls for any other parameter, such as the primary axis one, do nothing.
            if (parameter != ChartDefinition.SecondaryAxis.PrimaryParameter) { return; }

            // Colors advance across rows, so each row's series get their own palette color. Black
            // only seeds the comparison in GetNextColor.
            int colorIndex = 0;
            Color color = Colors.Black;
            // Total rows are skipped and draw nothing.
            foreach (WellOptimizerResultsBase vm in resultViewModels.Where(v => !v.IsTotalRow))
            {
                // Rows missing either the x curve or the primary y curve are skipped entirely,
                // including their operating point.
                bool plotCurve = vm.CurveValuesX != null && vm.CurveValuesY1 != null;
                if (plotCurve)
                {
                    // curve plotting
                    bool secondYAxis = (vm.ConstraintType == OptimizerConstraintTypes.Esp ||
                                        vm.ConstraintType == OptimizerConstraintTypes.Pcp);
                    // Count includes any total rows. Selecting one ESP row alone plots both the
                    // objective and power curves, but a second row, or a total row in the list,
                    // limits every row to the objective curve.
                    secondYAxis = secondYAxis && resultViewModels.Count == 1;
                    NumericParameterData curveValuesY2 = null;
                    AxisDefinition seconAxis = chart.Axes.First(a => a.Alignment == AxisPosition.Right);

                    var parameterX = new NumericParameterData(
                        chart.PrimaryAxis.PrimaryParameter.Name,
                        chart.PrimaryAxis.PrimaryParameter.UnitMeasurement);
                    var parameterY1 = new NumericParameterData(
                        chart.SecondaryAxis.PrimaryParameter.Name,
                        chart.SecondaryAxis.PrimaryParameter.UnitMeasurement);

                    // Each x value pairs with the y value at the same position. parameterX is
                    // shared by the objective curve and, when present, the power curve.
                    parameterX.AddRange(vm.CurveValuesX);
                    parameterY1.AddRange(vm.CurveValuesY1);
                    if (secondYAxis)
                    {
                        curveValuesY2 = new NumericParameterData(seconAxis.PrimaryParameter.Name, seconAxis.PrimaryParameter.UnitMeasurement);
                        curveValuesY2.AddRange(vm.CurveValuesY2);
                    }


                    //get the control variable and point
                    var controlVariableValueParamOnPoint = new NumericParameterData(
                        chart.PrimaryAxis.PrimaryParameter.Name,
                        chart.PrimaryAxis.PrimaryParameter.UnitMeasurement);
                    var objectiveFunctionValueParamOnPoint = new NumericParameterData(
                        chart.SecondaryAxis.PrimaryParameter.Name,
                        chart.SecondaryAxis.PrimaryParameter.UnitMeasurement);
                    // Operating point: y comes from the objective map and x from the row's control
                    // variable. For example, a gas lift row with GasliftRate 300 and OilRate 850
                    // under TotalOil plots a marker at (300, 850).
                    double objectiveFunctionValueOnPoint = ObjectiveFunctionFuncValueMap[objectiveFunction.Value].Invoke(vm);
                    double controlVariableValueOnPointX = controlVariableFuncValueMapX[vm.ConstraintType].Invoke(vm);

                    controlVariableValueParamOnPoint.Add(controlVariableValueOnPointX);
                    objectiveFunctionValueParamOnPoint.Add(objectiveFunctionValueOnPoint);
                    // Markers are drawn only when both coordinates are numbers; the curve is drawn
                    // regardless.
                    bool addPointXY1 = DataHelper.IsNotNaN(controlVariableValueOnPointX) && DataHelper.IsNotNaN(objectiveFunctionValueOnPoint);
                    bool addPointXY2 = false;
                    NumericParameterData controlVariableValueOnPointY2 = null;
                    if (secondYAxis)
                    {
                        controlVariableValueOnPointY2 = new NumericParameterData(seconAxis.PrimaryParameter.Name, seconAxis.PrimaryParameter.UnitMeasurement);
                        double yValueY2 = controlVariableFuncValueMapY2[vm.ConstraintType].Invoke(vm);
                        controlVariableValueOnPointY2.Add(yValueY2);
                        // The power marker shares its x value with the objective marker, so a NaN
                        // x suppresses both.
                        addPointXY2 = DataHelper.IsNotNaN(controlVariableValueOnPointX) && DataHelper.IsNotNaN(yValueY2);
                    }

                    // Series are added through a handler that is disposed when the block ends.
                    using (IAddSeries iasb = chart.AddSeriesHandler)
                    {
                        // The objective curve and its marker share one color, so the marker reads
                        // as a point on that curve.
                        color = GetNextColor(colorIndex++, color);
                        if (addPointXY1)
                        {
                            SeriesDefinition pointSeries = iasb.AddSeries(controlVariableValueParamOnPoint,
                                objectiveFunctionValueParamOnPoint, SeriesStyleType.Markers);
                            pointSeries.PointsVisible = true;
                            pointSeries.PointColor = color;
                            pointSeries.LineColor = color;
                            pointSeries.PointSize = 6;
                            pointSeries.Title = vm.Name + ":Operating point";
                            pointSeries.TitleIsFixed = true;
                            pointSeries.HideInLegend = false;
                        }

                        SeriesDefinition curveSeries = iasb.AddSeries(parameterX, parameterY1, SeriesStyleType.Lines);
                        curveSeries.PointsVisible = false;
                        curveSeries.LineColor = color;
                        curveSeries.Title = vm.Name + ":" + chart.SecondaryAxis.PrimaryParameter.Name;
                        curveSeries.TitleIsFixed = true;
                        curveSeries.HideInLegend = false;
                        if (secondYAxis)
                        {
                            // The power curve and its marker take the next palette color, so
                            // colorIndex advances twice for this row.
                            color = GetNextColor(colorIndex++, color);
                            if (addPointXY2)
                            {
                                SeriesDefinition pointSeries = iasb.AddSeries(controlVariableValueParamOnPoint,
                               controlVariableValueOnPointY2, SeriesStyleType.Markers);
                                pointSeries.PointsVisible = true;
                                pointSeries.PointColor = color;
                                pointSeries.LineColor = color;
                                pointSeries.PointSize = 6;
                                pointSeries.Title = vm.Name + ":Operating point:" + seconAxis.PrimaryParameter.Name;
                                pointSeries.TitleIsFixed = true;
                                pointSeries.HideInLegend = false;
                            }

                            SeriesDefinition curveSeriesY2 = iasb.AddSeries(parameterX, curveValuesY2,
                                SeriesStyleType.Lines);
                            curveSeriesY2.PointsVisible = false;
                            curveSeriesY2.PointColor = color;
                            curveSeriesY2.LineColor = color;
                            curveSeriesY2.Title = vm.Name + ":" + seconAxis.PrimaryParameter.Name;
                            curveSeriesY2.TitleIsFixed = true;
                            curveSeriesY2.HideInLegend = false;
                        }

                    }

                    // The legend is enabled after each row that plots, so one plotted row is
                    // enough to show it.
                    ChartDefinition.CanShowLegend = true;
                    ChartDefinition.Legend.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Picks the palette color at index, wrapping by the palette length, and moves on one entry
        /// if that color equals the previous one. For example, if entries 2 and 3 were equal, index
        /// 3 returns entry 4.
        /// </summary>
        private Color GetNextColor(int index, Color previousColor)
        {
            Color color = ChartAreaDefinition.ColorPalette[index % ChartAreaDefinition.ColorPalette.Length];

            // colors must be different from the previous color
            if (index > 0 && previousColor == color)
            {
                // The increment changes only this local value, not the caller's counter.
                color = ChartAreaDefinition.ColorPalette[++index % ChartAreaDefinition.ColorPalette.Length];
            }

            return color;
        }

    }
}
