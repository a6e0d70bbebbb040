using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xaml;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.TemplateManager.Model;
using DcaForecastType = Velroren.Production.Ofm.Common.TemplateModels.ForecastTypeOptions;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>
    /// Represents a ViewModel for the curves of the DCA.
    /// </summary>
    public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding, IAnnotationServiceReceiver, ITooltip, IInteraction, IXAxis, IYAxes, IDataChartViewModel, IPersistCurve
    {
        /// <summary>
        /// The category type is stored by its enum name.
        /// </summary>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            return new EntityIdentifierViewModel(new EntityIdentifier
                {
                    CategoryValueName = category.Item1,
                    CategoryTypeName = category.Item2.ToString()
                });
        }

        /// <summary>
        /// Rebuilds every chart from scratch. The order matters: containers are cleared and
        /// requests are rebuilt before any chart is assembled. The line entities and axis counts
        /// are settled before the per-x-axis loop, and series are generated only after
        /// MultiChartViewModels holds the new list.
        /// </summary>
        internal void BuildMultiCharts(bool yAxisVisibilityChanged = false)
        {
            if (IsDisposed)
            {
                return;
            }

            // Clearing the rate and cumulative containers first stops curves from the previous
            // build being added a second time. Each entity's request is rebuilt here before the
            // charts read it.
            foreach (var chartEntity in ChartEntities.OfType<ChartEntity>())
            {
                chartEntity.RateYAxis.CurveContainers.Clear();
                chartEntity.AccumulativeYAxis.CurveContainers.Clear();
                DcaInputToDcaRequest(chartEntity);
            }

            // The compare axes are looked up by unit in yAxesDictionary. Clearing it means each
            // rebuild creates fresh merged axes instead of adding to last build's.
            yAxesDictionary.Clear();

            AddLineChartEntities();
            CalculateMaxLeftAndRightAxes();

            var multiChartBuilder = ImmutableList.CreateBuilder<IMultiChartViewModel>();
            // Date charts are always added before Numeric ones. Within each x-axis type, the order
            // is compare, then forecasts, then line. MarkLastChart must run after all three so it
            // sees every chart of that type.
            var xAxisTypes = new List<ChartXAxisType> { ChartXAxisType.Date, ChartXAxisType.Numeric };
            foreach (var xAxisType in xAxisTypes)
            {
                AddCompareCharts(multiChartBuilder, xAxisType);
                AddForecastCharts(multiChartBuilder, xAxisType);
                AddLineChart(multiChartBuilder, xAxisType);
                MarkLastChart(multiChartBuilder, xAxisType);
            }

            var mcList = multiChartBuilder.ToImmutable();

            MultiChartViewModels = mcList;

            RebuildSeriesData(mcList, false, yAxisVisibilityChanged);

            foreach (var chart in mcList)
            {
                // Only charts that hold a History container are decline curves, and only those get
                // curve series.
                bool isDeclineCurves = chart.ToContainers().Any(x => x.ContainerType == CurveContainerType.History);
                if (isDeclineCurves)
                {
                    GenerateCurveSeries(chart);
                }
            }

            GenerateCurveLegend();
            GenerateForecastLegend();
            BuildXAxisTitles();

            if (yAxisVisibilityChanged)
            {
                try
                {
                    // Invoke runs synchronously at Input priority, so the curves refresh before
                    // annotations are requested below. Any exception from the dispatcher or the
                    // refresh is swallowed, and the rebuild still finishes.
                    View?.Dispatcher?.Invoke(
                        () => { DeclineCurveHelper.RefreshAllCurves(MultiChartViewModels); },
                        System.Windows.Threading.DispatcherPriority.Input);
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            // The event is raised on every rebuild. Annotations are fetched again only when a
            // provider exists and annotations are shown.
            AnnotationRelatedChanged?.Invoke(this, new EventArgs());
            if (AnnotationServiceProvider != null && IsAnnotationsVisible == AnnotationDisplayState.Visible)
            {
                AssociatedAnnotations = AnnotationServiceProvider.GetAnnotations(this);
            }
        }


        /// <summary>
        /// Collects date-axis titles and numeric-axis titles separately, without duplicates and in
        /// first-seen order. Each list is joined with commas, so an empty list leaves its axis
        /// title empty.
        /// </summary>
        private void BuildXAxisTitles()
        {
            var titles = new List<string>();
            var xTitles = new List<string>();
            foreach (var multiChartViewModel in MultiChartViewModels)
            {
                if (multiChartViewModel?.YAxes != null)
                {
                    foreach (var yAxisViewModel in multiChartViewModel.YAxes.OfType<ChartYAxisViewModel>())
                    {
                        foreach (var curveContainer in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
                        {
                            if (curveContainer.ContainerType == CurveContainerType.History)
                            {
                                // A History container's x-variable name goes to the date or
                                // numeric title, depending on its own axis's x-axis type.
                                AddString(yAxisViewModel.XAxisType == ChartXAxisType.Date ? titles : xTitles,
                                          yAxisViewModel.XVariableViewModel.FullDisplayName);
                            }

                            var container = curveContainer as DcaCurveContainer;
                            if (curveContainer.ContainerType == CurveContainerType.Rate)
                            {
                                if (container?.Template?.SelectedPlan != null)
                                {
                                    // Rate curves drawn against on-stream time, or from a ratio
                                    // plan, are plotted against cumulative volume. They therefore
                                    // add to the numeric title, not the date title.
                                    if (container.XAxisType == ArpsAnalysisType.OnStreamTime ||
                                        container.Template.SelectedPlan.Model is RatioForecastPlan)
                                    {
                                        // With no cumulative variable, nothing is added to either
                                        // title for this container.
                                        if (container.CumVariable == null)
                                        {
                                            continue;
                                        }

                                        // The units are appended in parentheses only when present,
                                        // for example "Oil Cum (Mbbl)". The leading space is part
                                        // of the stored title.
                                        var cumString = String.IsNullOrEmpty(container.CumVariable.DisplayUnitsWithMultiplierName) ?
                                            container.CumVariable.DisplayName : string.Format("{0} ({1})", container.CumVariable.DisplayName, container.CumVariable.DisplayUnitsWithMultiplierName);
                                        AddString(xTitles, " " + cumString);
                                    }
                                    else
                                    {
                                        // Every other rate curve, including one with no plan, is
                                        // plotted against the default date variable.
                                        AddString(titles, DeclineCurvesAnalysis.WorkspaceService.GetDefaultDateVariable().Name);
                                    }
                                }
                                else
                                {
                                    AddString(titles, DeclineCurvesAnalysis.WorkspaceService.GetDefaultDateVariable().Name);
                                }
                            }
                        }
                    }
                }
            }

            XAxisDate.Title.Text = string.Join(",", titles);
            XAxisNumeric.Title.Text = string.Join(",", xTitles);
        }

        /// <summary>
        /// Blank or whitespace titles are dropped, and repeats are ignored, so each title appears
        /// once.
        /// </summary>
        private void AddString(List<string> list, string title)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                return;
            }

            if (!list.Contains(title))
            {
                list.Add(title);
            }
        }

        private void CalculateMaxLeftAndRightAxes()
        {
            var doubleAxes = Math.Floor(YAxes.Where(a => ((IYAxisViewModel)a).CurveContainers.Count > 0).ToList().Count / 2D);
            // The two counts split the y-axes that hold curves between the left and right sides,
            // with the extra one going left. For example, 5 axes with curves give Floor(2.5) = 2,
            // so there are 3 left and 2 right. If any DCA inputs exist, each side gets at least 1,
            // even with no curves. With no inputs and no curves, both sides are 0.
            MaxLeftYAxis = Math.Max((int)doubleAxes + 1, DcaInputs.Count == 0 ? 0 : 1);
            MaxRightYAxes = Math.Max((int)doubleAxes, DcaInputs.Count == 0 ? 0 : 1);
        }

        /// <summary>
        /// Sets LastChart to xAxisType on the final chart of that type and clears it on the others.
        /// Charts of the other x-axis type are left alone. If no chart has this type, nothing
        /// changes, because index 0 is only touched when its type matches.
        /// </summary>
        internal static void MarkLastChart(ImmutableList<IMultiChartViewModel>.Builder multiChartBuilder,
                                                  ChartXAxisType xAxisType)
        {
            int last = 0;
            for (int i = 0; i < multiChartBuilder.Count; i++)
            {
                if (multiChartBuilder[i].XAxisType == xAxisType)
                {
                    last = i;
                }
            }

            for (int index = 0; index < multiChartBuilder.Count; index++)
            {
                if (multiChartBuilder[index].XAxisType == xAxisType)
                {
                    if (index == last)
                    {
                        multiChartBuilder[index].LastChart = xAxisType;
                    }
                    else
                    {
                        multiChartBuilder[index].LastChart = null;
                    }
                }
            }
        }

        /// <summary>
        /// Existing Line entities are reused, one per x-axis type. Any that are not reused because
        /// their x-axis no longer has active line axes are removed from the model afterwards.
        /// </summary>
        private void AddLineChartEntities()
        {
            var deleteList = DcaModel.ChartEntities.Where(x => ((ChartEntity)x).EntityType == ChartEntityType.Line.ToString()).ToList();
            AddLineChartEntity(deleteList, ChartXAxisType.Numeric);
            AddLineChartEntity(deleteList, ChartXAxisType.Date);
            foreach (var d in deleteList)
            {
                DcaModel.ChartEntities.Remove(d);
            }
        }

        private void AddLineChartEntity(List<OfmType> deleteList, ChartXAxisType xAxisType)
        {
            ChartYAxisCollectionViewModel lineYAxes = GetLineYAxes(xAxisType);
            // Returning here leaves any existing entity for this x-axis in deleteList, so it is
            // removed by the caller.
            if (lineYAxes.Count == 0)
            {
                return;
            }

            // The cast is safe only because deleteList holds the Line entities taken from
            // ChartEntities.
            var lineChartEntity = deleteList.FirstOrDefault(x => ((ChartEntity)x).XAxisType == xAxisType) as ChartEntity;
            if (lineChartEntity == null)
            {
                lineChartEntity = new ChartEntity(ChartEntityType.Line.ToString(), null);
                DcaModel.ChartEntities.Add(lineChartEntity);
            }
            else
            {
                // Taking the entity out of deleteList keeps it in the model.
                deleteList.Remove(lineChartEntity);
            }

            var yAxes = new OfmList<OfmYAxis>();
            foreach (var lineYAxis in lineYAxes)
            {
                yAxes.Add(lineYAxis.OfmModel as OfmYAxis);
            }
            lineChartEntity.YAxes = yAxes;
        }

        private ChartYAxisCollectionViewModel GetLineYAxes(ChartXAxisType xAxisType)
        {
            var lineYAxes = new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory, new OfmList<OfmYAxis>());
            foreach (ChartYAxisViewModel yAxisViewModel in YAxes)
            {
                // Only active, non-compare Line axes on this x-axis type are persisted to the line
                // entity.
                if (yAxisViewModel.ChartType == ChartEntityType.Line.ToString() && 
                    !yAxisViewModel.IsCompare && yAxisViewModel.IsActive && yAxisViewModel.XAxisType == xAxisType)
                {
                    lineYAxes.Add(yAxisViewModel);
                }
            }

            return lineYAxes;
        }

        private void AddCompareCharts(ImmutableList<IMultiChartViewModel>.Builder multiChartBuilder,
                                      ChartXAxisType xAxisType)
        {
            // Charts are cached by title in chartDictionary, so the same chart instance is reused
            // across rebuilds and keeps its view state.
            const string compare = "Comparison: ";
            string title = compare + xAxisType;
            MultiChartViewModel compareChart;
            if (!chartDictionary.TryGetValue(title, out compareChart))
            {
                compareChart = new MultiChartViewModel(AssociatedAnalysis, this, xAxisType)
                {
                    Name = title
                };
                chartDictionary.Add(title, compareChart);
            }
            var compareList = new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory,
                                                                new OfmList<OfmYAxis>());
            foreach (ChartEntity chartEntity in DcaModel.ChartEntities)
            {
                if (chartEntity.IsCompare && chartEntity.XAxisType == xAxisType)
                {
                    // Line entities never go on the comparison chart, and neither do entities
                    // whose input is hidden.
                    if (chartEntity.EntityType != ChartEntityType.Line.ToString() && chartEntity.DcaInput.IsVisible)
                    {
                        YAxesToYAxisViewModels(compareList, chartEntity, true, xAxisType);
                    }
                }
            }

            var visibleList = new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory,
                                                                new OfmList<OfmYAxis>());
            foreach (ChartYAxisViewModel yAxisViewModel in YAxes.OfType<ChartYAxisViewModel>())
            {
                if (yAxisViewModel.IsCompare && yAxisViewModel.IsActive && yAxisViewModel.XAxisType == xAxisType)
                {
                    foreach (var container in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
                    {
                        ChartYAxisViewModel yAxis = GetCurrentYAxis(xAxisType,
                                                                    yAxisViewModel.Model,
                                                                    container, true);
                        if (!visibleList.Contains(yAxis))
                        {
                            visibleList.Add(yAxis);
                        }
                    }
                }
            }

            foreach (var chartYAxisViewModel in visibleList.OfType<ChartYAxisViewModel>())
            {
                foreach (var containerViewModel in chartYAxisViewModel.CurveContainers.OfType<CurveContainer>())
                {
                    // A missing variable or missing units counts as an empty unit.
                    string unit = string.IsNullOrEmpty(containerViewModel.ContainerVariable?.Units) ? string.Empty : containerViewModel.ContainerVariable.Units;
                    // Curves with the same units on the same x-axis share one y-axis. For example,
                    // "bbl/d" on Date gives the key "bbl/dDate". Unitless curves share the key
                    // that is just the x-axis type.
                    var key = unit + xAxisType;
                    ChartYAxisViewModel lineChartYAxis;
                    if (!yAxesDictionary.TryGetValue(key, out lineChartYAxis))
                    {
                        lineChartYAxis = new ChartYAxisViewModel(DeclineCurvesAnalysis.ViewModelFactory, chartYAxisViewModel.Model);
                        yAxesDictionary.Add(key, lineChartYAxis);
                        compareList.Add(lineChartYAxis);
                    }

                    lineChartYAxis.Units = unit;
                    var newContainer = new CurveContainer(DeclineCurvesAnalysis.ViewModelFactory, containerViewModel.Container);
                    // Containers are deduplicated by title, so one curve is added once per merged
                    // axis.
                    if (lineChartYAxis.CurveContainers.OfType<CurveContainer>().All(x => x.Title != newContainer.Title))
                    {
                        lineChartYAxis.CurveContainers.Add(newContainer);
                    }

                    if (!compareList.Contains(lineChartYAxis))
                    {
                        compareList.Add(lineChartYAxis);
                    }
                }
            }

            // YAxes is always assigned, but the chart is shown only when it has at least one axis.
            compareChart.YAxes = compareList;

            if (compareList.Count > 0)
            {
                multiChartBuilder.Add(compareChart);
            }
        }

        private void AddForecastCharts(ImmutableList<IMultiChartViewModel>.Builder multiChartBuilder,
                                       ChartXAxisType xAxisType)
        {
            foreach (ChartEntity chartEntity in DcaModel.ChartEntities)
            {
                if (chartEntity.EntityType == ChartEntityType.Forecast.ToString() && !chartEntity.IsCompare && chartEntity.DcaInput.IsVisible)
                {
                    ChartXAxisType type;

                    // Gas forecasts are always numeric. Other phases go numeric only when their
                    // template uses on-stream time. With no template, they default to Date.
                    if (chartEntity.DcaInput.Template == null)
                    {
                        type = chartEntity.DcaInput.PhaseType == PhaseType.Gas.ToString() ?
                               ChartXAxisType.Numeric : ChartXAxisType.Date;
                    }
                    else
                    {
                        type = chartEntity.DcaInput.PhaseType == PhaseType.Gas.ToString() ?
                                ChartXAxisType.Numeric
                               : chartEntity.DcaInput.Template.XAxisType == ArpsAnalysisType.OnStreamTime ?
                                 ChartXAxisType.Numeric : ChartXAxisType.Date;
                    }

                    if (type == xAxisType)
                    {
                        // The chart is keyed by the input's display string. Inputs that display
                        // the same text therefore share one cached chart instance.
                        string title = "Forecast: " + chartEntity.DcaInput.ToDisplayString();
                        MultiChartViewModel forecastChart;
                        if (!chartDictionary.TryGetValue(title, out forecastChart))
                        {
                            forecastChart = new MultiChartViewModel(AssociatedAnalysis, this, type)
                            {
                                Name = title
                            };
                            chartDictionary.Add(title, forecastChart);
                        }
                        // The x-axis type is set again because a cached chart may have been
                        // created under the other type.
                        forecastChart.XAxisType = type;

                        var list = new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory,
                                                                     new OfmList<OfmYAxis>());
                        YAxesToYAxisViewModels(list, chartEntity, false, xAxisType);
                        forecastChart.YAxes = list;
                        // Each visible forecast on this x-axis type gets its own chart, even if
                        // its axis list is empty.
                        multiChartBuilder.Add(forecastChart);
                    }
                }
            }
        }

        private void AddLineChart(ImmutableList<IMultiChartViewModel>.Builder multiChartBuilder, ChartXAxisType xAxisType)
        {
            var lineYAxes = new ChartYAxisCollectionViewModel(DeclineCurvesAnalysis.ViewModelFactory,
                                                              new OfmList<OfmYAxis>());
            foreach (ChartYAxisViewModel yAxisViewModel in YAxes.OfType<ChartYAxisViewModel>())
            {
                // Every active, non-compare axis on this x-axis goes on the line chart, not only
                // axes whose chart type is Line.
                if (!yAxisViewModel.IsCompare && yAxisViewModel.IsActive && yAxisViewModel.XAxisType == xAxisType)
                {
                    lineYAxes.Add(yAxisViewModel);
                }
            }

            if (lineYAxes.Count <= 0)
            {
                return;
            }

            const string line = "Line: ";
            string title = line + xAxisType;
            MultiChartViewModel lineChart;
            if (!chartDictionary.TryGetValue(title, out lineChart))
            {
                lineChart = new MultiChartViewModel(AssociatedAnalysis, this, xAxisType)
                {
                    Name = title
                };
                chartDictionary.Add(title, lineChart);
            }

            lineChart.YAxes = lineYAxes;
            multiChartBuilder.Add(lineChart);
        }

        private void YAxesToYAxisViewModels(ChartYAxisCollectionViewModel collection, ChartEntity chartEntity,
                                            bool isCompare, ChartXAxisType xAxisType)
        {
            // The request is rebuilt here for entities of every type, although only Forecast
            // entities produce axes below.
            var dcaRequest = DcaInputToDcaRequest(chartEntity);

            if (chartEntity.EntityType == ChartEntityType.Forecast.ToString())
            {
                if (chartEntity.RateYAxis != null)
                {
                    var rateChartYAxis = GetCurrentYAxis(chartEntity, chartEntity.RateYAxis,
                                                         CurveContainerType.Rate,
                                                         dcaRequest, isCompare, xAxisType);
                    if (!collection.Contains(rateChartYAxis))
                    {
                        collection.Add(rateChartYAxis);
                    }
                }
                // The cumulative axis is added only for templates analysed against simulation
                // time.
                if (dcaRequest.ForecastTemplate != null && chartEntity.AccumulativeYAxis != null
                    && dcaRequest.ForecastTemplate.XAxisType == ArpsAnalysisType.SimulationTime)
                {
                    var accChartYAxis = GetCurrentYAxis(chartEntity, chartEntity.AccumulativeYAxis,
                                                        CurveContainerType.CumulativeProduction,
                                                        dcaRequest, isCompare, xAxisType);
                    if (!collection.Contains(accChartYAxis))
                    {
                        collection.Add(accChartYAxis);
                    }
                }
            }
        }

        /// <summary>
        /// Returns "Logarithmic" only for a non-ratio rate container on a date x-axis, using
        /// ArpsOnStreamTime forecasting, whose template is not analysed against on-stream time.
        /// Every other case, including a null container, returns "Linear".
        /// </summary>
        private string GetYAxisScaleType(DcaCurveContainer container, ChartEntity chartEntity)
        {
            if (container == null)
            {
                return "Linear";
            }

            if (container.IsRatio)
            {
                return "Linear";
            }

            if (container.ContainerType != CurveContainerType.Rate)
            {
                return "Linear";
            }

            if (chartEntity.XAxisType != ChartXAxisType.Date)
            {
                return "Linear";
            }

            if (container.ForecastType != DcaForecastType.ArpsOnStreamTime)
            {
                return "Linear";
            }

            if (container.Template.XAxisType == ArpsAnalysisType.OnStreamTime)
            {
                return "Linear";
            }

            return "Logarithmic";
        }
    }
}
