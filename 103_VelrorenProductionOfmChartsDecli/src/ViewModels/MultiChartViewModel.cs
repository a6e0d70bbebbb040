// Written for this build: the first commit's decline curve analysis shows its charts (one per
// forecast, the line curves of each x-axis type, the comparisons) through this view model, but no
// part holds it. It does what its callers and IMultiChartViewModel ask of it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Generators;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>
    /// One chart of a decline curve analysis: its y-axes with their curve containers, on the date
    /// or the numeric x-axis of the analysis. Forecast containers are built by the forecast curve
    /// builder, the others as line curves.
    /// </summary>
    public class MultiChartViewModel : IMultiChartViewModel
    {
        private readonly LineCurveBuilder lineCurveBuilder = new LineCurveBuilder();
        private IYAxisCollectionViewModel yAxes;

        public MultiChartViewModel(Analysis associatedAnalysis, DcaViewModel parent, ChartXAxisType xAxisType)
        {
            AssociatedAnalysis = associatedAnalysis;
            Parent = parent;
            XAxisType = xAxisType;
            Id = Guid.NewGuid().ToString();
            IsVisible = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Selected;

        public Analysis AssociatedAnalysis { get; set; }

        public GraphViewModelBase Parent { get; set; }

        private DcaViewModel DcaParent => Parent as DcaViewModel;

        public string Id { get; set; }

        public string Name { get; set; }

        public ChartXAxisType XAxisType { get; set; }

        public ChartXAxisType? LastChart { get; set; }

        /// <summary>The analysis's x-axis of the chart's type.</summary>
        public XAxisViewModel XAxis => XAxisType == ChartXAxisType.Numeric ? DcaParent?.XAxisNumeric : DcaParent?.XAxisDate;

        public IYAxisCollectionViewModel YAxes
        {
            get { return yAxes; }
            set
            {
                yAxes = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(YAxes)));
            }
        }

        /// <summary>The chart's cumulative axis, once its view made it.</summary>
        public NumericYAxis AccumulativeYAxis { get; set; }

        public AnalysisResults Results { get; set; }

        public bool IsVisible { get; set; }

        public List<ICurveViewModel> Curves { get; set; } = new List<ICurveViewModel>();

        public string SyncChannel => null;

        public AnalysisDataOptions DataOptions => Parent?.DataOptions;

        public bool CanDrawLasso
        {
            get { return Parent != null && Parent.CanDrawLasso; }
            set
            {
                if (Parent != null)
                {
                    Parent.CanDrawLasso = value;
                }
            }
        }

        public ICurveContainer LassoContainer
        {
            get { return Parent?.LassoContainer; }
            set
            {
                if (Parent != null)
                {
                    Parent.LassoContainer = value;
                }
            }
        }

        private IEnumerable<IYAxisViewModel> Axes => YAxes?.OfType<IYAxisViewModel>() ?? Enumerable.Empty<IYAxisViewModel>();

        private IEnumerable<ICurveContainer> Containers => Axes.SelectMany(a => a.CurveContainers.OfType<ICurveContainer>());

        /// <summary>
        /// Builds the curves of the chart from the results: each forecast from its rate (and the
        /// matching cumulative) container, the other containers as line curves.
        /// </summary>
        public void BuildChartData(AnalysisResults results)
        {
            Results = results;
            BuildData(false);
        }

        public void BuildCurveData(bool isMouseUpdate)
        {
            BuildData(isMouseUpdate);
        }

        public void ReBuildChartData()
        {
            BuildData(false);
        }

        public void RebuildChartData(IYAxisViewModel yAxis)
        {
            BuildData(false);
        }

        private void BuildData(bool isMouseUpdate)
        {
            if (Results == null)
            {
                return;
            }

            foreach (var axis in Axes.ToList())
            {
                foreach (var container in axis.CurveContainers.OfType<ICurveContainer>().ToList())
                {
                    var dca = container as DcaCurveContainer;
                    if (dca == null)
                    {
                        lineCurveBuilder.LineCurveDataBuilder(Parent, Results, DataOptions, container, axis.AxisScale.IsLogarithmic, this, XAxisType,
                            XAxis?.VariableViewModel, axis);
                    }
                    else if (dca.ContainerType == CurveContainerType.Rate)
                    {
                        var cumContainer = DcaParent?.MultiChartViewModels.ToContainers().OfType<DcaCurveContainer>()
                            .FirstOrDefault(x => x.ContainerType == CurveContainerType.Cumulative && x.Request?.Key == dca.Request?.Key);
                        ForecastCurveBuilder.Instance.ForecastCurveDataBuilder(this, dca, cumContainer, Results, dca.ExcludedPoints, isMouseUpdate);
                    }
                }
            }

            Curves = Containers.SelectMany(c => c.GetCurves()).ToList();
            LastChart = XAxisType;
        }

        public RangeDouble BuildYAxisRanges(XAxisViewModel xAxis, bool lockZeroMin)
        {
            return YAxes == null ? RangeDouble.DefaultRange : YAxes.BuildYAxisRanges(xAxis, lockZeroMin).Item1;
        }

        /// <summary>
        /// The entities and variables to read for a container: a forecast's entity with its rate
        /// and cumulative variables; a line container's entities with its variable.
        /// </summary>
        public Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables(ICurveContainer container)
        {
            var dca = container as DcaCurveContainer;
            if (dca != null)
            {
                var pairs = dca.Entity == null ? new List<EntityPair>() : new List<EntityPair> { dca.GetEntityPair() };
                var variables = new[] { dca.RateVariable, dca.CumVariable, dca.ContainerVariable }.Where(v => v != null).ToList();
                return Tuple.Create(pairs, variables);
            }

            return Tuple.Create(lineCurveBuilder.GetLineChartEntityPairs(container), new List<ContainerVariableViewModel> { container.ContainerVariable });
        }

        public Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables()
        {
            var pairs = new Dictionary<string, EntityPair>();
            var variables = new Dictionary<string, ContainerVariableViewModel>();
            foreach (var container in Containers)
            {
                var request = GetEntitiesAndVariables(container);
                foreach (var pair in request.Item1)
                {
                    pairs[pair.ToString()] = pair;
                }

                foreach (var variable in request.Item2)
                {
                    variables[variable.Key] = variable;
                }
            }

            return Tuple.Create(pairs.Values.ToList(), variables.Values.ToList());
        }

        public bool HasCurrentEntity()
        {
            return Containers.Any(c => c.HasCurrentEntity);
        }

        public void UpdateCurvesProperties(IYAxisViewModel yAxis)
        {
            foreach (var container in yAxis.CurveContainers.OfType<ICurveContainer>())
            {
                var dimensions = container.DimensionsViewModel;
                foreach (var curve in container.GetCurves())
                {
                    lineCurveBuilder.UpdateCurveProperties(curve, dimensions, dimensions?.IsColorByVariableEnabled == true,
                        dimensions?.IsSizeByVariableEnabled == true);
                }
            }

            RefreshAllCurves();
        }

        public void UpdateSelectedPoints(ICurveContainer curveContainer)
        {
            RefreshAllCurves();
        }

        public void UpdateExcludedPoints(ICurveContainer curveContainer)
        {
            RefreshAllCurves();
        }

        public void RefreshAllCurves()
        {
            foreach (var curve in Containers.SelectMany(c => c.GetCurves()))
            {
                curve.RefreshSeries = true;
            }
        }

        public void OnSelected()
        {
            Selected?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            AccumulativeYAxis = null;
            Results = null;
        }
    }
}
