using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.ESPDesign
{
    /// <summary>
    /// Base of the ESP design nodal charts: streams a nodal analysis result and plots each inflow
    /// and outflow curve as pressure against the flow rate variable. Derived charts pick the
    /// extra parameters they list (OnParameterAdded), name them (GetParameter), draw their own
    /// series per curve (PrepareCurveSeries) and their special lines (AddSeries).
    /// </summary>
    internal abstract class InflowOutflowCurveViewModel : ViewModel
    {
        protected enum SeriesTypes
        {
            BubblePoint,
            SuctionPressure
        }

        protected static readonly string InflowSeriesName = CoreStrings.Inflow;

        private readonly Dictionary<SeriesTypes, List<SeriesDefinition>> _specialSeries = new Dictionary<SeriesTypes, List<SeriesDefinition>>();
        private Parameter _pressureParameter = Parameter.NONE;
        private Parameter _rateParameter = Parameter.NONE;
        private bool _isRefreshing;

        protected InflowOutflowCurveViewModel(TaskExecution task, NodalAnalysisResult result, string flowRateVariableKey)
        {
            Task = task;
            Result = result;
            FlowRateVariableKey = flowRateVariableKey;
            ParameterList = new List<Parameter>();
            CurveMap = new Dictionary<int, ResultCurve>();
            InitializeChart();

            using (result.GetStream(out NodalAnalysisResultStream stream))
            {
                RegisterContent(stream);
                stream.CurveVariablesAdded += Stream_CurveVariablesAdded;
                stream.CurvesAdded += Stream_CurvesAdded;
            }
        }

        public TaskExecution Task { get; }

        public NodalAnalysisResult Result { get; }

        public string FlowRateVariableKey { get; }

        public ChartAreaDefinition ChartDefinition { get; protected set; }

        public override string Title => Task?.TaskName;

        /// <summary>Set by the results view while it fetches the results, cleared when it is done.</summary>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>The parameters the chart lists beside its rate and pressure axes.</summary>
        protected IList<Parameter> ParameterList { get; }

        /// <summary>The curves received so far by their ids; a curve sent again is merged in.</summary>
        protected IDictionary<int, ResultCurve> CurveMap { get; }

        protected virtual void InitializeChart()
        {
            ChartDefinition = RegisterContent(new ChartAreaDefinition(Title ?? string.Empty, ParameterList, null, true));
        }

        /// <summary>By default every parameter other than rate and pressure is listed.</summary>
        protected virtual void OnParameterAdded(Parameter parameter)
        {
            ParameterList.Add(parameter);
        }

        protected virtual Parameter GetParameter(KeyValuePair<string, ResultVariableInfo> x)
        {
            return new Parameter(x.Key, x.Value.UnitMeasurement, x.Key, false);
        }

        /// <summary>Adds the chart's special series once the curves are plotted; none by default.</summary>
        protected virtual void AddSeries(Parameter pressureParameter, Parameter rateParameter)
        {
        }

        /// <summary>Returns the action that plots the curve's values of the parameter against the rate.</summary>
        protected virtual Action PrepareCurveSeries(ChartAreaDefinition area, Parameter parameter, ResultCurve curve)
        {
            var rates = new NumericParameterData(_rateParameter);
            var values = new NumericParameterData(parameter);
            foreach (var point in curve.Points)
            {
                rates.Add(point.GetValueOrDefault(RateKey, x => x.DoubleValue, double.NaN));
                values.Add(point.GetValueOrDefault(parameter.EngineKey, x => x.DoubleValue, double.NaN));
            }

            return () =>
            {
                if (area.ContainsSeries(curve.Name))
                {
                    area.RemoveSeries(curve.Name);
                }

                area.AddSeries(curve.Name, rates, values, SeriesStyleType.Line, SeriesSortOrder.SortByX);
            };
        }

        protected void AddSpecialSeries(SeriesTypes type, string title, NumericParameterData rates, NumericParameterData values, bool hideInLegend, SeriesSortOrder sortOrder = SeriesSortOrder.None)
        {
            var series = ChartDefinition.AddSeries(title, rates, values, SeriesStyleType.Line, sortOrder);
            series.HideInLegend = hideInLegend;
            if (!_specialSeries.TryGetValue(type, out var list))
            {
                _specialSeries[type] = list = new List<SeriesDefinition>();
            }

            list.Add(series);
        }

        protected void RemoveSpecialSeries(SeriesTypes type)
        {
            if (_specialSeries.TryGetValue(type, out var list))
            {
                foreach (var series in list)
                {
                    ChartDefinition.RemoveSeries(series);
                }

                _specialSeries.Remove(type);
            }
        }

        private string RateKey => FlowRateVariableKey ?? Result.DefaultFlowRateVariable.VariableKey;

        private void Stream_CurveVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            foreach (var variable in e.Variables)
            {
                var parameter = GetParameter(variable);
                if (variable.Key == RateKey)
                {
                    _rateParameter = parameter;
                }
                else if (variable.Key == OutputVariables.PressureatNApoint.VariableKey)
                {
                    _pressureParameter = parameter;
                }
                else
                {
                    OnParameterAdded(parameter);
                }
            }

            Plot();
        }

        private void Stream_CurvesAdded(object sender, CurvesAddedEventArgs e)
        {
            foreach (var curve in e.Curves)
            {
                CurveMap[curve.Id] = CurveMap.TryGetValue(curve.Id, out var known) ? known.MergeWith(curve) : curve;
            }

            Plot();
        }

        private void Plot()
        {
            if (_pressureParameter == Parameter.NONE || _rateParameter == Parameter.NONE)
            {
                return;
            }

            foreach (var curve in CurveMap.Values.ToList())
            {
                PrepareCurveSeries(ChartDefinition, _pressureParameter, curve)();
            }

            AddSeries(_pressureParameter, _rateParameter);
        }
    }
}
