/*
 * Supplies the dip results view with its data: ResultsReadyAction copies the gas-lift design
 * arrays into a map keyed by engine key and sets the summary values, GetValues answers chart
 * queries from that map, and AddSpecialSeries draws tubing and casing pressure against depth. The
 * map is filled only when results arrive, so until then every GetValues call returns null. The
 * valve queries return empty sequences, and the current profile is a fixed single profile.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
    using Velroren.Production.Engineering.Results.ResultsViewer;
    using Velroren.Production.Engineering.UI.Chart;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    public partial class GLDipResultsViewModel
    {
        public bool ShowPlot { get; set; }
        /// <summary>
        /// Each required parameter uses its key as both name and engine key, so GetValues finds its
        /// array under that same key; a new array is built on every read.
        /// </summary>
        protected override IEnumerable<Parameter> requiredParameters =>
            new[]
            {
                new Parameter(CasingPressureVariableKey, "Pressure", CasingPressureVariableKey),
                new Parameter(TubingPressureVariableKey, "Pressure", TubingPressureVariableKey),
                new Parameter(TubingTemperatureVariableKey, "Temperature", TubingTemperatureVariableKey),
                new Parameter(AmbientTemperatureVariableKey, "Temperature", AmbientTemperatureVariableKey)
            };

        /// <summary>
        /// Holds the plotted arrays by engine key; only ResultsReadyAction writes it, and a later
        /// result overwrites the same six keys.
        /// </summary>
        private readonly Dictionary<string, double[]> parameterNameToArray = new Dictionary<string, double[]>();
        protected IEnumerable<Parameter> basedParameters = new[]
        {
                new Parameter("OV_Pressure", "Pressure", "OV_Pressure"),
                new Parameter("OV_Casing_Gas_Pressure", "Pressure", "OV_Casing_Gas_Pressure"),
                new Parameter("OV_Temperature", "Temperature", "OV_Temperature"),
                new Parameter("OV_True_Vertical_Depth", "True_Vertical_Depth", "OV_True_Vertical_Depth"),
                new Parameter("OV_Ambient_Temperature_at_Node", "Temperature", "OV_Ambient_Temperature_at_Node"),
                new Parameter("CasingTemperature", "Temperature", "CasingTemperature")
        };

        internal bool IsLoading => false;

        private void ResultsReadyAction(GLDesignResults glDesignResults)
        {
            this._gLDesignResults = glDesignResults;
            if (this._gLDesignResults != null)
            {
                // Trimming runs before the arrays are read, so the map and the chart see the data
                // as it stands after that call.
                this._gLDesignResults.CutEqualValuesAtEnd();
                // Tubing pressure takes the production array, the casing keys take the injection
                // arrays, and the TVD key takes the injection pressure depth array.
                this.parameterNameToArray[TubingPressureVariableKey] = this._gLDesignResults.ProductionPressure;
                this.parameterNameToArray[TubingTemperatureVariableKey] = this._gLDesignResults.TubingTemperature;
                this.parameterNameToArray[AmbientTemperatureVariableKey] = this._gLDesignResults.AmbientTemperature;
                this.parameterNameToArray[CasingTemperatureVariableKey] = this._gLDesignResults.InjectionTemperature;
                this.parameterNameToArray[TVDVariableKey] = this._gLDesignResults.InjectionPressureDepth;
                this.parameterNameToArray[CasingPressureVariableKey] = this._gLDesignResults.InjectionPressure;

                // The summary values are set even when the run failed; only the chart refresh
                // below depends on SuccessfulRun.
                this.LiquidFlowRateOutlet = glDesignResults.ProductionRate;
                this.TotalGasInjection = glDesignResults.InjectionGasRate;
                this.CasingHeadPressure = glDesignResults.InjectionGasPressure;
                this.DeepestInjectionPoint = glDesignResults.DeepestInjectionPoint;
                this.ReservoirPressure = glDesignResults.ReservoirPressure;

                if (this._gLDesignResults.SuccessfulRun)
                {
                    BeginRefreshChart();
                }
            }
        }

        /// <summary>
        /// Concatenates the task name with the data source's task name, so "A" and "B" give "AB".
        /// </summary>
        public override string Id => this._taskName + DataSource.TaskName;

        public override string Title => this._title;

        protected override void AddSpecialSeries(ResultProfile profile)
        {
            // Each tuple holds a key, a value axis, a line colour and depth values; tubing
            // pressure is paired with the tubing depth array and casing pressure with the
            // injection depth array, so a stored result is needed here.
            var specialParameters = new List<Tuple<string, AxisDefinition, Color, IEnumerable<double>>>()
            {
                new Tuple<string, AxisDefinition, Color, IEnumerable<double>>(TubingPressureVariableKey, ChartDefinition.PrimaryAxis,
                    Colors.Blue, this._gLDesignResults.TubingPressureDepth),
                new Tuple<string, AxisDefinition, Color, IEnumerable<double>>(CasingPressureVariableKey, ChartDefinition.PrimaryAxis,
                    Color.FromRgb(87, 154, 255), this._gLDesignResults.InjectionPressureDepth),
            };

            // Casing pressure and ambient temperature are offered as extra selectable parameters
            // on the primary axis and switched on; when Add returns null, nothing is registered or
            // selected.
            if (ChartDefinition.PrimaryAxis.SecondaryParameters != null)
            {
                var casingPressureParameter = ChartDefinition.FindParameter(CasingPressureVariableKey);
                var selectionItem = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(casingPressureParameter);
                if (selectionItem != null)
                {
                    RegisterContent(selectionItem);
                    selectionItem.IsSelected = true;
                }

                var ambientTemperatureParameter = ChartDefinition.FindParameter(AmbientTemperatureVariableKey);
                selectionItem = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(ambientTemperatureParameter);
                if (selectionItem != null)
                {
                    RegisterContent(selectionItem);
                    selectionItem.IsSelected = true;
                }
            }

            using (var handler = ChartDefinition.AddSeriesHandler)
            {
                // The filter keeps only tuples whose axis is set, which here depends on
                // ChartDefinition.PrimaryAxis being non-null.
                foreach (var item in specialParameters.Where(item => item.Item2 != null))
                {
                    var parameter = ChartDefinition.FindParameter(item.Item1);
                    // If a series with this title already exists, the whole method returns, so the
                    // dip line and the titles below are not added; the using block still disposes
                    // the handler.
                    if (ChartDefinition.Series.Any(seriesDefinition => seriesDefinition.Title == parameter.Name))
                    {
                        return;
                    }

                    var secondParameterData = new NumericParameterData(parameter);
                    var parameterValues = this.GetValues(parameter, profile);
                    // A null array, meaning the key was never stored, skips this series without
                    // error.
                    if (parameterValues != null)
                    {
                        secondParameterData.AddRange(parameterValues);

                        // Depth values go on the secondary axis's primary parameter, so pressure
                        // is plotted against depth.
                        var parameterData = new NumericParameterData(
                            ChartDefinition.SecondaryAxis.PrimaryParameter);
                        parameterData.AddRange(item.Item4);

                        var seriesDefinition = handler.AddSeries(
                            parameter.Name,
                            secondParameterData,
                            parameterData,
                            SeriesStyleType.Line,
                            SeriesSortOrder.None,
                            item.Item2,
                            this.ChartDefinition.SecondaryAxis,
                            false);

                        seriesDefinition.Title = parameter.Name;
                        seriesDefinition.LineColor = item.Item3;
                        seriesDefinition.Tag = GLDTag;
                    }
                }

                this.AddDipLine(profile, handler);
            }

            this.SetChartAndSeriesTitle(profile);
        }

        public override double[] GetValues(Parameter parameter, ResultProfile profile)
        {
            // TryGetValue leaves values null on a missing key, so unknown parameters and calls
            // made before results arrive return null; the profile argument plays no part.
            this.parameterNameToArray.TryGetValue(parameter.EngineKey, out var values);
            return values;
        }

        /// <summary>
        /// Each valve query returns an empty sequence, so this view supplies no valve data.
        /// </summary>
        public override IEnumerable<double> GetValveOpeningPressures()
        {
            return Enumerable.Empty<double>();
        }

        public override IEnumerable<string> GetValveTypes()
        {
            return Enumerable.Empty<string>();
        }

        public override IEnumerable<double> GetValveClosingPressures()
        {
            return Enumerable.Empty<double>();
        }

        public override IEnumerable<double> GetValveDepths()
        {
            return Enumerable.Empty<double>();
        }

        public override IEnumerable<string> GetValveOpenCloseStatus()
        {
            return Enumerable.Empty<string>();
        }

        protected override bool IsCurrentProfileValid => true;

        protected override bool CanRefreshChart => true;

        protected override IEnumerable<Parameter> BaseParameters => this.basedParameters;

        /// <summary>
        /// A new profile with the same fixed name and number is created on every read, so two reads
        /// are never the same reference.
        /// </summary>
        protected override ResultProfile CurrentProfile
             => new ResultProfile("GasliftDip", 1, "", null);
    }
}
