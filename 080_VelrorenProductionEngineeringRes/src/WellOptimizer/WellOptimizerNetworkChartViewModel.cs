/*
 * Reads the optimizer plot result of one task execution and shows it as a chart with two series:
 * the sampled network curve and the final solution point. The constructor stores the execution and
 * operation, then calls InitChart, which first calls GetResults to fill the axis parameters, the
 * final X/Y values and the x/y arrays. Only when GetResults returns true is a chart area
 * registered with the two parameters. OnParameterAdded, passed to the chart as a callback, reads
 * the same private fields, so GetResults must finish before the chart is created.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerNetworkChartViewModel : ViewModel
    {
        /// <summary>
        /// Execution whose results GetResults asks the result service for; set once, in the
        /// constructor.
        /// </summary>
        protected TaskExecution _taskExecution;

        /// <summary>
        /// Gives the y-axis name for each objective function; export-node variants share names with
        /// the totals, e.g. ExportNodeGasFlow and TotalGas both read "Total gas rate".
        /// </summary>
        public static readonly ImmutableDictionary<OptimizerObjectiveFunction, string> ObjectiveFunctionLabelMap =
            new Dictionary<OptimizerObjectiveFunction, string>
            {
                { OptimizerObjectiveFunction.TotalGas, "Total gas rate" },
                { OptimizerObjectiveFunction.TotalLiquid, "Liquid rate" },
                { OptimizerObjectiveFunction.TotalOil, "Oil rate" },

                { OptimizerObjectiveFunction.TotalProducedGas, "Produced gas rate" },
                { OptimizerObjectiveFunction.ExportNodeGasFlow, "Total gas rate" },
                { OptimizerObjectiveFunction.ExportNodeLiquidFlow, "Liquid rate" },
                { OptimizerObjectiveFunction.ExportNodeOilFlow, "Oil rate" },

                { OptimizerObjectiveFunction.NetworkPowerConsumption, "Power" },
                { OptimizerObjectiveFunction.ExportNodeProducedGasFlow, "Produced gas rate" }
            }.ToImmutableDictionary();

        /// <summary>
        /// Gives the x-axis name for each optimization target; GetResults looks it up with the
        /// parsed target value.
        /// </summary>
        private static readonly Dictionary<OptimizerResultOptimizationTarget, string> XaxisLabelMap =
            new Dictionary<OptimizerResultOptimizationTarget, string>
            {
                    {
                        OptimizerResultOptimizationTarget.Power,
                        "Power"
                    },
                    {
                        OptimizerResultOptimizationTarget.GasFlow,
                        "Injection gas rate"
                    },
                    {
                        OptimizerResultOptimizationTarget.ValueOfError,
                        "Error"
                    }
            };

        /// <summary>
        /// Sampled x values from the tabular result item; stays null until GetResults finds the
        /// named array.
        /// </summary>
        private double[] _xValues;

        private double[] _yValues;

        /// <summary>
        /// NaN means the final scalar value was not found; GetResults returns false while either
        /// FinalX or FinalY is still NaN.
        /// </summary>
        public double FinalX { get; set; } = double.NaN;

        public double FinalY { get; set; } = double.NaN;

        public override string Title { get; }

        /// <summary>
        /// Result lookup and chart setup run inside the constructor, so the result service must be
        /// reachable when the view model is created.
        /// </summary>
        public WellOptimizerNetworkChartViewModel(TaskExecution taskExecution, WellOptimizerOperation operation)
        {
            _taskExecution = taskExecution;
            Operation = operation;

            InitChart();
        }

        private void InitChart()
        {
            var result = GetResults();
            // Without results no chart area is created and ChartDefinition stays null; the
            // property change is still raised so the view reads CanShowNoDataMessage again.
            if (!result)
            {
                OnPropertyChanged("CanShowNoDataMessage");
                return;
            }

            // Create the chart
            ChartDefinition = RegisterContent(new ChartAreaDefinition(" ", new[] { NetworkParameterX, NetworkParameterY }, OnParameterAdded));
            ChartDefinition.AddRemoveSeriesNotAllowed = false;
            ChartDefinition.CanShowPlotBar = false;
            ChartDefinition.LaunchEditorNotAllowed = true;

            // Binds X to the horizontal axis and Y to the vertical axis, matching the order the
            // series pass their data in.
            ChartDefinition.PrimaryAxis.PrimaryParameter = NetworkParameterX;
            ChartDefinition.SecondaryAxis.PrimaryParameter = NetworkParameterY;

            OnPropertyChanged("CanShowNoDataMessage");
        }

        private void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
            // Only the Y parameter triggers work, so adding X alone plots nothing and both series
            // are built together.
            if (parameter == NetworkParameterY)
            {
                var parameterDataX = new NumericParameterData(NetworkParameterX.Name, NetworkParameterX.UnitMeasurement);
                for (int i = 0; i < _xValues.Length; i++)
                {
                    parameterDataX.Add(_xValues[i]);
                }

                var parameterDataY = new NumericParameterData(NetworkParameterY.Name, NetworkParameterY.UnitMeasurement);
                for (int i = 0; i < _yValues.Length; i++)
                {
                    parameterDataY.Add(_yValues[i]);
                }

                // The solution point gets its own one-value data sets, with the same names and
                // units as the curve, so it plots on the same axes.
                var parameterDataFinalX = new NumericParameterData(NetworkParameterX.Name, NetworkParameterX.UnitMeasurement);
                var parameterDataFinalY = new NumericParameterData(NetworkParameterY.Name, NetworkParameterY.UnitMeasurement);

                parameterDataFinalX.Add(FinalX);
                parameterDataFinalY.Add(FinalY);

                // The using block disposes the handler once both series have been added.
                using (var addHandler = chart.AddSeriesHandler)
                {
                    // XAscending orders the sampled points by x before they are drawn.
                    var series = addHandler.AddSeries(parameterDataX, parameterDataY, SeriesStyleType.XYScatter, SeriesSortOrder.XAscending);
                    series.PointsVisible = true;
                    series.LineColor = Colors.Blue;
                    series.PointStyle = SeriesPointStyle.Ellipse;
                    series.PointColor = Colors.Blue;
                    series.Title = NetworkParameterY.Name;

                    // The second series holds exactly one point, drawn larger and in red so that
                    // it stands out on the blue curve.
                    var series2 = addHandler.AddSeries(parameterDataFinalX, parameterDataFinalY, SeriesStyleType.XYScatterPolyline, SeriesSortOrder.None);
                    series2.PointsVisible = true;
                    series2.PointColor = Colors.Red;
                    series2.LineColor = Colors.Red;
                    series2.PointStyle = SeriesPointStyle.Ellipse;
                    series2.PointSize = 5;
                    series2.Title = "Solution point";
                }
            }
        }

        private bool GetResults()
        {
            var resultService = ServiceDirectory.GetService<IResultService>();
            ICollection<Result> results = resultService.GetResults(_taskExecution);

            // Only the first result of this type is used; if there is none, no chart is shown.
            Result result = results.FirstOrDefault(r => r.ResultType == "WellOptimizerPlotResults");

            if (result == null)
            {
                return false;
            }

            // Units fall back to this text when the final X or Y scalar item is missing.
            string xLabel = "Dimensionless";
            string yLabel = "Dimensionless";

            // A scalar item counts only when its name, description and item type all match.
            var dataItem = result.ResultItems.FirstOrDefault(r => r.Name == "WellOptimizerFinalPlotValueX" &&
                                                                  r.Description == "WellOptimizerFinalPlotValueX" &&
                                                                  r.ItemType == "WellOptimizerScalarValues") as ScalarDataItem;

            if (dataItem != null)
            {
                FinalX = dataItem.DoubleValue;
                xLabel = dataItem.Measurement;
            }

            dataItem = result.ResultItems.FirstOrDefault(r => r.Name == "WellOptimizerFinalPlotValueY" &&
                                                             r.Description == "WellOptimizerFinalPlotValueY" &&
                                                             r.ItemType == "WellOptimizerScalarValues") as ScalarDataItem;

            if (dataItem != null)
            {
                FinalY = dataItem.DoubleValue;
                yLabel = dataItem.Measurement;
            }

            dataItem = (result.ResultItems.FirstOrDefault(r => r.Name == "WellOptimizerObjectiveFunction" &&
                                                             r.Description == "WellOptimizerObjectiveFunction" &&
                                                             r.ItemType == "WellOptimizerScalarValues") as ScalarDataItem);
            if (dataItem != null)
            {
                // If parsing fails, objectiveFunction holds the enum's default value, and that
                // value is what the map lookup uses.
                Enum.TryParse(dataItem.StringValue, out OptimizerObjectiveFunction objectiveFunction);
                // The Y name comes from the objective, e.g. TotalOil gives "Oil rate", and its
                // unit comes from the final Y item's measurement.
                NetworkParameterY = new Parameter(ObjectiveFunctionLabelMap[objectiveFunction], yLabel);
            }

            dataItem = (result.ResultItems.FirstOrDefault(r => r.Name == "WellOptimizerOptimizationTarget" &&
                                                           r.Description == "WellOptimizerOptimizationTarget" &&
                                                           r.ItemType == "WellOptimizerScalarValues") as ScalarDataItem);
            if (dataItem != null)
            {
                Enum.TryParse(dataItem.StringValue, out OptimizerResultOptimizationTarget optimizerTarget);
                NetworkParameterX = new Parameter(XaxisLabelMap[optimizerTarget], xLabel);
            }

            // The first tabular item supplies both arrays, which are picked by their names.
            var array = result.ResultItems.FirstOrDefault(r => r.ItemType == "WellOptimizerTabularValues") as TabularDataItem;

            if (array != null)
            {
                ArrayDimension xArray = array.ValueArrays.First(r => r.Name == "WellOptimizerNetworkPlotXArray");
                if (xArray != null)
                {
                    _xValues = xArray.DoubleValues;
                }

                ArrayDimension yArray = array.ValueArrays.First(r => r.Name == "WellOptimizerNetworkPlotYArray1");
                if (yArray != null)
                {
                    _yValues = yArray.DoubleValues;
                }
            }

            // True only when both final values and both arrays were read.
            if (double.IsNaN(FinalX) || double.IsNaN(FinalY))
            {
                return false;
            }

            if (_xValues == null || _yValues == null)
            {
                return false;
            }

            return true;
        }

        #region Bindable Properties

        public WellOptimizerOperation Operation { get; }

        public ChartAreaDefinition ChartDefinition { get; set; }

        /// <summary>
        /// Always false, so re-reading it after a property change never shows the no-data message.
        /// </summary>
        public bool CanShowNoDataMessage { get => false; }

        #endregion Bindable Properties

        #region Attached Properties

        /// <summary>
        /// Axis parameters built in GetResults; the chart uses them as its parameters, and
        /// OnParameterAdded compares the added parameter against them.
        /// </summary>
        private Parameter NetworkParameterX { get; set; }

        private Parameter NetworkParameterY { get; set; }

        #endregion
    }
}
