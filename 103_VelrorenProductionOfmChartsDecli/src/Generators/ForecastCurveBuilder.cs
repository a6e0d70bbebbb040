/*
 * Builds the decline-curve chart for one forecast and fills its parameter tables. It fetches
 * working and saved results from the plugin service or UnconventionalForecastService, turns their
 * named x, y and date arrays into scatter curves on a rate container and an optional cumulative
 * container, and fills the working and saved parameter tables of the container's DcaSummaryResult.
 * ForecastCurveDataBuilder is the entry point and calls BuildForecastChart. That method first runs
 * UpdateAndGetForecast, which replays queued forecast updates around the data filter. It then adds
 * each curve, loads working and then saved parameters, and copies fitted values back into the
 * template schedules. The filters queue ExcludedPointsUpdate entries on
 * DcaSummaryResult.ForecastUpdates, the shared list that UpdateAndGetForecast drains and clears,
 * and curve view models stay cached on the containers until their request key changes.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ForecastUpdate;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using DeclineCurvesAnalysis = Velroren.Production.Ofm.Charts.DeclineCurves.DeclineCurvesAnalysis;
using DeclineCurveHelper = Velroren.Production.Ofm.Charts.DeclineCurves.Utility.DeclineCurveHelper;
using PeriodLength = Velroren.Production.Ofm.Api.ResultTimePeriodLength;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Holds no instance state; every call works on the containers passed in, so all results end up
    /// on DcaCurveContainer and its DcaSummaryResult rather than on this object.
    /// </summary>
    public class ForecastCurveBuilder
    {
        /// <summary>
        /// Backs Instance; Lazy creates the one shared builder the first time Instance is read.
        /// </summary>
        private static readonly Lazy<ForecastCurveBuilder> Lazy =
            new Lazy<ForecastCurveBuilder>(() => new ForecastCurveBuilder());

        public static ForecastCurveBuilder Instance { get { return Lazy.Value; } }

        /// <summary>
        /// Entry point for a redraw. excludedList becomes the container's ExcludedPoints before the
        /// forecast is rebuilt, and the chart axis limits come from the x/y range recorded while
        /// reading the working forecast curve. When isMouseUpdate is true the existing result
        /// containers are kept, so during mouse-driven updates the parameter tables are refilled in
        /// place instead of being replaced.
        /// </summary>
        public void ForecastCurveDataBuilder(MultiChartViewModel viewModel, DcaCurveContainer rateContainer, DcaCurveContainer cumContainer,
            AnalysisResults results, List<bool> excludedList, bool isMouseUpdate)
        {
            // Null when the parent is some other type; the color option below then falls back to
            // TypeColor.
            var dcaViewModel = viewModel.Parent as DcaViewModel;

            if (!isMouseUpdate)
            {
                // Fresh working and saved result containers replace the previous ones; the
                // trailing true on the second call builds it as the saved set.
                rateContainer.DcaSummaryResult.Results = new ForecastParameterRowContainer(rateContainer.DcaSummaryResult,
                    viewModel.Parent as DcaViewModel, rateContainer);

                rateContainer.DcaSummaryResult.SavedResults = new ForecastParameterRowContainer(rateContainer.DcaSummaryResult,
                    viewModel.Parent as DcaViewModel, rateContainer, true);
            }

            // Template names go into the existing Results rows before any early return, so the
            // table shows the template even when no forecast is built.
            SetResultTemplateName(rateContainer);

            // The guards run in a fixed order: an invalid variable or a Variable-type container
            // returns before ExcludedPoints is touched, while a missing entity returns only after
            // the exclusions have been stored.
            if (!rateContainer.Variable.IsValid())
                return;

            if (rateContainer.ContainerType == CurveContainerType.Variable)
                return;

            // Stored ahead of the entity check, so the exclusion list is kept even when no chart
            // is built for this container.
            rateContainer.ExcludedPoints = excludedList;

            if (rateContainer.Entity == null)
                return;

            var colorOption = dcaViewModel?.ColorOptions ?? DcaColorOptions.TypeColor;
            // One color generator serves every curve built in this pass, so historical, fit,
            // forecast, cumulative and filter curves all take their colors from the same option.
            var colorGenerator = new ForecastColorGenerator(rateContainer, colorOption);
            // The returned range only holds data recorded from the working forecast curve; after a
            // failed read it is the fresh, empty range, and the axis setters change a limit only
            // when the range reports itself valid.
            var range = BuildForecastChart(viewModel, rateContainer, cumContainer, results, colorGenerator);
            SetChartXAxisLimit(dcaViewModel, rateContainer, range);
            SetChartYAxisLimit(dcaViewModel, rateContainer, range);
        }

        /// <summary>
        /// Clears both containers' curve lists, then re-adds curves in a fixed order: historical,
        /// fit with its limit and control-point curves, historical fit, working forecast,
        /// historical cumulative, working cumulative, and finally the saved database curves.
        /// Working parameters fill Results column 0 from wkHistParms and columns 1 onward from
        /// wkFcstParms; the saved forecast does the same into SavedResults.
        /// </summary>
        private ForecastRange BuildForecastChart(MultiChartViewModel viewModel, DcaCurveContainer rateContainer,
            DcaCurveContainer cumContainer, AnalysisResults results, ForecastColorGenerator colorGenerator)
        {
            var forecastRange = new ForecastRange();
            var persistViewModel = viewModel.Parent as IPersistCurve;
            rateContainer.ClearCurves();
            cumContainer?.ClearCurves();
            // All chart data comes from this one call; when it reports no data nothing is drawn
            // and the cleared containers stay empty.
            if (!UpdateAndGetForecast(viewModel, rateContainer, cumContainer, results, out var forecastMethod,
                    out var chartAttributes, out var curveDictionary, out var selectedList, out var parameterDictionary,
                    out var forecastResult, out var forecastPlan, colorGenerator))
            {
                // Only the Arps path shows the read-error dialog; every other forecast type
                // returns the empty range without a message.
                if (forecastMethod == ForecastTypeOptions.Arps)
                {
                    DeclineCurvesAnalysis.MessageBoxService.ShowErrorDialog("Unable to read the saved forecast", "Database read error");
                }
                return forecastRange;
            }

            // Must run before the curves are built, because for ratio containers it resets the
            // y-axis scale from the chart attributes that were just returned.
            IsYaxisLinear(chartAttributes, rateContainer);
            var isDateAxis = IsDateAxis(chartAttributes, rateContainer);
            // Historical items are kept in a local because their first and last points later seed
            // the template's start and end values.
            var historicalItems = CurveItems(curveDictionary, "hist_X", "hist_Y", "hist_Date", isDateAxis);

            AddHistoricalCurve(persistViewModel, rateContainer, forecastMethod, historicalItems, colorGenerator);
            // The control-point arrays are passed as they come; AddFitCurve uses them only for
            // Arps and Calculated forecasts.
            AddFitCurve(persistViewModel, rateContainer, CurveItems(curveDictionary, "fit_X", "fit_Y", "fit_Date", isDateAxis),
                forecastMethod, curveDictionary.ToData("cntrlPts_X"),
                curveDictionary.ToData("cntrlPts_Y"), colorGenerator);
            AddHistFitCurve(persistViewModel, rateContainer, CurveItems(curveDictionary, "histFit_X", "histFit_Y",
                "histFit_Date", isDateAxis), forecastMethod, colorGenerator);
            // Only the working forecast curve receives forecastRange, so both axis limits follow
            // this curve alone.
            AddWorkingForecastCurve(persistViewModel, rateContainer, CurveItems(curveDictionary, "wkFcst_X", "wkFcst_Y", "wkFcst_Date", isDateAxis, forecastRange),
                forecastMethod, colorGenerator);
            var historicalCumulativeItems = CurveItems(curveDictionary, "histCum_X", "histCum_Y", "histCum_Date", isDateAxis);
            // Last historical cumulative value, or 0 when that curve is missing or empty. It is
            // passed to both cumulative forecast builders; the saved one adds it to every point so
            // the curve continues from history.
            var lastHistoricalCum = historicalCumulativeItems?.LastOrDefault()?.YValue ?? 0;
            AddHistoricalCumulativeCurve(persistViewModel, cumContainer, historicalCumulativeItems, colorGenerator);
            AddWkForecastCumulativeCurve(persistViewModel, cumContainer, CurveItems(curveDictionary, "wkFcstCum_X", "wkFcstCum_Y", "wkFcstCum_Date", isDateAxis), forecastMethod, lastHistoricalCum, colorGenerator);

            // Historical parameters land in column 0 and forecast segments start at column 1, so
            // one table holds both. The plan model is passed so that Arps b values can also be
            // written into the plan's segment definitions.
            LoadParameters(rateContainer, forecastMethod, rateContainer.DcaSummaryResult.Results, rateContainer.Template.SelectedPlan.Model,
                parameterDictionary, "wkHistParms", 0);
            LoadParameters(rateContainer, forecastMethod, rateContainer.DcaSummaryResult.Results, rateContainer.Template.SelectedPlan.Model,
                parameterDictionary, "wkFcstParms", 1);

            // Runs after the working parameters so the saved forecast fills SavedResults on its
            // own. When nothing is stored it clears the saved parameters and cumulative curves
            // instead.
            AddSavedForecast(persistViewModel, rateContainer, cumContainer, isDateAxis, lastHistoricalCum, colorGenerator);

            // Copy temp result to final result
            if (rateContainer.DcaSummaryResult?.Results != null)
                rateContainer.DcaSummaryResult.Results.HasParameters = rateContainer.DcaSummaryResult.Results.TempHasParameters;

            // The Load methods set TempHasParameters during this build, so HasParameters on both
            // tables only changes here, after every load, including the saved one, has run.
            if (rateContainer.DcaSummaryResult?.SavedResults != null)
                rateContainer.DcaSummaryResult.SavedResults.HasParameters = rateContainer.DcaSummaryResult.SavedResults.TempHasParameters;

            // Setting up the dates values
            var startDate = historicalItems.Count > 1 ? historicalItems.First().Date : DateTime.Now.Date;
            // One historical point counts as no history: with a Count of 0 or 1 both dates become
            // today and both rates 0. startRate and endRate take the points' XValue, not their
            // YValue.
            var endDate = historicalItems.Count > 1 ? historicalItems.Last().Date : DateTime.Now.Date;
            var startRate = historicalItems.Count > 1 ? historicalItems.First().XValue : 0;
            var endRate = historicalItems.Count > 1 ? historicalItems.Last().XValue : 0;
            // Uses the working Results parameters loaded just above, so the template schedules
            // pick up the values fitted in this pass.
            UpdateTemplateDefaultValues(rateContainer.Template, rateContainer.DcaSummaryResult.Results?.Parameters, startDate, endDate, startRate, endRate);

            if (rateContainer.HistoricalCurve?.CurveItems is not null)
            {
                // Marks historical points as excluded from the selection list returned with the
                // forecast; this happens after the curve items have been assigned.
                rateContainer.HistoricalCurve.CurveItems.SetExcluded(selectedList);
            }

            return forecastRange;
        }

        /// <summary>
        /// Runs the data filter configured for the forecast on its historical points. The
        /// confidence-level and variable filters queue an ExcludedPointsUpdate, which
        /// UpdateAndGetForecast replays right after this call. With no filter, non-Arps forecasts
        /// may pull a stored point selection straight into ExcludedPoints. Nothing happens when the
        /// parent is not a DcaViewModel, it has no DCA inputs, ForceIncludeAllPoints is set, or the
        /// historical read returns false.
        /// </summary>
        private void ApplyFilter(MultiChartViewModel viewModel,
            DcaCurveContainer container, AnalysisResults results, ForecastColorGenerator colorGenerator)
        {
            IPersistCurve persistViewModel = viewModel.Parent as IPersistCurve;
            DcaViewModel analysisViewModel = viewModel.Parent as DcaViewModel;
            if (analysisViewModel == null || analysisViewModel.DcaInputs.Count == 0)
            {
                return;
            }

            if (CanApplyFilter(container) && GetHistoricalAndFilterSettings(container, results, out List<ScatterSeriesItem> historical, out DataFilterType dataFilterType, out double confidenceLevel, out Variable variableFilter))
            {
                // Empty history skips every filter, leaving ExcludedPoints and the update list as
                // they were.
                if (historical.Count > 0)
                {
                    switch (dataFilterType)
                    {
                        case DataFilterType.ConfidenceLevel:
                            // The stored confidence level is a percentage, so 95 is passed on as
                            // 0.95.
                            var confLevelFilterExcluded = ProcessConfidenceLevelFilter(persistViewModel, container, historical, confidenceLevel / 100.0, colorGenerator);
                            // The band curves are redrawn on every pass, but the exclusion update
                            // is queued only while the left mouse button is up, so exclusions do
                            // not change mid-drag. ForecastUpdates is an immutable list, so Add
                            // returns a new list that has to be assigned back.
                            if(Mouse.LeftButton == MouseButtonState.Released) container.DcaSummaryResult.ForecastUpdates = container.DcaSummaryResult.ForecastUpdates.Add(new ExcludedPointsUpdate(container, confLevelFilterExcluded));
                            break;

                        case DataFilterType.Variable:
                            var variableFilterExcluded = ProcessCalculatedVariableFilter(viewModel, container, historical, variableFilter);
                            // The variable filter queues its update whatever the mouse state is.
                            container.DcaSummaryResult.ForecastUpdates = container.DcaSummaryResult.ForecastUpdates.Add(new ExcludedPointsUpdate(container, variableFilterExcluded));
                            break;

                        case DataFilterType.None:
                            if (container.ForecastType != ForecastTypeOptions.Arps)
                            {
                                // All on an empty list is true, so a container with no exclusions
                                // yet also asks the plugin. NotRetrieveExcludes suppresses this
                                // lookup for a single pass, because it is reset to false just
                                // below.
                                if (container.ExcludedPoints.All(x => !x) && !container.NotRetrieveExcludes)
                                {
                                    // No filter, check for unconventional excludes
                                    if (DataChartControl.PluginService.FcstUnconventionalPntSel(container.ForecastIdentifier, historical.Count,
                                            out var point))
                                    {
                                        // The returned selection replaces ExcludedPoints outright
                                        // rather than being merged into it.
                                        container.ExcludedPoints = point;
                                    }
                                }

                                container.NotRetrieveExcludes = false;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Computes a confidence band around the historical rates, draws its upper and lower edges
        /// as filter curves, and returns one flag per historical point. A flag of true means the
        /// point lies outside the band or has a NaN lower bound, and this list is what
        /// ExcludedPointsUpdate receives. When the band computation yields no ranges, an empty list
        /// comes back and nothing is drawn.
        /// </summary>
        private List<bool> ProcessConfidenceLevelFilter(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> historical, double confidenceLevel, ForecastColorGenerator colorGenerator)
        {
            var x = historical.Select(x => x.Date).ToArray();
            var xNum = historical.Select(x => x.XValue).ToArray();
            var y1 = historical.Select(x => x.YValue).ToArray();
            var allNotExcluded = new bool[y1.Length];
            // Method2 templates and ratio containers fit against the numeric x values, with the
            // extra true argument; all other cases pass the dates. Each range is read as a (lower,
            // upper) pair by index, so the loops below rely on one range per historical point.
            var ranges = container.Template.XAxisType == ArpsAnalysisType.Method2 || container.IsRatio
                ? ConfidencePrediction.ConfidenceInterval(confidenceLevel, y1, xNum, true).ToArray()
                : ConfidencePrediction.ConfidenceInterval(confidenceLevel, y1, x).ToArray();
            if (!ranges.Any())
                return new List<bool>();
            for (int i = 0; i < y1.Length; i++)
            {
                // A NaN lower bound excludes the point as well, so points the band cannot cover
                // are dropped.
                if (double.IsNaN(ranges[i].Item1))
                {
                    allNotExcluded[i] = true;
                }
                else if (ranges[i].Item1 > y1[i] || y1[i] > ranges[i].Item2)
                {
                    allNotExcluded[i] = true;
                }
            }
            var upperRange = new List<ScatterSeriesItem>();
            // Points with a NaN upper bound are skipped, so the band curve can be shorter than the
            // history. Each date is rebuilt from XValue as an OLE automation date, which matches
            // the date-axis case, where XValue came from ToOADate.
            for (int i = 0; i < ranges.Length; i++)
            {
                if (!double.IsNaN(ranges[i].Item2))
                {
                    var xx = historical[i].XValue;
                    var yy = new ScatterSeriesItem
                    {
                        XValue = xx,
                        YValue = ranges[i].Item2,
                        Date = DateTime.FromOADate(xx)
                    };
                    upperRange.Add(yy);
                }
            }
            // hasData is always true here, so even an empty band list replaces the curve's items.
            AddFilterUpperLimitCurve(persistViewModel, container, upperRange, true, colorGenerator);

            var lowerRange = new List<ScatterSeriesItem>();
            for (int i = 0; i < ranges.Length; i++)
            {
                if (!double.IsNaN(ranges[i].Item1))
                {
                    var xx = historical[i].XValue;
                    var yy = new ScatterSeriesItem
                    {
                        XValue = xx,
                        YValue = ranges[i].Item1,
                        Date = DateTime.FromOADate(xx)
                    };
                    lowerRange.Add(yy);
                }
            }
            AddFilterLowerLimitCurve(persistViewModel, container, lowerRange, true, colorGenerator);
            return allNotExcluded.ToList();
        }

        /// <summary>
        /// Fetches the filter variable for every entity this container uses, through the shared
        /// analysis cache and the chart's data options. Entity pairs are de-duplicated by their
        /// ToString text, so two pairs that print the same are fetched once.
        /// </summary>
        private AnalysisResults GetVariableFilterResults(MultiChartViewModel multiChart, ICurveContainer container, Variable variable)
        {
            Dictionary<string, EntityPair> entityPairs = new Dictionary<string, EntityPair>();
            List<ContainerVariableViewModel> variables = new List<ContainerVariableViewModel>();
            variables.Add(new ContainerVariableViewModel(variable.Name));
            foreach (var pair in multiChart.GetEntitiesAndVariables(container).Item1)
            {
                if (!entityPairs.ContainsKey(pair.ToString()))
                {
                    entityPairs.Add(pair.ToString(), pair);
                }
            }

            AnalysisResults result =
                AnalysisDataCache.Instance.GetAndMergeResultsFor(entityPairs.Values.ToList(),
                    variables, multiChart.DataOptions);
            return result;
        }

        /// <summary>
        /// Excludes historical points where the filter variable is 0 or NaN at the matching sample
        /// time, using only the first result from the cache; no result gives an empty list. Monthly
        /// results match by year and month, so a sample dated mid-month flags the historical point
        /// anywhere in that month, while other period lengths need an exact date. Samples with no
        /// matching point are ignored, and points with no sample stay included.
        /// </summary>
        private List<bool> ProcessCalculatedVariableFilter(MultiChartViewModel multiChart, DcaCurveContainer container, List<ScatterSeriesItem> historical, Variable calVariable)
        {
            var y1 = historical.Select(x => x.YValue).ToArray();
            var allNotExcluded = new bool[y1.Length];
            var varResults = GetVariableFilterResults(multiChart, container, calVariable);
            var calVarResult = varResults.Results().FirstOrDefault().Value;

            if (calVarResult == null)
                return new List<bool>();
            bool isMonth = (calVarResult.PeriodLength == PeriodLength.Month);

            for (int i = 0; i < calVarResult.SampleTimes.Count; i++)
            {
                DateTime date = calVarResult.SampleTimes[i];
                int valuesIndex = isMonth
                    ? historical.FindIndex(x => x.Date.Year == date.Year && x.Date.Month == date.Month)
                    : historical.FindIndex(x => x.Date.Equals(date));
                if (valuesIndex >= 0)
                {
                    // FindIndex returns the first match, so when historical dates repeat only the
                    // first such point is flagged.
                    double varValue = (double)calVarResult.ValuesAsObjects[i];
                    if (varValue.Equals(0) || double.IsNaN(varValue))
                    {
                        allNotExcluded[valuesIndex] = true;
                        // exclude
                    }
                }

            }

            return allNotExcluded.ToList();
        }

        /// <summary>
        /// Reads the forecast stored in the database for this identifier; the returned string is
        /// the saved algorithm name. When that name is empty, or there is no SavedResults table,
        /// the saved parameters are reset, the db parameter keys are removed and the cumulative
        /// container's two database curves are emptied. Otherwise the saved rate and cumulative
        /// curves are rebuilt, and dbHistParms and dbFcstParms fill SavedResults from column 0 and
        /// from column 1.
        /// </summary>
        private void AddSavedForecast(IPersistCurve persistViewModel,
            DcaCurveContainer rateContainer, DcaCurveContainer cumContainer,
            bool isDateXAxis, double lastHistoricalCum, ForecastColorGenerator colorGenerator)
        {
            if (rateContainer == null)
                return;

            // One plugin call returns the algorithm name together with the saved curves, the
            // parameter sets and the name of the template they were saved with.
            var data = DataChartControl.PluginService.FcstGetDbResults(rateContainer.ForecastIdentifier, out var curveDictionary,
                                      out var parameterDictionary, out var templateName);

            var forecastType = rateContainer.DcaSummaryResult?.SavedResults != null
                ? AlgorithNameToForecastTypeOptions(data)
                : ForecastTypeOptions.Arps;

            if (string.IsNullOrEmpty(data) || rateContainer.DcaSummaryResult?.SavedResults == null)
            {
                if (rateContainer.DcaSummaryResult?.SavedResults != null)
                {
                    rateContainer.DcaSummaryResult.SavedResults.Parameters = ImmutableDictionary<string, ForecastParameterRow>.Empty;
                }

                parameterDictionary.Remove("dbHistParms");
                parameterDictionary.Remove("dbFcstParms");

                if (cumContainer != null && cumContainer.DatabaseForecastCurve != null)
                    cumContainer.DatabaseForecastCurve.CurveItems = new List<ScatterSeriesItem>();

                if (cumContainer != null && cumContainer.CumulativeDbForecastCurve != null)
                    cumContainer.CumulativeDbForecastCurve.CurveItems = new List<ScatterSeriesItem>();

                return;
            }
            else
            {
                rateContainer.DcaSummaryResult.SavedResults.SavedTemplateName = templateName;
                // The saved type is stored on SavedResults and chooses the parameter loader below,
                // so the saved table can follow a different algorithm than the working one.
                rateContainer.DcaSummaryResult.SavedResults.DcaType = forecastType;

                AddDatabaseForecastCurve(persistViewModel, rateContainer, CurveItems(curveDictionary, "dbFcst_X", "dbFcst_Y", "dbFcst_Date", isDateXAxis), forecastType, true, colorGenerator);
                // The last historical cumulative value is added to every saved cumulative point,
                // so this curve starts where history ends.
                AddDbForecastCumulativeCurve(persistViewModel, cumContainer, CurveItems(curveDictionary, "dbFcstCum_X", "dbFcstCum_Y", "dbFcstCum_Date", isDateXAxis),
                    forecastType, true, lastHistoricalCum, colorGenerator);
                // No plan is passed for the saved parameters, so Arps b values read from the
                // database are never written into the template's segment definitions.
                LoadParameters(rateContainer, rateContainer.DcaSummaryResult.SavedResults.DcaType, rateContainer.DcaSummaryResult.SavedResults, null,
                    parameterDictionary, "dbHistParms", 0);
                LoadParameters(rateContainer, rateContainer.DcaSummaryResult.SavedResults.DcaType, rateContainer.DcaSummaryResult.SavedResults, null,
                    parameterDictionary, "dbFcstParms", 1);
            }
        }

        /// <summary>
        /// Applies pending forecast updates, runs the data filter, applies the updates again, then
        /// fetches the working results. Arps and Calculated go through the plugin service, with the
        /// log/linear flag, and refresh the template plan from its answer. Other types go through
        /// UnconventionalForecastService, which also receives the cumulative container and the
        /// analysis results. Both tables are cleared first, and the update list is emptied at the
        /// end whatever the fetch reported.
        /// </summary>
        private bool UpdateAndGetForecast(MultiChartViewModel viewModel, DcaCurveContainer rateContainer, DcaCurveContainer cumContainer, AnalysisResults results, out ForecastTypeOptions forecastMethod, out Dictionary<string, string> chartAttributes,
            out Dictionary<string, List<double>> curveDictionary, out List<bool> selectedList, out Dictionary<string, ForecastResultParameters> parameterDictionary, out ForecastResult forecastResult, out IForecastPlan forecastPlan, ForecastColorGenerator colorGenerator)
        {
            forecastResult = null;
            var identifier = rateContainer.ForecastIdentifier;
            forecastMethod = rateContainer.ForecastType;
            rateContainer.DcaSummaryResult.Results?.ClearParameters();
            rateContainer.DcaSummaryResult.SavedResults?.ClearParameters();

            var template = rateContainer.Template;
            bool dataReceived;
            if (forecastMethod == ForecastTypeOptions.Arps || forecastMethod == ForecastTypeOptions.Calculated)
            {
                // Has to come before the first replay: a scale change is queued as a YAxisUpdate
                // and applied together with the other updates.
                var forecastAsLog = UpdateYAxisScale(rateContainer);
                // The first pass applies the updates queued since the last build. The second pass
                // after ApplyFilter runs every update in the list again, including any
                // ExcludedPointsUpdate the filter has just added.
                ProcessAllConventionalForecastUpdates(rateContainer, identifier);

                ApplyFilter(viewModel, rateContainer, results, colorGenerator);
                ProcessAllConventionalForecastUpdates(rateContainer, identifier);
                dataReceived = DataChartControl.PluginService.FcstGetWkResults(identifier, forecastAsLog, out chartAttributes, out curveDictionary,
                                                    out selectedList, out parameterDictionary, out forecastPlan);
                // Only the plugin path refreshes the template's forecast plan from the returned
                // results.
                template.UpdateForecastPlan(forecastPlan);
            }
            else
            {
                // Same replay-filter-replay order as the plugin path, with the updates applied to
                // the template instead of a plugin identifier.
                ProcessAllUnconventionalForecastUpdates(rateContainer);
                ApplyFilter(viewModel, rateContainer, results, colorGenerator);
                ProcessAllUnconventionalForecastUpdates(rateContainer);
                dataReceived = UnconventionalForecastService.Instance.FcstGetResults(rateContainer, cumContainer, results, out chartAttributes, out curveDictionary,
                                                    out selectedList, out parameterDictionary, out forecastPlan, out forecastResult);
            }
            // Cleared after the fetch so the same updates are not replayed on the next build.
            rateContainer.DcaSummaryResult.ForecastUpdates = ImmutableList<Ofm.Charts.DeclineCurves.ForecastUpdate.IForecastUpdated>.Empty;
            return dataReceived;
        }

        /// <summary>
        /// Compares the y-axis scale with the last value recorded on the container. A YAxisUpdate
        /// is queued only on the first call, when IsLog is unset, or when the scale has flipped.
        /// Any scale type other than the exact string Logarithmic counts as linear. The current log
        /// flag is returned for the working-result fetch.
        /// </summary>
        public static bool UpdateYAxisScale(DcaCurveContainer container)
        {
            var isLog = container.YAxis.AxisScale.ScaleType == "Logarithmic";
            if (!container.IsLog.HasValue || container.IsLog.Value != isLog)
            {
                container.DcaSummaryResult.ForecastUpdates = container.DcaSummaryResult.ForecastUpdates.Add(new YAxisUpdate(isLog));
                container.IsLog = isLog;
            }
            return isLog;
        }

        /// <summary>
        /// Replays each queued update, in queue order, against the plugin-side forecast named by
        /// the identifier.
        /// </summary>
        private static void ProcessAllConventionalForecastUpdates(DcaCurveContainer container, ForecastIdentifier currentForecastIdentifier)
        {
            foreach (var update in container.DcaSummaryResult.ForecastUpdates)
            {
                update.UpdateForecast(currentForecastIdentifier);
            }
        }

        /// <summary>
        /// Replays each queued update against the container's template; used for forecast types
        /// other than Arps and Calculated.
        /// </summary>
        private static void ProcessAllUnconventionalForecastUpdates(DcaCurveContainer container)
        {
            foreach (var update in container.DcaSummaryResult.ForecastUpdates)
            {
                update.UpdateUnconventionalForecast(container.Template);
            }
        }

        #region AlgorithNameToForecastTypeOptions

        /// <summary>
        /// Maps a stored algorithm name to a forecast type. Matching is exact and case-sensitive,
        /// and any other name, null included, returns Calculated.
        /// </summary>
        public static ForecastTypeOptions AlgorithNameToForecastTypeOptions(string name)
        {
            switch (name)
            {
                case "Arps":
                    return ForecastTypeOptions.Arps;
                case "Duong":
                    return ForecastTypeOptions.Duong;
                case "SEPD":
                    return ForecastTypeOptions.Sepd;
                case "Power Law":
                    return ForecastTypeOptions.Powerlaw;
                case "Calculated":
                    return ForecastTypeOptions.Calculated;
                default:
                    return ForecastTypeOptions.Calculated;
            }
        }

        #endregion AlgorithNameToForecastTypeOptions

        #region IsDateAxis

        /// <summary>
        /// Ratio containers never use a date x-axis. Otherwise the axis is a date axis only when
        /// xAxisType is exactly DateTime; a missing attribute leaves xaxis null and gives false.
        /// </summary>
        public static bool IsDateAxis(Dictionary<string, string> chartAttributes, DcaCurveContainer container)
        {
            chartAttributes.TryGetValue("xAxisType", out var xaxis);
            return (!container.IsRatio && xaxis == "DateTime");
        }

        #endregion IsDateAxis

        #region CanApplyFilter

        /// <summary>
        /// Filtering is skipped entirely while ForceIncludeAllPoints is set on the container.
        /// </summary>
        public static bool CanApplyFilter(DcaCurveContainer container)
        {
            return !container.ForceIncludeAllPoints;
        }

        #endregion CanApplyFilter

        #region IsYaxisLinear

        /// <summary>
        /// Returns nothing. For ratio containers it sets the y-axis scale to Linear when yAxisType
        /// is exactly LINEAR, and to Logarithmic for any other or missing value; non-ratio
        /// containers keep their scale. A change made here is seen by UpdateYAxisScale on the next
        /// build.
        /// </summary>
        private void IsYaxisLinear(Dictionary<string, string> chartAttributes, DcaCurveContainer container)
        {
            if (!container.IsRatio)
                return;

            chartAttributes.TryGetValue("yAxisType", out var attributeValue);
            var isYaxisLinear = attributeValue == "LINEAR" ? true : false;

            container.YAxis.AxisScale.ScaleType = isYaxisLinear ? "Linear" : "Logarithmic";
        }

        #endregion IsYaxisLinear

        #region GetHistoricalAndFilterSettings

        /// <summary>
        /// Always asks the plugin for the filter type, confidence level and filter variable, then
        /// builds the historical points. Arps reads them from the plugin's hist arrays. Other types
        /// rebuild them from the analysis result for the container's entity and rate variable,
        /// dropping NaN and zero values and storing each date as an OLE automation x value. Returns
        /// false only when a non-Arps forecast has no matching result.
        /// </summary>
        private bool GetHistoricalAndFilterSettings(DcaCurveContainer container, AnalysisResults results, out List<ScatterSeriesItem> historical,
                                                   out DataFilterType dataFilterType, out double confidenceLevel, out Variable variableFilter)
        {
            var arpsForecast = container.ForecastType == ForecastTypeOptions.Arps;

            DataChartControl.PluginService.FcstGetHistorical(container.ForecastIdentifier, out var curveDictionary,
                                     out dataFilterType, out confidenceLevel, out variableFilter);

            historical = new List<ScatterSeriesItem>();
            // Method2 templates and ratio containers use a numeric x value, so their Arps points
            // get the fallback date unless a date array of matching length is present.
            var isXaxisDate = container.Template.XAxisType != ArpsAnalysisType.Method2 && !container.IsRatio;
            if (arpsForecast)
            {
                historical = CurveItems(curveDictionary, "hist_X", "hist_Y", "hist_Date", isXaxisDate);
            }
            else
            {
                var result = results.Find(container.GetEntityPair(), container.RateVariable);

                if (result == null)
                    return false;

                for (var i = 0; i < result.SampleTimes.Count; i++)
                {
                    var yValue = (double)result.ValuesAsObjects[i];
                    if (!double.IsNaN(yValue) && !MathUtility.IsEqual(yValue, 0))
                    {
                        var point = new ScatterSeriesItem
                        {
                            XValue = result.SampleTimes[i].ToOADate(),
                            YValue = yValue,
                            Date = result.SampleTimes[i],
                            ElapsedTime = result.ElapsedTime[i]
                        };

                        historical.Add(point);
                    }
                }
            }

            return true;
        }

        #endregion GetHistoricalAndFilterSettings

        #region CurveItems

        /// <summary>
        /// Zips the named x, y and date arrays from the curve dictionary into scatter items. A
        /// missing x or y array gives an empty list. The loop follows the y count, so the x array
        /// must be at least as long as the y array. When a range is given, every point is also
        /// recorded in it.
        /// </summary>
        public static List<ScatterSeriesItem> CurveItems(Dictionary<string, List<double>> curveDictionary, string xName, string yName, string dateName,
                                                         bool isXaxisDate, ForecastRange range = null)
        {
            var xValues = curveDictionary.ToData(xName);
            var yValues = curveDictionary.ToData(yName);
            var dates = curveDictionary.ToData(dateName);
            var series = new List<ScatterSeriesItem>();

            if (yValues == null || xValues == null)
                return series;

            // Fallback date for points that have no matching date array and no date x axis.
            var defaultDate = DateTime.FromOADate(10);
            for (var i = 0; i < yValues.Count; i++)
            {
                // Y values equal to -99999 or -99.999 become NaN; later steps skip NaN, for
                // example when the saved cumulative curve is shifted.
                var yValueItem = MathUtility.IsEqual(yValues[i], -99999d) || MathUtility.IsEqual(yValues[i], -99.999) ? double.NaN : yValues[i];

                var point = new ScatterSeriesItem
                {
                    XValue = xValues[i],
                    YValue = yValueItem
                };
                if (range != null)
                {
                    // The range receives the converted y, so those values reach ForecastRange as
                    // NaN.
                    range.SetRange(xValues[i], yValueItem);
                }
                // The date array is used only when it has exactly one entry per y value. Otherwise
                // a date x axis reads the date from the x value and any other axis gets the
                // fallback date.
                point.Date = dates.Count == yValues.Count ? DateTime.FromOADate(dates[i])
                    : isXaxisDate ? DateTime.FromOADate(xValues[i]) : defaultDate;

                series.Add(point);
            }

            return series;
        }

        #endregion CurveItems

        #region LoadParameters

        /// <summary>
        /// Fills one result table from the parameter set stored under parameterKey, starting at
        /// column startIndex. The forecast type decides which named rows are filled, and ratio
        /// containers under Arps use the ratio rows instead. Variable rows are filled afterwards
        /// whatever the type.
        /// </summary>
        private static void LoadParameters(DcaCurveContainer container, ForecastTypeOptions method,
            ForecastParameterRowContainer results, IForecastPlan forecastPlan,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            switch (method)
            {
                case ForecastTypeOptions.Arps:
                    if (container.IsRatio)
                        LoadRatioParameters(results, parameterDictionary, parameterKey, startIndex);
                    else
                        LoadArpsParameters(results, (forecastPlan as ForecastPlan)?.ArpsPlan, parameterDictionary, parameterKey, startIndex);
                    break;

                case ForecastTypeOptions.Duong:
                    LoadDuongParameters(results, parameterDictionary, parameterKey, startIndex);
                    break;

                case ForecastTypeOptions.Sepd:
                    LoadSepdParameters(results, parameterDictionary, parameterKey, startIndex);
                    break;

                case ForecastTypeOptions.Powerlaw:
                    LoadPowerlawParameters(results, parameterDictionary, parameterKey, startIndex);
                    break;

                case ForecastTypeOptions.Calculated:
                    LoadCalculatedForecastParameters(results, parameterDictionary, parameterKey, startIndex);
                    break;
            }

            LoadVariableParameters(results, parameterDictionary, parameterKey, startIndex);
        }

        /// <summary>
        /// Rows with no Options are treated as workspace variables named by the row. For each one
        /// the last value for the container's entity is fetched from the analysis cache and written
        /// into Segments.Count columns starting at startIndex. Date-typed variables are converted
        /// with OfmDateToDateTime first. Rows whose name matches no workspace variable are left
        /// alone.
        /// </summary>
        private static void LoadVariableParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var result);
            if (results == null)
                return;
            if (result == null)
                return;
            if (result.Segments.Count == 0)
                return;
            var parameters = results.Parameters;
            if (parameters == null || parameters.Count == 0)
                return;

            // ToList takes a snapshot of the matching rows before their values are set.
            foreach (var row in parameters.Values.Where(x => x.Options == null).ToList())
            {
                if (parameters.TryGetValue(row.Name, out var forecastParameterRow))
                {
                    var pair = new EntityPair(results.Container.Entity, null);
                    var variable = DeclineCurvesAnalysis.WorkspaceService.GetVariableFromName(row.Name);
                    if (variable != null)
                    {
                        var containerVariable = new ContainerVariableViewModel(variable);
                        // Uses a new default AnalysisDataOptions rather than the chart's options,
                        // and reads only the first result.
                        var dataResult = AnalysisDataCache.Instance.GetAndMergeResultsFor([pair], [containerVariable], new AnalysisDataOptions()).Results().FirstOrDefault();
                        var value = dataResult.Value?.ValuesAsObjects.LastOrDefault();
                        if (value != null && dataResult.Value.VariableViewModel.IsVariableTypeDate)
                        {
                            value = DateUtilities.OfmDateToDateTime((double)value);
                        }
                        for (int i = 0; i < result.Segments.Count; i++)
                            forecastParameterRow?.SetValue(value, startIndex + i);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each segment's Arps values into consecutive columns from startIndex and sets
        /// TempHasParameters. IsDbResult is true for keys that begin with db. With wkFcstParms at
        /// start 1 and two segments, columns 1 and 2 are filled and WorkingSegments becomes 3. The
        /// count is recorded only for keys containing Fcst, so the hist key never overwrites it.
        /// </summary>
        private static void LoadArpsParameters(ForecastParameterRowContainer results, ArpsForecastPlan forecastPlan,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (results == null)
                return;

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var parameterRows = results.Parameters;
            if (parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            results.IsDbResult = parameterKey.StartsWith("db");
            foreach (var segment in parameters.Segments)
            {
                UpdateResultsParameter(parameterRows, segment, "Fit Method", headerIndex);
                // The b, qi and Di rows are marked read-only when the results come from the
                // database.
                UpdateBResultsParameter(forecastPlan, parameterRows, segment, "b", headerIndex, results.IsDbResult);
                UpdateQiResultsParameter(parameterRows, segment, "qi", headerIndex, results.IsDbResult);
                UpdateDiResultsParameter(parameterRows, segment, "Di", headerIndex, results.IsDbResult);
                UpdateResultsParameter(parameterRows, segment, "ti", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "FinalRate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "te", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "DLim", headerIndex);

                UpdateResultsParameter(parameterRows, segment, "ReportDate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "CumProd@Date", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserves@Date", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);
                // End by applies only to forecast columns, since column 0 holds the historical
                // fit. The segment stores it as a number, which is cast to ForecastEndBy, with 0
                // when it is absent.
                if (headerIndex > 0)
                {
                    var endBy = (int)(segment.GetParameter("End by")?.Value ?? 0);
                    UpdateResultsValue(parameterRows, (ForecastEndBy)endBy, "End by", headerIndex);
                }

                headerIndex++;
            }

            if (parameterKey.Contains("Fcst"))
            {
                if (results.IsDbResult)
                {
                    results.SavedSegments = headerIndex;
                }
                else
                {
                    results.WorkingSegments = headerIndex;
                }
            }
        }

        /// <summary>
        /// Same column layout as the Arps loader with fewer rows; qi is passed isDb true, so that
        /// row is read-only for working results too. Unlike the Arps loader, the count is recorded
        /// for every key: wkHistParms sets WorkingSegments first and wkFcstParms then overwrites
        /// it.
        /// </summary>
        private static void LoadCalculatedForecastParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (results == null)
                return;

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var parameterRows = results.Parameters;
            if (parameterRows == null || parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            results.IsDbResult = parameterKey.StartsWith("db");
            foreach (var segment in parameters.Segments)
            {
                UpdateQiResultsParameter(parameterRows, segment, "qi", headerIndex, true);
                UpdateResultsParameter(parameterRows, segment, "ti", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "FinalRate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "te", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);

                UpdateResultsParameter(parameterRows, segment, "ReportDate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "CumProd@Date", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserves@Date", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);
                if (headerIndex > 0)
                {
                    var endBy = (int)(segment.GetParameter("End by")?.Value ?? 0);
                    UpdateResultsValue(parameterRows, (ForecastEndBy)endBy, "End by", headerIndex);
                }

                headerIndex++;
            }

            if (results.IsDbResult)
            {
                results.SavedSegments = headerIndex;
            }
            else
            {
                results.WorkingSegments = headerIndex;
            }
        }

        /// <summary>
        /// Fills the Duong rows column by column. IsDbResult is not set here, so whether the count
        /// goes to SavedSegments or WorkingSegments depends on the value already on the table. End
        /// by comes from the parameter set itself and is written to every column, column 0
        /// included.
        /// </summary>
        private static void LoadDuongParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (results == null)
                return;

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var parameterRows = results.Parameters;
            if (parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            foreach (var segment in parameters.Segments)
            {
                UpdateResultsParameter(parameterRows, segment, "q1", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "qinf", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "a", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "m", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "FinalRate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);

                UpdateResultsParameter(parameterRows, segment, "ReportDate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "CumProd@Date", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserves@Date", headerIndex);
                UpdateResultsValue(parameterRows, parameters.ForecastEndBy, "End by", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);

                headerIndex++;
            }

            if (results.IsDbResult)
            {
                results.SavedSegments = headerIndex;
            }
            else
            {
                results.WorkingSegments = headerIndex;
            }
        }

        /// <summary>
        /// Same layout and rules as the Duong loader, with the SEPD rows qi, Tau and n.
        /// </summary>
        private static void LoadSepdParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (results == null)
                return;

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var parameterRows = results.Parameters;
            if (parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            foreach (var segment in parameters.Segments)
            {
                UpdateResultsParameter(parameterRows, segment, "qi", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Tau", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "n", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "FinalRate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);

                UpdateResultsParameter(parameterRows, segment, "ReportDate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "CumProd@Date", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserves@Date", headerIndex);
                UpdateResultsValue(parameterRows, parameters.ForecastEndBy, "End by", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);

                headerIndex++;
            }

            if (results.IsDbResult)
            {
                results.SavedSegments = headerIndex;
            }
            else
            {
                results.WorkingSegments = headerIndex;
            }
        }

        /// <summary>
        /// Same layout and rules as the Duong loader, with the power-law rows qi, Dinf, Di and n.
        /// </summary>
        private static void LoadPowerlawParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (results == null)
                return;

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var parameterRows = results.Parameters;
            if (parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            foreach (var segment in parameters.Segments)
            {
                UpdateResultsParameter(parameterRows, segment, "qi", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Dinf", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Di", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "n", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "FinalRate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);

                UpdateResultsParameter(parameterRows, segment, "ReportDate", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "CumProd@Date", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Reserves@Date", headerIndex);
                UpdateResultsValue(parameterRows, parameters.ForecastEndBy, "End by", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);

                headerIndex++;
            }

            if (results.IsDbResult)
            {
                results.SavedSegments = headerIndex;
            }
            else
            {
                results.WorkingSegments = headerIndex;
            }
        }

        /// <summary>
        /// Fills the ratio table, where the Parameters row labels each column: column 0 is
        /// Historical and column k is Schedule followed by k, so wkFcstParms at start 1 gives
        /// Schedule1, Schedule2 and so on. Reserve, EUR and End by are written only to forecast
        /// columns. The db prefix on the key sends the final count to SavedSegments instead of
        /// WorkingSegments.
        /// </summary>
        private static void LoadRatioParameters(ForecastParameterRowContainer results,
            Dictionary<string, ForecastResultParameters> parameterDictionary, string parameterKey, int startIndex)
        {
            parameterDictionary.TryGetValue(parameterKey, out var parameters);

            if (parameters == null)
                return;

            if (parameters.Segments.Count == 0)
                return;

            var headerIndex = startIndex;
            var isDb = parameterKey.StartsWith("db");

            var parameterRows = results.Parameters;
            if (parameterRows.Count == 0)
                return;

            results.TempHasParameters = true;
            foreach (var segment in parameters.Segments)
            {
                var forecast = headerIndex == 0 ? "Historical" : $"Schedule{headerIndex}";

                parameterRows.TryGetValue("Parameters", out var value);
                if (value != null)
                {
                    value.SetValue(forecast, headerIndex);
                    value.Unit = "Units";
                }

                UpdateResultsParameter(parameterRows, segment, "Slope", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Intercept", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Start Ratio", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "End Ratio", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Cum Prod", headerIndex);
                UpdateResultsParameter(parameterRows, segment, "Fit Method", headerIndex);
                if (headerIndex > 0)
                    UpdateResultsParameter(parameterRows, segment, "Reserve", headerIndex);
                if (headerIndex > 0)
                    UpdateResultsParameter(parameterRows, segment, "EUR", headerIndex);
                UpdateResultsValue(parameterRows, parameters.CreatedBy, "Last Saved By", headerIndex);
                UpdateResultsValue(parameterRows, parameters.TimeStamp, "Saved Date", headerIndex);
                if (headerIndex > 0)
                    UpdateResultsValue(parameterRows, parameters.ForecastEndBy, "End by", headerIndex);

                headerIndex++;
            }

            if (isDb)
            {
                results.SavedSegments = headerIndex;
            }
            else
            {
                results.WorkingSegments = headerIndex;
            }
        }

        /// <summary>
        /// Looks the key up on the segment with spaces removed first and then as written, so Cum
        /// Prod matches either CumProd or Cum Prod. A NaN value leaves the cell as it was. ti, te
        /// and ReportDate hold OLE automation dates and are stored as DateTime. Fit Method 0
        /// becomes ExponentialTangency and any other number AverageCurvature. The row's unit is
        /// replaced by the segment's, or emptied when the parameter has none, except for DLim,
        /// whose unit is kept.
        /// </summary>
        private static void UpdateResultsParameter(ImmutableDictionary<string, ForecastParameterRow> parameters,
            ForecastSegment segment, string key, int index)
        {
            var parameter = segment.GetParameter(key.Replace(" ", "")) ?? segment.GetParameter(key);
            var value = DeclineCurveHelper.ToNonNullValue(parameter);
            if (double.IsNaN(value))
                return;

            var unit = parameter?.Unit ?? string.Empty;
            parameters.TryGetValue(key, out var result);
            if (result != null)
            {
                if (key == "ti" || key == "te" || key == "ReportDate")
                {
                    if (!double.IsNaN(value))
                    {
                        var date = DateTime.FromOADate(value);
                        result.SetValue(date, index);
                    }
                }
                else if (key == "Fit Method")
                {
                    result.SetValue(MathUtility.IsEqual(value, 0) ? FitMethodType.ExponentialTangency.ToString() : FitMethodType.AverageCurvature.ToString(), index);
                }
                else
                    result.SetValue(value, index);

                if (key != "DLim")
                    result.Unit = unit;
            }
        }

        /// <summary>
        /// Writes b into the table and, for forecast columns, into the plan as well. Column index
        /// maps to SegmentDefinitions[index - 1], so column 2 updates the second segment
        /// definition. Only the spaces-removed key is tried.
        /// </summary>
        private static void UpdateBResultsParameter(ArpsForecastPlan forecastPlan, ImmutableDictionary<string, ForecastParameterRow> parameters,
            ForecastSegment segment, string key, int index, bool isDb)
        {
            var parameter = segment.GetParameter(key.Replace(" ", ""));
            var value = DeclineCurveHelper.ToNonNullValue(parameter);
            if (double.IsNaN(value))
                return;

            var unit = parameter?.Unit ?? string.Empty;
            parameters.TryGetValue(key, out var result);
            if (result != null)
            {
                if (forecastPlan != null && index > 0)
                {
                    var segmentDefinition = forecastPlan.SegmentDefinitions[index - 1];
                    if (segmentDefinition != null)
                    {
                        segmentDefinition.RegressionBValue = value;
                    }
                }

                result.IsReadOnly = isDb; // Regression b should not be changed in svedResults, it should only be changed in workingResults
                result.SetValue(value, index);
                result.Unit = unit;
            }
        }

        /// <summary>
        /// Writes qi without the date and Fit Method special cases, sets the read-only flag from
        /// isDb and copies the segment's unit.
        /// </summary>
        private static void UpdateQiResultsParameter(ImmutableDictionary<string, ForecastParameterRow> parameters,
            ForecastSegment segment, string key, int index, bool isDb)
        {
            var parameter = segment.GetParameter(key.Replace(" ", ""));
            var value = DeclineCurveHelper.ToNonNullValue(parameter);
            if (double.IsNaN(value))
                return;

            var unit = parameter?.Unit ?? string.Empty;
            parameters.TryGetValue(key, out var result);
            if (result != null)
            {
                result.IsReadOnly = isDb;
                result.SetValue(value, index);
                result.Unit = unit;
            }
        }

        /// <summary>
        /// Like the qi writer but leaves the row's unit untouched; a missing row or a NaN value
        /// writes nothing.
        /// </summary>
        private static void UpdateDiResultsParameter(ImmutableDictionary<string, ForecastParameterRow> parameters, ForecastSegment segment,
            string key, int index, bool isDb)
        {
            var value = DeclineCurveHelper.ToNonNullValue(segment.GetParameter(key.Replace(" ", "")));
            if (double.IsNaN(value))
                return;

            parameters.TryGetValue(key, out var result);
            if (result == null)
                return;

            result.IsReadOnly = isDb;
            result.SetValue(value, index);
        }

        /// <summary>
        /// Writes the value straight into the column without any conversion; a missing row is
        /// skipped.
        /// </summary>
        private static void UpdateResultsValue(ImmutableDictionary<string, ForecastParameterRow> parameters, object value, string key, int index)
        {
            parameters.TryGetValue(key, out var result);

            result?.SetValue(value, index);
        }

        #endregion LoadParameters

        #region AddHistoricalCurve

        /// <summary>
        /// Appends part2, the entity and variable text, only when the legend asks for full titles;
        /// any other parent, or a missing legend, gives the short title.
        /// </summary>
        private string DisplayTitle(IPersistCurve persistViewModel, string part1, string part2)
        {
            var dcaViewModel = persistViewModel as DcaViewModel;
            return dcaViewModel?.LegendViewModel?.ShowFullTitle == true ? part1 + part2 : part1;
        }

        /// <summary>
        /// Only main containers show rate curves. The view model is cached on the container under a
        /// key built from the request key; a new request recreates it and sets NeedsUiRebuild so
        /// the chart rebuilds its series. Colors, items and title are refreshed on every call, and
        /// the curve is added again because BuildForecastChart cleared the list.
        /// </summary>
        private void AddHistoricalCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            ForecastTypeOptions forecastType, List<ScatterSeriesItem> curveItems, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var key = "Hist:" + container.Request.Key;
            if (container.HistoricalCurve == null || container.HistoricalKey != key)
            {
                container.HistoricalKey = key;
                container.HistoricalCurve = CurveViewModelBuilder.CreateHistorical(persistViewModel, container, key, colorGenerator);
                container.NeedsUiRebuild = true;
            }

            container.HistoricalCurve.MarkerColor.UpdateCompoundColor(colorGenerator.HistoricalColor);
            container.HistoricalCurve.LineColor.UpdateCompoundColor(colorGenerator.HistoricalColor);

            container.HistoricalCurve.CurveItems = curveItems;
            // Ratio titles start with the phase name and a colon; other titles start with the
            // forecast type, a space and the phase name, followed here by Hist.
            var maybeIsRatio = (container.IsRatio ? container.ForecastPhase.Name + ": " : forecastType + " " + container.ForecastPhase.Name);
            container.HistoricalCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Hist", ": " + CurveBaseName(container));

            container.HistoricalCurve.ZIndex = 0;
            container.AddCurve(container.HistoricalCurve);
        }

        #endregion AddHistoricalCurve

        #region AddCurve

        /// <summary>
        /// Adds the fit curve, then the horizontal rate-limit and vertical forecast-limit line
        /// curves, and for Arps and Calculated forecasts the mouse control-point curve. The limit
        /// and control-point view models are created once and reused; unlike the fit curve, they
        /// are not recreated when the request key changes.
        /// </summary>
        private void AddFitCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType,
            List<double> cntrlPtsX, List<double> cntrlPtsY, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var maybeIsRatio = (container.IsRatio ? container.ForecastPhase.Name + ": " : forecastType + " " + container.ForecastPhase.Name);

            var key = "Fit:" + container.Request.Key;
            if (container.FitCurve == null || container.FitKey != key)
            {
                container.FitKey = key;
                container.FitCurve = CurveViewModelBuilder.CreateFitViewModel(persistViewModel, container, key, colorGenerator);
                container.NeedsUiRebuild = true;
            }

            container.FitCurve.MarkerColor.UpdateCompoundColor(colorGenerator.FitColor);
            container.FitCurve.LineColor.UpdateCompoundColor(colorGenerator.FitColor);

            container.FitCurve.CurveItems = curveItems;
            container.FitCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Fit", ": " + CurveBaseName(container));
            container.AddCurve(container.FitCurve);

            var horizontalLimitKey = maybeIsRatio + " Rate Limit";
            if (container.HorizontalCurve == null)
            {
                container.HorizontalCurve = CurveViewModelBuilder.CreateLimitViewModel(persistViewModel, container, horizontalLimitKey,
                    colorGenerator, CurveSeriesType.HorizontalLineLimit);
            }

            container.HorizontalCurve.LineColor.UpdateCompoundColor(colorGenerator.LimitColor);
            container.HorizontalCurve.DisplayTitle = DisplayTitle(persistViewModel, horizontalLimitKey, "");

            container.AddCurve(container.HorizontalCurve);

            var verticalLimitKey = maybeIsRatio + " Forecast Limit";
            if (container.VerticalCurve == null)
            {
                container.VerticalCurve = CurveViewModelBuilder.CreateLimitViewModel(persistViewModel, container, verticalLimitKey,
                    colorGenerator, CurveSeriesType.VerticalLineLimit);
            }

            container.VerticalCurve.LineColor.UpdateCompoundColor(colorGenerator.LimitColor);
            container.VerticalCurve.DisplayTitle = DisplayTitle(persistViewModel, verticalLimitKey, "");
            container.VerticalCurve.DisplayTitle = verticalLimitKey;

            container.AddCurve(container.VerticalCurve);

            if (forecastType == ForecastTypeOptions.Arps || forecastType == ForecastTypeOptions.Calculated)
            {
                var threePointCurveKey = maybeIsRatio + " Mouse Control Points";
                if (container.ThreePointCurve == null)
                {
                    container.ThreePointCurve = CurveViewModelBuilder.CreateThreePointViewModel(persistViewModel, container,
                        threePointCurveKey, colorGenerator, CurveSeriesType.ThreePointCurve);
                }

                container.ThreePointCurve.MarkerColor.UpdateCompoundColor(colorGenerator.FitColor);
                container.ThreePointCurve.LineColor.UpdateCompoundColor(colorGenerator.FitColor);
                container.ThreePointCurve.DisplayTitle = DisplayTitle(persistViewModel, threePointCurveKey, "");
                // Two control points set the start and end and blank the midpoint with NaN; three
                // points also set the midpoint from the middle pair. With fewer than two, the
                // previous points stay as they were.
                if (cntrlPtsX.Count >= 2)
                {
                    if (cntrlPtsX.Count == 2)
                        container.ThreePointCurve.MidPoint = new Point(double.NaN, double.NaN);

                    container.ThreePointCurve.StartPoint = new Point(cntrlPtsX.First(), cntrlPtsY.First());
                    container.ThreePointCurve.EndPoint = new Point(cntrlPtsX.Last(), cntrlPtsY.Last());
                }

                if (cntrlPtsX.Count == 3)
                {
                    container.ThreePointCurve.MidPoint = new Point(cntrlPtsX[1], cntrlPtsY[1]);
                }

                container.ThreePointCurve.CurveItems = curveItems;

                container.AddCurve(container.ThreePointCurve);
            }
            else
            {
                // Other forecast types drop the control-point view model; it is created again the
                // next time an Arps or Calculated forecast is built.
                container.ThreePointCurve = null;
            }
        }

        /// <summary>
        /// Refreshes the historical-fit view model with the fit colors, items and title. It does
        /// not add the curve to the container's list or set NeedsUiRebuild, so the curve stays on
        /// the container without being drawn through AddCurve.
        /// </summary>
        private void AddHistFitCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var maybeIsRatio = container.IsRatio ? container.ForecastPhase.Name + ": " :
                forecastType + " " + container.ForecastPhase.Name;

            var key = "HistFit:" + container.Request.Key;

            if (container.HistFitCurve == null || container.HistFitKey != key)
            {
                container.HistFitKey = key;
                container.HistFitCurve = CurveViewModelBuilder.CreateFitViewModel(persistViewModel, container, key, colorGenerator);
            }

            container.HistFitCurve.MarkerColor.UpdateCompoundColor(colorGenerator.FitColor);
            container.HistFitCurve.LineColor.UpdateCompoundColor(colorGenerator.FitColor);
            container.HistFitCurve.CurveItems = curveItems;
            container.HistFitCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Fit", ": " + CurveBaseName(container));
        }

        /// <summary>
        /// Builds the saved forecast rate curve with the same caching pattern. When hasData is
        /// false it keeps the view model but gives it an empty list. Ratio titles here use the
        /// phase name without a colon.
        /// </summary>
        private void AddDatabaseForecastCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType, bool hasData, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var maybeIsRatio = container.IsRatio ? container.ForecastPhase.Name :
                forecastType + " " + container.ForecastPhase.Name;

            var key = "DatabaseFct:" + container.Request.Key;
            if (container.DatabaseForecastCurve == null || container.DatabaseForecastKey != key)
            {
                container.DatabaseForecastKey = key;
                container.DatabaseForecastCurve = CurveViewModelBuilder.CreateDatabaseForecast(persistViewModel, container, key, colorGenerator.DatabaseForecastColor);
                container.NeedsUiRebuild = true;
            }

            container.DatabaseForecastCurve.MarkerColor.UpdateCompoundColor(colorGenerator.DatabaseForecastColor);
            container.DatabaseForecastCurve.LineColor.UpdateCompoundColor(colorGenerator.DatabaseForecastColor);
            container.DatabaseForecastCurve.CurveItems = hasData ? curveItems : [];
            container.DatabaseForecastCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Database Fct", ": " + CurveBaseName(container));

            container.AddCurve(container.DatabaseForecastCurve);
        }

        /// <summary>
        /// Same caching pattern for the working forecast rate curve, whose items also fed the range
        /// that sets the axis limits.
        /// </summary>
        private void AddWorkingForecastCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var maybeIsRatio = container.IsRatio ? container.ForecastPhase.Name :
                forecastType + " " + container.ForecastPhase.Name;

            var key = "WorkingFct:" + container.Request.Key;
            if (container.WorkingForecastCurve == null || container.WorkingForecastKey != key)
            {
                container.WorkingForecastKey = key;
                container.WorkingForecastCurve = CurveViewModelBuilder.CreateWorkingForecast(persistViewModel, container, key, colorGenerator);
                container.NeedsUiRebuild = true;
            }

            container.WorkingForecastCurve.MarkerColor.UpdateCompoundColor(colorGenerator.WorkingForecastColor);
            container.WorkingForecastCurve.LineColor.UpdateCompoundColor(colorGenerator.WorkingForecastColor);
            container.WorkingForecastCurve.CurveItems = curveItems;
            container.WorkingForecastCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Working Fct", ": " + CurveBaseName(container));

            container.AddCurve(container.WorkingForecastCurve);
        }

        /// <summary>
        /// CumCurveItems is stored before the accumulative checks, so a container that draws no
        /// cumulative curves still keeps the historical cumulative points. The curve itself is
        /// drawn only on an accumulative container of type Accumulative.
        /// </summary>
        private void AddHistoricalCumulativeCurve(IPersistCurve persistViewModel, DcaCurveContainer cumContainer,
            List<ScatterSeriesItem> curveItems, ForecastColorGenerator colorGenerator)
        {
            if (cumContainer == null)
                return;

            cumContainer.CumCurveItems = curveItems;
            if (!cumContainer.IsAccumulative || cumContainer.ContainerType != CurveContainerType.Accumulative)
            {
                return;
            }
            if (curveItems == null)
                return;

            var key = "HistCum:" + cumContainer.Request.Key;
            if (cumContainer.CumulativeCurve == null || cumContainer.HistoricalCumulativeKey != key)
            {
                cumContainer.HistoricalCumulativeKey = key;
                cumContainer.CumulativeCurve = CurveViewModelBuilder.CreateCumulative(persistViewModel, cumContainer, key, colorGenerator.HistoricalCumulativeColor);
                cumContainer.NeedsUiRebuild = true;
            }

            cumContainer.CumulativeCurve.MarkerColor.UpdateCompoundColor(colorGenerator.HistoricalCumulativeColor);
            cumContainer.CumulativeCurve.LineColor.UpdateCompoundColor(colorGenerator.HistoricalCumulativeColor);
            cumContainer.CumulativeCurve.CurveItems = curveItems;
            cumContainer.CumulativeCurve.IsAccumulative = cumContainer.Variable.IsValid();
            cumContainer.CumulativeCurve.DisplayTitle = DisplayTitle(persistViewModel, cumContainer.ForecastPhase.Name + " Hist Cum", ": " + CurveBaseName(cumContainer));
            cumContainer.AddCurve(cumContainer.CumulativeCurve);
        }

        /// <summary>
        /// Shifts the saved cumulative forecast by the last historical cumulative value. With
        /// history ending at 120000 and a forecast point of 5000, the point is drawn at 125000. The
        /// items are changed in place, and NaN points stay NaN.
        /// </summary>
        private void AddDbForecastCumulativeCurve(IPersistCurve persistViewModel, DcaCurveContainer cumContainer,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType,
            bool hasData, double lastHistoricalCum, ForecastColorGenerator colorGenerator)
        {
            if (cumContainer == null)
                return;

            if (!cumContainer.IsAccumulative || cumContainer.ContainerType != CurveContainerType.Accumulative)
            {
                return;
            }

            var maybeIsRatio = cumContainer.IsRatio ? cumContainer.ForecastPhase.Name :
                                                      forecastType + " " + cumContainer.ForecastPhase.Name;
            var key = "DatabaseFctCum:" + cumContainer.Request.Key;

            if (cumContainer.CumulativeDbForecastCurve == null || cumContainer.ForecastCumulativeKey != key)
            {
                cumContainer.ForecastCumulativeKey = key;
                cumContainer.CumulativeDbForecastCurve = CurveViewModelBuilder.CreateCumulative(persistViewModel, cumContainer, key, colorGenerator.DatabaseForecastCumulativeColor);
                cumContainer.NeedsUiRebuild = true;
            }

            cumContainer.CumulativeDbForecastCurve.MarkerColor.UpdateCompoundColor(colorGenerator.DatabaseForecastCumulativeColor);

            cumContainer.CumulativeDbForecastCurve.LineColor.UpdateCompoundColor(colorGenerator.DatabaseForecastCumulativeColor);

            // Forces the line thickness to 6: when the default is not already 6 the custom value
            // is also set to 6, and then the default itself becomes 6.
            if (MathUtility.IsNotEqual(cumContainer.CumulativeDbForecastCurve.LineThickness.DefaultValue, 6))
            {
                cumContainer.CumulativeDbForecastCurve.LineThickness.CustomValue = 6;
            }

            cumContainer.CumulativeDbForecastCurve.LineThickness.DefaultValue = 6;
            foreach (var c in curveItems)
            {
                if (!double.IsNaN(c.YValue))
                {
                    c.YValue += lastHistoricalCum;
                }
            }

            cumContainer.CumulativeDbForecastCurve.CurveItems = hasData ? curveItems : [];
            cumContainer.CumulativeDbForecastCurve.IsAccumulative = cumContainer.Variable.IsValid();
            cumContainer.CumulativeDbForecastCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Database Fct Cum", ": " + CurveBaseName(cumContainer));
            cumContainer.AddCurve(cumContainer.CumulativeDbForecastCurve);
        }

        /// <summary>
        /// Builds the working cumulative forecast curve. The items go through AppendValue with the
        /// last historical cumulative value, and then only items with Y above -1e50 are kept; since
        /// comparisons with NaN are false, NaN points are dropped as well.
        /// </summary>
        private void AddWkForecastCumulativeCurve(IPersistCurve persistViewModel, DcaCurveContainer cumContainer,
            List<ScatterSeriesItem> curveItems, ForecastTypeOptions forecastType, double lastCum, ForecastColorGenerator colorGenerator)
        {
            if (cumContainer == null)
                return;

            if (!cumContainer.IsAccumulative || cumContainer.ContainerType != CurveContainerType.Accumulative)
            {
                return;
            }

            var maybeIsRatio = cumContainer.IsRatio ? cumContainer.ForecastPhase.Name :
                                                      forecastType + " " + cumContainer.ForecastPhase.Name;
            var key = "WorkingFctCum:" + cumContainer.Request.Key;

            if (cumContainer.CumulativeWkForecastCurve == null || cumContainer.WkForecastCumulativeKey != key)
            {
                cumContainer.WkForecastCumulativeKey = key;
                cumContainer.CumulativeWkForecastCurve = CurveViewModelBuilder.CreateCumulative(persistViewModel, cumContainer, key, colorGenerator.WorkingForecastCumulativeColor);
                cumContainer.NeedsUiRebuild = true;
            }

            cumContainer.CumulativeWkForecastCurve.MarkerColor.UpdateCompoundColor(colorGenerator.WorkingForecastCumulativeColor);

            cumContainer.CumulativeWkForecastCurve.LineColor.UpdateCompoundColor(colorGenerator.WorkingForecastCumulativeColor);
            var curveItemsWithLastCumValue = curveItems.AppendValue(lastCum).Where(x => x.YValue > -1e50).ToList();
            cumContainer.CumulativeWkForecastCurve.CurveItems = curveItemsWithLastCumValue;
            cumContainer.CumulativeWkForecastCurve.IsAccumulative = cumContainer.Variable.IsValid();
            cumContainer.CumulativeWkForecastCurve.DisplayTitle = DisplayTitle(persistViewModel, maybeIsRatio + " Working Fct Cum", ": " + CurveBaseName(cumContainer));
            cumContainer.AddCurve(cumContainer.CumulativeWkForecastCurve);
        }

        /// <summary>
        /// Draws the upper confidence-band edge on main containers, cached under a CIUpper key.
        /// </summary>
        private void AddFilterUpperLimitCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, bool hasData, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var key = "CIUpper:" + container.Request.Key;
            if (container.FilterUpperLimitCurve == null || container.UpperFilterKey != key)
            {
                container.UpperFilterKey = key;
                container.FilterUpperLimitCurve = CurveViewModelBuilder.CreateFilterLineViewModel(persistViewModel, container, key, colorGenerator.FilterColor);
                container.NeedsUiRebuild = true;
            }

            container.FilterUpperLimitCurve.MarkerColor.UpdateCompoundColor(colorGenerator.FilterColor);
            container.FilterUpperLimitCurve.LineColor.UpdateCompoundColor(colorGenerator.FilterColor);
            container.FilterUpperLimitCurve.CurveItems = hasData ? curveItems: [];
            container.FilterUpperLimitCurve.DisplayTitle = DisplayTitle(persistViewModel, "CI Upper", ": " + CurveBaseName(container));
            container.AddCurve(container.FilterUpperLimitCurve);
        }

        /// <summary>
        /// Counterpart for the lower edge, cached under its own CILower key so both edges exist
        /// side by side.
        /// </summary>
        private void AddFilterLowerLimitCurve(IPersistCurve persistViewModel, DcaCurveContainer container,
            List<ScatterSeriesItem> curveItems, bool hasData, ForecastColorGenerator colorGenerator)
        {
            if (container.ContainerType != CurveContainerType.Main)
            {
                return;
            }
            if (curveItems == null)
                return;

            var key = "CILower:" + container.Request.Key;
            if (container.FilterLowerLimitCurve == null || container.LowerFilterKey != key)
            {
                container.LowerFilterKey = key;
                container.FilterLowerLimitCurve = CurveViewModelBuilder.CreateFilterLineViewModel(persistViewModel, container, key, colorGenerator.FilterColor);
                container.NeedsUiRebuild = true;
            }

            container.FilterLowerLimitCurve.MarkerColor.UpdateCompoundColor(colorGenerator.FilterColor);
            container.FilterLowerLimitCurve.LineColor.UpdateCompoundColor(colorGenerator.FilterColor);

            container.FilterLowerLimitCurve.CurveItems = hasData ? curveItems : [];
            container.FilterLowerLimitCurve.DisplayTitle = DisplayTitle(persistViewModel, "CI Lower", ": " + CurveBaseName(container));

            container.AddCurve(container.FilterLowerLimitCurve);
        }

        #endregion AddCurve

        #region CurveBaseName

        /// <summary>
        /// Entity display name from the workspace plus the variable's units text; it forms the long
        /// part of each curve title.
        /// </summary>
        private static string CurveBaseName(DcaCurveContainer container)
        {
            return DeclineCurvesAnalysis.WorkspaceService.GetEntityDisplayName(container.Entity) + " " +
                container.Variable.DisplayUnitsWithMultiplierName;
        }

        #endregion CurveBaseName

        #region SetResultTemplateName

        /// <summary>
        /// Writes the current template name into column 0 of the Template rows in the working
        /// Results table.
        /// </summary>
        private static void SetResultTemplateName(DcaCurveContainer container)
        {
            SetRowTemplateName(container, container.DcaSummaryResult.Results);
            SetRowTemplateName(container, container.DcaSummaryResult.Results);
        }

        /// <summary>
        /// Rows other than Template are skipped, and a table without parameters is left as it is.
        /// </summary>
        private static void SetRowTemplateName(DcaCurveContainer container, ForecastParameterRowContainer resultViewModel)
        {
            if (resultViewModel?.Parameters == null)
                return;

            foreach (var parameter in resultViewModel.Parameters.Values)
            {
                if (parameter == null || parameter.Name != "Template")
                    continue;

                parameter.SetValue(container.Template.TemplateName, 0);
            }
        }

        #endregion SetResultTemplateName

        #region SetChartYAxisLimit

        /// <summary>
        /// The y limit is the last y value the range recorded from the working forecast curve, not
        /// its maximum; an invalid range or a NaN value leaves the previous limit in place.
        /// </summary>
        private static void SetChartYAxisLimit(DcaViewModel viewModel, DcaCurveContainer container, ForecastRange range)
        {
            var newLimit = range.IsValid() ? range.LastYValue : double.NaN;
            if (!double.IsNaN(newLimit))
            {
                container.ChartYAxisLimit = newLimit;
            }
        }

        #endregion SetChartYAxisLimit

        #region SetChartXAxisLimit

        /// <summary>
        /// The x limit is the largest x recorded from the working forecast curve; otherwise the
        /// previous limit stays.
        /// </summary>
        private static void SetChartXAxisLimit(DcaViewModel viewModel, DcaCurveContainer container, ForecastRange range)
        {
            var newLimit = range.IsValid() ? range.MaxXValue : double.NaN;
            if (!double.IsNaN(newLimit))
            {
                container.ChartXAxisLimit = newLimit;
            }
        }

        #endregion SetChartXAxisLimit

        #region UpdateTemplateDefaultValues

        /// <summary>
        /// Copies fitted values from the working parameter table back into the selected plan's
        /// schedules. Each schedule reads the column equal to its position in the schedule list,
        /// counting from 0. A value is written only where that schedule's own option allows it; for
        /// example, Di is copied unless the decline rate type is Tangency. Nothing changes without
        /// a forecast type, parameters or schedules.
        /// </summary>
        private static void UpdateTemplateDefaultValues(Velroren.Production.Ofm.TemplateManager.ViewModel.ForecastTemplateViewModel? template,
                                                        ImmutableDictionary<string, ForecastParameterRow>? parameters, DateTime startDate,
                                                      DateTime endDate, double startRate, double endRate)
        {
            var type = template?.SelectedPlan?.ForecastTypeOption;
            if (!type.HasValue)
                return;
            if (parameters == null)
                return;
            if (template.SelectedPlan?.Schedules == null)
                return;

            var index = 0;
            foreach (var schedule in template.SelectedPlan?.Schedules.OfType<ForecastScheduleViewModel>())
            {
                // Do not update the schedule when we are updating from the schedule
                schedule.DoNotUpdateSchedule = true;
                // The finally block clears DoNotUpdateSchedule even if a setter throws, so the
                // schedule does not stay blocked from later updates.
                try
                {
                    if (!type.HasValue)
                    {
                        continue;
                    }

                    switch (type.Value)
                    {
                        case ForecastTypeOptions.Arps:
                            {
                                // Arps and Calculated follow the same rules. The start date is set
                                // unless the start option is Historical, and the last historical
                                // date unless it is CalculatedFromRate. Start and end ratio take
                                // the first and last historical x values unless they are
                                // calculated from rate or set by duration.
                                if (schedule.UserDeclineRateType != UserDeclineRateType.Tangency)
                                {
                                    schedule.UserDeclineRate = UpdateScheduleParameter(parameters, "Di", index);
                                }
                                if (schedule.StartDateOption != StartTimeType.Historical)
                                {
                                    schedule.StartDate = startDate;
                                }
                                if (schedule.StartDateOption != StartTimeType.CalculatedFromRate)
                                {
                                    schedule.LastHistoricalDate = endDate;
                                }
                                if (schedule.StartRatioOption != StartRatioType.CalculatedFromRate)
                                {
                                    schedule.StartRatio = startRate;
                                }
                                if (schedule.EndRatioOption != EndRatioType.Duration)
                                {
                                    schedule.EndRatio = endRate;
                                }
                                break;
                            }
                        case ForecastTypeOptions.Duong:
                            {
                                // Duong, SEPD and power-law values are copied only while the
                                // schedule's matching Use flag is off.
                                if (!schedule.UseDuongQinfValue)
                                {
                                    schedule.DuongQinfValue = UpdateScheduleParameter(parameters, "qinf", index);
                                }
                                break;
                            }
                        case ForecastTypeOptions.Sepd:
                            {
                                if (!schedule.UseSepdQiValue)
                                {
                                    schedule.SepdQiValue = UpdateScheduleParameter(parameters, "qi", index);
                                }
                                if (!schedule.UseSepdTauValue)
                                {
                                    schedule.SepdTauValue = UpdateScheduleParameter(parameters, "Tau", index);
                                }
                                if (!schedule.UseSepdNValue)
                                {
                                    schedule.SepdNValue = UpdateScheduleParameter(parameters, "n", index);
                                }
                                break;
                            }
                        case ForecastTypeOptions.Powerlaw:
                            {
                                if (!schedule.UsePowerlawQiValue)
                                {
                                    schedule.PowerlawQiValue = UpdateScheduleParameter(parameters, "qi", index);
                                }
                                if (!schedule.UsePowerlawDinfValue)
                                {
                                    schedule.PowerlawDinfValue = UpdateScheduleParameter(parameters, "Dinf", index);
                                }
                                if (!schedule.UsePowerlawDiValue)
                                {
                                    schedule.PowerlawDiValue = UpdateScheduleParameter(parameters, "Di", index);
                                }
                                if (!schedule.UsePowerlawNValue)
                                {
                                    schedule.PowerlawNValue = UpdateScheduleParameter(parameters, "n", index);
                                }
                                break;
                            }
                        case ForecastTypeOptions.Calculated:
                            {
                                if (schedule.UserDeclineRateType != UserDeclineRateType.Tangency)
                                {
                                    schedule.UserDeclineRate = UpdateScheduleParameter(parameters, "Di", index);
                                }
                                if (schedule.StartDateOption != StartTimeType.Historical)
                                {
                                    schedule.StartDate = startDate;
                                }
                                if (schedule.StartDateOption != StartTimeType.CalculatedFromRate)
                                {
                                    schedule.LastHistoricalDate = endDate;
                                }
                                if (schedule.StartRatioOption != StartRatioType.CalculatedFromRate)
                                {
                                    schedule.StartRatio = startRate;
                                }
                                if (schedule.EndRatioOption != EndRatioType.Duration)
                                {
                                    schedule.EndRatio = endRate;
                                }
                                break;
                            }
                    }
                }
                finally
                {
                    schedule.DoNotUpdateSchedule = false;
                }
                index++;
            }
        }

        /// <summary>
        /// Prefers the user value in the column and falls back to the computed value. A missing
        /// row, or two null values, gives NaN, and that NaN is then written into the schedule.
        /// </summary>
        private static double UpdateScheduleParameter(ImmutableDictionary<string, ForecastParameterRow> parameters, string name, int index)
        {
            var value = double.NaN;
            if (parameters.TryGetValue(name, out var row))
            {
                value = (double)(row.GetUserValue(index) ?? double.NaN);
                if (double.IsNaN(value))
                    value = (double)(row.GetValue(index) ?? double.NaN);
            }
            return value;
        }

        #endregion UpdateTemplateDefaultValues
    }
}
