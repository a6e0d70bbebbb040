/*
 * Builds and saves decline-curve forecasts for one well curve from its rate and cumulative
 * history. FcstGetResults looks up both series in the analysis results and drops NaN and zero
 * samples. It applies exclusion flags and passes the points to CalculateDcaData, which picks a
 * calculator by forecast type and reads the rate and cumulative curves from a DeclineCurveBuilder.
 * The curves are split at the last historical date into fitted and forecast parts, the parameters
 * are packed with any plan overrides, and report-date values are written into the saved
 * parameters. SaveDcaResults later flattens the parameter rows into name/value pairs and hands a
 * ForecastResult to the plugin service, reading the last historical cumulative values that
 * CalculateDcaData stored on the shared results. The singleton keeps one lazily created calculator
 * per method and reuses it across all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Calculators;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    /// <summary>Service modeling traditional DCA.</summary>
    public class UnconventionalForecastService
    {
        /// <summary>
        /// Lazy&lt;T&gt; with the default mode creates the single instance on first access in a
        /// thread-safe way, so every caller of Instance shares it and shares the calculator fields
        /// below.
        /// </summary>
        private static readonly Lazy<UnconventionalForecastService> Lazy = new Lazy<UnconventionalForecastService>(
            () => new UnconventionalForecastService());

        /// <summary>
        /// Arps calculator, created on the first Arps or unrecognised forecast type in
        /// CalculateDcaData and reused afterwards.
        /// </summary>
        private IDeclineCurveCalculation arpsCalc;

        /// <summary>
        /// Duong calculator, created on the first Duong forecast and reused afterwards.
        /// </summary>
        private IDeclineCurveCalculation duongCalc;

        /// <summary>
        /// Power-law exponential calculator, created on the first such forecast and reused
        /// afterwards.
        /// </summary>
        private IDeclineCurveCalculation powerlawCalc;

        /// <summary>
        /// Stretched-exponential calculator, created on the first such forecast and reused
        /// afterwards.
        /// </summary>
        private IDeclineCurveCalculation sepdCalc;

        public static UnconventionalForecastService Instance
        {
            get { return Lazy.Value; }
        }

        /// <summary>Saves to database</summary>
        /// <param name="container">The data model for this curve</param>
        public void SaveDcaResults(DcaCurveContainer container)
        {
            // The wait cursor lasts for the whole save and is restored when the using block
            // disposes the override, including on each early return.
            using (new StackedCursorOverride(Cursors.Wait))
            {
                // Without a working forecast curve there is nothing to save, so the method leaves
                // before reading any results.
                if (container.WorkingForecastCurve == null)
                {
                    return;
                }

                // Every parameter value is stored as a double so ForecastAlgorithm gets one
                // uniform list. Ints are widened and dates become OLE Automation dates.
                var properties = new List<Tuple<string, double>>();
                // Everything below, including the save itself, runs only when results exist.
                // Otherwise the method ends silently with no dialog.
                if (container.DcaSummaryResult.Results != null)
                {
                    ForecastParameterRowContainer rowContainer = container.DcaSummaryResult.Results;
                    // Stays false unless an "End by" row's first value reads exactly "Rate".
                    var endByRate = false;
                    if (rowContainer != null)
                    {
                        foreach (ForecastParameterRow parameter in rowContainer.Parameters.Values)
                        {
                            if (parameter == null)
                            {
                                continue;
                            }

                            // A continue inside this switch continues the foreach, so the named
                            // rows below never reach the type checks that follow.
                            switch (parameter.Name)
                            {
                                // Template and Parameters rows carry no numeric value for the
                                // algorithm and are skipped.
                                case "Template":
                                    continue;
                                case "Parameters":
                                    continue;
                                // The q1 row is stored under the name "qi". A missing value
                                // becomes NaN.
                                case "q1":
                                    properties.Add(new Tuple<string, double>(
                                        "qi",
                                        (double)(parameter.GetValue(0) ?? double.NaN)));
                                    continue;
                                // The "End by" row only sets the flag and is not added to the
                                // numeric properties.
                                case "End by":
                                    endByRate = (parameter.GetValue(0) ?? string.Empty).ToString() == "Rate";
                                    continue;
                            }

                            // A missing int value becomes 0, while a missing double below becomes
                            // NaN.
                            if (parameter.Type == typeof(int))
                            {
                                properties.Add(new Tuple<string, double>(
                                    parameter.Name, (int)(parameter.GetValue(0) ?? 0)));
                            }

                            if (parameter.Type == typeof(double))
                            {
                                properties.Add(new Tuple<string, double>(
                                    parameter.Name, (double)(parameter.GetValue(0) ?? double.NaN)));
                            }

                            // A DateTime is stored as its OLE Automation day count, for example 1
                            // Jan 2000 becomes 36526. A missing date becomes 0.
                            if (parameter.Type == typeof(DateTime))
                            {
                                var dateValue = parameter.GetValue(0);

                                properties.Add(new Tuple<string, double>(
                                    parameter.Name, dateValue != null ? ((DateTime)dateValue).ToOADate() : 0));
                            }
                        }
                    }
                    // The algorithm is named by the save option the user selected, not by the
                    // container's forecast type.
                    var fcastAlgo = new ForecastAlgorithm(
                        container.SelectedSaveOption.ToString(),
                        properties);
                    // LastHistCumDate and LastHistCum were written onto these results by
                    // CalculateDcaData during FcstGetResults, so a save reflects the last read.
                    var result = new Velroren.Production.Ofm.Common.Models.ForecastResult
                                     {
                                         Settings = new
                                              Velroren.Production.Ofm.Common.Models.
                                         ForecastSettings(
                                             fcastAlgo,
                                             container.ForecastPeriod,
                                             container.RateLimit),
                                         LastUpdateBy = container.DcaSummaryResult.Results.LastModifiedBy,
                                         EndByRate = endByRate,
                                         LastHistCumDate = container.DcaSummaryResult.Results.LastHistCumDate,
                                         LastHistCum = container.DcaSummaryResult.Results.LastHistCum
                                     };

                    // ReportDate is copied only when its first value is a DateTime. Otherwise the
                    // result keeps its default.
                    if (container.DcaSummaryResult.Results.Parameters.TryGetValue(
                            "ReportDate", out ForecastParameterRow reportDateParameter)
                        && reportDateParameter.Value0 != null
                        && reportDateParameter.Value0 is DateTime)
                    {
                        result.ReportDate = (DateTime)reportDateParameter.Value0;
                    }

                    if (container.DcaSummaryResult.Results.Parameters.TryGetValue(
                            "CumProd@Date", out ForecastParameterRow cumAtReportDateParameter))
                    {
                        result.CumAtReportDate = (double)cumAtReportDateParameter.Value0;
                    }

                    if (container.DcaSummaryResult.Results.Parameters.TryGetValue(
                            "Reserves@Date", out ForecastParameterRow reserveAtReportDateParameter))
                    {
                        result.ReserveAtReportDate = (double)reserveAtReportDateParameter.Value0;
                    }

                    // A NaN ForecastDate leaves DateStamp unset. Other values are in the OFM date
                    // format and are converted by DateUtilities.
                    if (!double.IsNaN(container.DcaSummaryResult.Results.ForecastDate))
                    {
                        result.DateStamp = DateUtilities.OfmDateToDateTime(container.DcaSummaryResult.Results.ForecastDate);
                    }

                    // Curve points are attached only when the forecast type and the save option
                    // name the same method (case ignored) and the results were not loaded from the
                    // database. In every other case Results stays null and the check below ends
                    // the save.
                    if (string.Equals(container.ForecastType.ToString(), container.SelectedSaveOption.ToString(), StringComparison.OrdinalIgnoreCase)
                        && !container.DcaSummaryResult.Results.IsDbResult)
                    {
                        // Select is deferred, so the date/rate pairs are produced from CurveItems
                        // when the consumer enumerates them.
                        result.Results = container.WorkingForecastCurve.CurveItems.Select(
                            x => new Tuple<DateTime, double>(x.Date, x.YValue));
                    }

                    // No curve points means no save and no error dialog.
                    if (result.Results == null)
                    {
                        return;
                    }

                    // Exclusion flags are taken from the historical curve, one per point. The
                    // value is null when that curve or its items are missing.
                    result.IsSelectedList = container.HistoricalCurve?.CurveItems?.Select(x => x.IsExcluded)?.ToList().AsEnumerable();

                    // The plugin service persists the result under the container's forecast
                    // identifier and reports success as a bool.
                    var isSaved = DeclineCurvesAnalysis.PluginService.SaveForecast(
                        container.ForecastIdentifier, result);

                    // Set whether or not the save succeeded.
                    container.NotRetrieveExcludes = true;

                    // A failed save is reported only through the error dialog. The method itself
                    // returns nothing.
                    if (!isSaved)
                    {
                        DeclineCurvesAnalysis.MessageBoxService.ShowErrorDialog(
                            "Unable to save a forecast",
                            "Database save error");
                    }
                }
            }
        }

        /// <summary>Gets the results for unconventional forecast.</summary>
        /// <param name="rateContainer">The data model for the rate.</param>
        /// <param name="cumContainer">The data model for the cumulative.</param>
        /// <param name="results">The analysis results.</param>
        /// <param name="chartAtts">The chart attributes.</param>
        /// <param name="curveDictionary">The curve dictionary.</param>
        /// <param name="excludedList">The excluded points list.</param>
        /// <param name="parameterDictionary">The parameter dictionary.</param>
        /// <param name="forecastPlan">The forecast plan.</param>
        /// <param name="forecastResult">The forecast results.</param>
        /// <returns>Whether or not the results were retrieved successfully.</returns>
        public bool FcstGetResults(
            DcaCurveContainer rateContainer,
            DcaCurveContainer cumContainer,
            AnalysisResults results,
            out Dictionary<string, string> chartAtts,
            out Dictionary<string, List<double>> curveDictionary,
            out List<bool> excludedList,
            out Dictionary<string, ForecastResultParameters> parameterDictionary,
            out IForecastPlan forecastPlan,
            out Velroren.Production.Ofm.Common.Models.ForecastResult forecastResult)
        {
            // Never assigned again below, so callers always receive null here.
            forecastResult = null;
            // Starts as the container's list. It is replaced below when its length does not match
            // the filtered history.
            excludedList = rateContainer.ExcludedPoints;
            // The dictionaries use case-insensitive keys, so lookups such as "fit_x" and "fit_X"
            // find the same curve.
            curveDictionary = new Dictionary<string, List<double>>(StringComparer.OrdinalIgnoreCase);
            parameterDictionary = new Dictionary<string, ForecastResultParameters>(StringComparer.OrdinalIgnoreCase);
            chartAtts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // The same plan object is refreshed from the template and returned to the caller, so
            // the template's settings are in it before packing.
            forecastPlan = rateContainer.ForecastPlanModel;
            rateContainer.Template.UpdateForecastPlan(forecastPlan);

            rateContainer.ThreePointCurve = null;

            // A missing rate series returns false with the dictionaries still empty and
            // forecastPlan already set.
            AnalysisResult resultData = results.Find(rateContainer.GetEntityPair(), rateContainer.RateVariable);
            if (resultData == null)
            {
                return false;
            }

            var historical = new List<ScatterSeriesItem>();
            // NaN and zero rates are dropped. Flag indices therefore refer to this filtered list,
            // not to the raw samples.
            for (int j = 0; j < resultData.SampleTimes.Count; j++)
            {
                var val = (double)resultData.ValuesAsObjects[j];
                if (double.IsNaN(val) || val.IsEqual(0))
                {
                    continue;
                }

                var sample =
                    new ScatterSeriesItem
                        {
                            XValue = resultData.SampleTimes[j].ToOADate(),
                            YValue = val,
                            Date = resultData.SampleTimes[j],
                            ElapsedTime = resultData.ElapsedTime[j]
                        };
                historical.Add(sample);
            }

            // The cumulative series is looked up for the same entity pair. If it is missing the
            // method returns false before any curve is added.
            resultData = results.Find(rateContainer.GetEntityPair(), rateContainer.CumVariable);
            if (resultData == null)
            {
                return false;
            }

            // The same NaN and zero filter is applied, so the cumulative points can differ in
            // count from the rate points.
            var historicalCum = new List<ScatterSeriesItem>();
            for (int j = 0; j < resultData.SampleTimes.Count; j++)
            {
                var val = (double)resultData.ValuesAsObjects[j];
                if (double.IsNaN(val) || val.IsEqual(0))
                {
                    continue;
                }

                var sample =
                    new ScatterSeriesItem
                        {
                            XValue = resultData.SampleTimes[j].ToOADate(),
                            YValue = val,
                            Date = resultData.SampleTimes[j],
                            ElapsedTime = resultData.ElapsedTime[j]
                        };
                historicalCum.Add(sample);
            }

            // X values are OLE Automation dates, which is why the x axis is declared DateTime
            // below.
            curveDictionary.Add("hist_X", historical.Select(s => s.XValue).ToList());
            curveDictionary.Add("hist_Y", historical.Select(s => s.YValue).ToList());

            // Flags that do not line up one-to-one with the filtered points are discarded. For
            // example, 10 saved flags against 9 points become 9 false flags, so every point is
            // included.
            if (excludedList.Count != historical.Count)
            {
                excludedList = Enumerable.Repeat(false, historical.Count).ToList();
            }

            for (int j = 0; j < historical.Count; j++)
            {
                historical[j].IsExcluded = excludedList[j];
            }

            double fcastPeriod = rateContainer.ForecastPeriod;
            double rateLimit = rateContainer.RateLimit;

            // Runs the calculator for the container's forecast type and returns the full rate and
            // cumulative curves, both history and forecast.
            ReadForecast(
                rateContainer,
                rateContainer.DcaSummaryResult.Results,
                historical,
                historicalCum,
                rateContainer.ForecastType,
                excludedList,
                out var forecast,
                out var cumulative,
                fcastPeriod,
                rateLimit);

            // Split the curves
            var lastXValue = historical.LastOrDefault()?.XValue ?? double.MaxValue;
            // Points at or before the last historical date form the fit and later points form the
            // working forecast. With no history the split value is double.MaxValue, so everything
            // falls into the fit part.
            var split = SplitCurve(forecast, lastXValue);
            curveDictionary.Add("fit_X", split.Item1);
            curveDictionary.Add("fit_Y", split.Item2);
            curveDictionary.Add("wkFcst_X", split.Item3);
            curveDictionary.Add("wkFcst_Y", split.Item4);

            // The cumulative curve is split at the same date as the rate curve, so both have the
            // same fit/forecast boundary.
            var splitCum = SplitCurve(cumulative, lastXValue);
            curveDictionary.Add("histCum_X", splitCum.Item1);
            curveDictionary.Add("histCum_Y", splitCum.Item2);
            
            // The last cumulative value at or before the last historical date, or 0 when that part
            // is empty.
            var lastCumValue = splitCum.Item2.LastOrDefault();
            curveDictionary.Add("wkFcstCum_X", splitCum.Item3);
            // The forecast cumulative is rebased to volume added after history. For example, a
            // last historical cum of 1200 and a forecast cum of 1500 give 300.
            curveDictionary.Add("wkFcstCum_Y", splitCum.Item4.Select(v => v - lastCumValue).ToList());

            chartAtts.Add("xAxisType", "DateTime");

            // Called before packing, so the packed values are read after the reset.
            rateContainer.DcaSummaryResult.Results.ResetForceToDefault();
            // Packs the current double-valued results, replacing values with the user's plan
            // estimates where enabled.
            var wkHistParams =
                PackForecastResultParameters(rateContainer, forecastPlan, rateContainer.DcaSummaryResult.Results);

            parameterDictionary.Add("wkHistParms", wkHistParams);

            // Passes the last fitted cumulative as the historic baseline for the Reserves@Date
            // calculation.
            BuildSavedUnconventionalParameters(rateContainer, cumulative, splitCum.Item2.LastOrDefault());
            return true;
        }

        /// <summary>
        /// Updates the saved results' Cum Prod, ReportDate, Reserves@Date and CumProd@Date rows
        /// from the calculated cumulative curve. It does nothing when there are no points or no
        /// saved parameters.
        /// </summary>
        private void BuildSavedUnconventionalParameters(
            DcaCurveContainer rateContainer,
            List<ScatterSeriesItem> cumPoints,
            double lastHistoricCum)
        {
            if (cumPoints.Count == 0)
            {
                return;
            }

            var parameters = rateContainer?.DcaSummaryResult?.SavedResults?.Parameters;
            if (parameters == null)
            {
                return;
            }

            // Both value slots of Cum Prod get the final cumulative point's value.
            if (parameters.TryGetValue("Cum Prod", out ForecastParameterRow cumParameter))
            {
                cumParameter.SetValue(cumPoints.Last().Value, 0);
                cumParameter.SetValue(cumPoints.Last().Value, 1);
            }

            // The remaining updates all need a report date, so a missing or non-DateTime
            // ReportDate ends the method after Cum Prod.
            if (!parameters.TryGetValue("ReportDate", out var reportDateParameter))
            {
                return;
            }

            if (!(reportDateParameter?.Value0 is DateTime))
            {
                return;
            }

            var reportDate = (DateTime)reportDateParameter.Value0;
            var dates = cumPoints.Select(x => x.Date).ToArray();
            var monthYearEqualityComparer = new MonthYearComparer();
            // Array.BinarySearch needs the dates sorted consistently with MonthYearComparer. A
            // negative result means no match, and the range checks below then skip the report-date
            // values.
            var reportDateIndex = Array.BinarySearch(dates, reportDate, monthYearEqualityComparer);

            foreach (var parameter in parameters.Values)
            {
                if (parameter == null)
                {
                    continue;
                }

                // Set the Report Date to be the same as what the user gave
                if (parameter.Name == "ReportDate")
                {
                    // Writes the report date back into slot 0 of its own row.
                    parameter.SetValue(reportDate, 0);
                }

                if (parameter.Name == "Reserves@Date" &&
                    reportDateIndex >= 0 && reportDateIndex < cumPoints.Count)
                {
                    // Reserves at the report date are the cumulative there minus the last historic
                    // cumulative. For example, 5000 - 3200 = 1800.
                    parameter.SetValue(cumPoints[reportDateIndex].Value - lastHistoricCum, 0);
                }

                if (parameter.Name == "CumProd@Date" &&
                    reportDateIndex >= 0 && reportDateIndex < cumPoints.Count)
                {
                    // Stores the unadjusted cumulative at the matched report-date point.
                    parameter.SetValue(cumPoints[reportDateIndex].Value, 0);
                }
            }
        }

        /// <summary>Splits a curve into two lists.</summary>
        /// <param name="curveItems">List of curve points.</param>
        /// <param name="xValue">Xvalue to split on.</param>
        /// <returns>Two lists of data.</returns>
        private Tuple<List<double>, List<double>, List<double>, List<double>> SplitCurve(
            List<ScatterSeriesItem> curveItems, double xValue)
        {
            // Returns the X and Y lists for the part up to the split value and the part after it.
            // A point with a NaN X or Y is dropped from both.
            var firstPartXValues = new List<double>();
            var firstPartYValues = new List<double>();
            var secondPartXValues = new List<double>();
            var secondPartYValues = new List<double>();

            foreach (ScatterSeriesItem s in curveItems)
            {
                if (double.IsNaN(s.XValue) || double.IsNaN(s.YValue))
                {
                    continue;
                }

                // The boundary is inclusive. With a split value of 44000, points at 43990 and
                // 44000 go to the first part and a point at 44031 goes to the second.
                if (s.XValue <= xValue)
                {
                    firstPartXValues.Add(s.XValue);
                    firstPartYValues.Add(s.YValue);
                }
                else
                {
                    secondPartXValues.Add(s.XValue);
                    secondPartYValues.Add(s.YValue);
                }
            }

            return new Tuple<List<double>, List<double>, List<double>, List<double>>(
                firstPartXValues,
                firstPartYValues,
                secondPartXValues,
                secondPartYValues);
        }

        /// <summary>Packages the result parameters.</summary>
        /// <param name="container">The data model for the curve.</param>
        /// <param name="forecastPlan">Type of the forecast.</param>
        /// <param name="rowContainer">The parameters.</param>
        /// <returns>A package of parameters.</returns>
        private ForecastResultParameters PackForecastResultParameters(
            DcaCurveContainer container,
            IForecastPlan forecastPlan,
            ForecastParameterRowContainer rowContainer)
        {
            // Only double-typed rows become ForecastParameters. Rows of other types only matter
            // here if they are "End by".
            var parameters = new List<ForecastParameter>();
            // Time is the default. It changes to Rate only when the "End by" row reads "Rate".
            var fcastEndBy = ForecastEndBy.Time;

            foreach (ForecastParameterRow param in rowContainer.Parameters.Values)
            {
                if (param.Type == typeof(double))
                {
                    // The constructor is chosen at run time by the argument types, including
                    // non-public ones. A changed ForecastParameter constructor signature fails
                    // only at run time with MissingMethodException. The name is passed twice and a
                    // null value becomes NaN.
                    var para = Activator.CreateInstance(
                        typeof(ForecastParameter),
                        BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                        null,
                        new object[] { param.Name, param.Name, param.GetValue(0) == null ? double.NaN : (double)param.GetValue(0), param.Unit },
                        System.Globalization.CultureInfo.InvariantCulture) as ForecastParameter;

                    // Plan overrides replace the calculated value before the parameter is added.
                    UpdateDefinedUnconventionalParameters(container, forecastPlan, para, param);

                    parameters.Add(para);
                }

                if (param.Name == "End by" && param.GetValue(0) != null
                                           && (string)param.GetValue(0) == "Rate")
                {
                    fcastEndBy = ForecastEndBy.Rate;
                }
            }

            // Reserve comes from the saved results, not the working ones. When the row or its
            // value is absent, NaN is used.
            container.DcaSummaryResult.SavedResults.Parameters.TryGetValue("Reserve", out var reserveParam);
            // A single segment holding the plan's method, 0 and all packed parameters, built
            // through the same run-time constructor lookup.
            var fcastSegment = Activator.CreateInstance(
                typeof(ForecastSegment), 
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                    null,
                    new object[] {forecastPlan.Method, 0, parameters, reserveParam?.GetValue(0) ?? double.NaN },
                    System.Globalization.CultureInfo.InvariantCulture) as ForecastSegment;

            // The value of the parameter named EUR is passed as the end-time argument.
            var endTime = parameters.Find(x => x.Name == "EUR").ToNonNullValue();
            // The phase is cast to NamedWorkspaceItem for its name. The timestamp comes from
            // GetTimeStamp and the last historical cum values come from the rows updated by
            // CalculateDcaData.
            var result = Activator.CreateInstance(
                typeof(ForecastResultParameters),
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                    null,
                    new object[] { ((NamedWorkspaceItem)container.ForecastPhase).Name, GetTimeStamp(rowContainer), rowContainer.LastModifiedBy, new List<ForecastSegment>() { fcastSegment }, endTime, fcastEndBy, rowContainer.LastHistCumDate, rowContainer.LastHistCum },
                    System.Globalization.CultureInfo.InvariantCulture) as ForecastResultParameters;
            return result;
        }

        /// <summary>
        /// Overrides are matched by row name against the sub-plan for the results' DcaType: Duong,
        /// power-law exponential and stretched exponential. Arps and other types leave the
        /// calculated value unchanged.
        /// </summary>
        private static void UpdateDefinedUnconventionalParameters(
            DcaCurveContainer container,
            IForecastPlan forecastPlan,
            ForecastParameter para,
            ForecastParameterRow parameter)
        {
            // allows for the packed parameters to use user estimates where used
            if (!(forecastPlan is ForecastPlan fcastPlan))
            {
                // Only the concrete ForecastPlan exposes the per-method sub-plans read below.
                return;
            }

            if (para == null)
            {
                return;
            }

            if (container?.DcaSummaryResult?.Results == null)
            {
                return;
            }

            // The method type comes from the working results, not from the plan, so the results
            // decide which sub-plan is consulted.
            switch (container.DcaSummaryResult.Results.DcaType)
            {
                case ForecastTypeOptions.Duong:
                    // For Duong only qinf can be overridden, and only when the plan's UseQinf flag
                    // is set.
                    if (parameter.Name == "qinf" && fcastPlan.DuongPlan.UseQinf)
                    {
                        para.Value = fcastPlan.DuongPlan.Qinf;
                    }

                    break;
                case ForecastTypeOptions.PowerLawExponential:
                    // Each of qi, Dinf, Di and n is overridden independently by its own Use flag.
                    if (parameter.Name == "qi" && fcastPlan.PowerLawPlan.UseQi)
                    {
                        para.Value = fcastPlan.PowerLawPlan.Qi;
                    }

                    if (parameter.Name == "Dinf" && fcastPlan.PowerLawPlan.UseDinf)
                    {
                        para.Value = fcastPlan.PowerLawPlan.Dinf;
                    }

                    if (parameter.Name == "Di" && fcastPlan.PowerLawPlan.UseDi)
                    {
                        para.Value = fcastPlan.PowerLawPlan.Di;
                    }

                    if (parameter.Name == "n" && fcastPlan.PowerLawPlan.UseN)
                    {
                        para.Value = fcastPlan.PowerLawPlan.N;
                    }

                    break;
                case ForecastTypeOptions.StretchedExponential:
                    // The name "n" also appears under power law. The switch on DcaType decides
                    // which plan's N applies.
                    if (parameter.Name == "qi" && fcastPlan.SepdPlan.UseQi)
                    {
                        para.Value = fcastPlan.SepdPlan.Qi;
                    }

                    if (parameter.Name == "Tau" && fcastPlan.SepdPlan.UseTau)
                    {
                        para.Value = fcastPlan.SepdPlan.Tau;
                    }

                    if (parameter.Name == "n" && fcastPlan.SepdPlan.UseN)
                    {
                        para.Value = fcastPlan.SepdPlan.N;
                    }

                    break;
            }
        }

        /// <summary>
        /// Values below 100000 are read as OLE Automation dates, for example 44197 gives 1 Jan
        /// 2021. Larger values go through DateUtilities as OFM dates. NaN or any conversion
        /// exception falls back to today's date.
        /// </summary>
        private DateTime GetTimeStamp(ForecastParameterRowContainer rowContainer)
        {
            try
            {
                if (double.IsNaN(rowContainer.ForecastDate))
                {
                    return DateTime.Today;
                }

                return rowContainer.ForecastDate < 100000
                           ? DateTime.FromOADate(rowContainer.ForecastDate)
                           : DateUtilities.OfmDateToDateTime(rowContainer.ForecastDate);
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// Runs CalculateDcaData and unpacks its tuple into the forecast and cumulative out
        /// parameters. The argument forecastLimit is the forecast period from FcstGetResults.
        /// </summary>
        private void ReadForecast(
            DcaCurveContainer container,
            ForecastParameterRowContainer results,
            List<ScatterSeriesItem> historical,
            List<ScatterSeriesItem> historicalCum,
            ForecastTypeOptions forecastType,
            List<bool> excludedList,
            out List<ScatterSeriesItem> forecast,
            out List<ScatterSeriesItem> cumulative,
            double forecastLimit,
            double rateLimit)
        {
            Tuple<List<ScatterSeriesItem>, List<ScatterSeriesItem>> dcaData =
                CalculateDcaData(
                    container,
                    results,
                    historical,
                    historicalCum,
                    forecastType,
                    excludedList,
                    forecastLimit,
                    rateLimit);
            forecast = dcaData.Item1;
            cumulative = dcaData.Item2;
        }

        private Tuple<List<ScatterSeriesItem>, List<ScatterSeriesItem>> CalculateDcaData(
            DcaCurveContainer container,
            ForecastParameterRowContainer results,
            List<ScatterSeriesItem> historical,
            List<ScatterSeriesItem> historicalCum,
            ForecastTypeOptions forecastTypeOption,
            List<bool> excludedList,
            double forecastLimit,
            double rateLimit)
        {
            // These empty lists are returned on every early exit, so callers always get two
            // non-null lists.
            var data = new Tuple<List<ScatterSeriesItem>, List<ScatterSeriesItem>>(
                new List<ScatterSeriesItem>(),
                new List<ScatterSeriesItem>());

            if (historical == null || historical.Count <= 0)
            {
                return data;
            }

            List<ScatterSeriesItem> cumHistData = historicalCum;

            // A copy of every historical point, excluded ones included. unFiltered below holds
            // only the points used for the fit.
            var filteredHistorical = historical.ToList();

            var firstItem = filteredHistorical.FirstOrDefault();
            if (firstItem == null)
            {
                return data;
            }

            var histStartTime = firstItem.Date;

            var template = container.Template;

            var unFiltered = new List<ScatterSeriesItem>();
            // Flags are applied only when there is one per historical point. Otherwise every
            // non-NaN point is used.
            var excludeList = excludedList != null && (excludedList.Count == historical.Count);

            for (int i = 0; i < historical.Count; i++)
            {
                if (double.IsNaN(historical[i].YValue))
                {
                    continue;
                }

                if (!excludeList || !excludedList[i])
                {
                    unFiltered.Add(historical[i]);
                }
            }

            // When every point is excluded, no curve is built and the empty lists are returned.
            var startItem = unFiltered.FirstOrDefault();
            if (startItem == null)
            {
                return data;
            }

            // Can be later than histStartTime when leading points are excluded, so fitting starts
            // at the first included point.
            var calcStartTime = startItem.Date;

            var rateUnit = container.RateVariable.DisplayUnitsWithMultiplierName;
            var cumUnit = container.CumVariable.DisplayUnitsWithMultiplierName;
            var lastItem = historical.LastOrDefault();
            if (lastItem != null)
            {
                var lastCumItem = cumHistData?.LastOrDefault();
                if (lastCumItem != null)
                {
                    // This writes onto the shared results, and SaveDcaResults copies these values
                    // into the saved ForecastResult.
                    results.LastHistCumDate = lastCumItem.Date;
                    results.LastHistCum = lastCumItem.YValue;
                }
                
                // Each case creates its calculator field only once and passes the same arguments.
                // Cumulative history is limited to dates on or before the last rate sample.
                switch (forecastTypeOption)
                {
                    case ForecastTypeOptions.Arps:
                        arpsCalc = arpsCalc ?? new OfmArpsCalculation();
                        var builder1 =
                            new DeclineCurveBuilder<ArpsParameters>(
                                arpsCalc,
                                filteredHistorical,
                                cumHistData?.Where(x => x.Date <= lastItem.Date),
                                unFiltered,
                                results,
                                forecastLimit,
                                rateLimit,
                                histStartTime,
                                calcStartTime,
                                rateUnit,
                                cumUnit,
                                container.Factor,
                                template);
                        data = BuildDcaCurve(builder1);
                        break;
                    case ForecastTypeOptions.Duong:
                        duongCalc = duongCalc ?? new OfmDuongCalculation();
                        var builder2 =
                            new DeclineCurveBuilder<DuongParameters>(
                                this.duongCalc,
                                filteredHistorical,
                                cumHistData?.Where(x => x.Date <= lastItem.Date),
                                unFiltered,
                                results,
                                forecastLimit,
                                rateLimit,
                                histStartTime,
                                calcStartTime,
                                rateUnit,
                                cumUnit,
                                container.Factor,
                                template);
                        data = BuildDcaCurve(builder2);
                        break;
                    case ForecastTypeOptions.StretchedExponential:
                        sepdCalc = sepdCalc ?? new OfmStretchedExponentialCalculation();
                        var builder3 =
                            new DeclineCurveBuilder<SepdParameters>(
                                sepdCalc,
                                filteredHistorical,
                                cumHistData?.Where(x => x.Date <= lastItem.Date),
                                unFiltered,
                                results,
                                forecastLimit,
                                rateLimit,
                                histStartTime,
                                calcStartTime,
                                rateUnit,
                                cumUnit,
                                container.Factor,
                                template);
                        data = BuildDcaCurve(builder3);
                        break;
                    case ForecastTypeOptions.PowerLawExponential:
                        powerlawCalc = powerlawCalc ?? new OfmPowerLawExponentialCalculation();
                        var builder4 =
                            new DeclineCurveBuilder<PowerlawParameters>(
                                powerlawCalc,
                                filteredHistorical,
                                cumHistData?.Where(x => x.Date <= lastItem.Date),
                                unFiltered,
                                results,
                                forecastLimit,
                                rateLimit,
                                histStartTime,
                                calcStartTime,
                                rateUnit,
                                cumUnit,
                                container.Factor,
                                template);
                        data = BuildDcaCurve(builder4);
                        break;
                    default:
                        // An unrecognised forecast type falls back to the Arps calculator.
                        arpsCalc = arpsCalc ?? new OfmArpsCalculation();
                        var builder5 =
                            new DeclineCurveBuilder<ArpsParameters>(
                                arpsCalc,
                                filteredHistorical,
                                cumHistData?.Where(x => x.Date <= lastItem.Date),
                                unFiltered,
                                results,
                                forecastLimit,
                                rateLimit,
                                histStartTime,
                                calcStartTime,
                                rateUnit,
                                cumUnit,
                                container.Factor,
                                template);
                        data = BuildDcaCurve(builder5);
                        break;
                }
            }

            return data;
        }

        /// <summary>
        /// Copies the builder's rate and cumulative result sequences into lists. A null builder
        /// gives two empty lists.
        /// </summary>
        private Tuple<List<ScatterSeriesItem>, List<ScatterSeriesItem>> BuildDcaCurve<T>(
            DeclineCurveBuilder<T> builder)
            where T : ParameterBase, new()
        {
            var forecast = builder != null ? builder.DcaResultData.ToList() : new List<ScatterSeriesItem>();
            var cumulative = builder != null ? builder.DcaAccumulativeResultData.ToList() : new List<ScatterSeriesItem>();
            return new Tuple<List<ScatterSeriesItem>, List<ScatterSeriesItem>>(forecast, cumulative);
        }
    }
}
