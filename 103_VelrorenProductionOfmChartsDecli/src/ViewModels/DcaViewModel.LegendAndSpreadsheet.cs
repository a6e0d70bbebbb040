/*
 * Builds the forecast legend tree and the per-forecast result spreadsheets for the decline-curve
 * view model. GenerateForecastLegend walks each rate container that has working forecast items and
 * pairs it with the cumulative container that has the same request key. It has
 * GenerateResultSpreadsheet fill that container's DcaSummaryResult with merged rows, then groups
 * the results two levels deep by case, phase or entity into DcaLegendViewModel.LegendTree. Each
 * spreadsheet comes from several curves merged into one row dictionary: rate forecasts key rows by
 * calendar day, ratio forecasts by X value, and each Add helper fills its own columns of the
 * shared rows.
 */
namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using System.Windows.Input;
    using Charts.Common;
    using Charts.Common.Controls;
    using Charts.Common.Helpers;
    using Charts.Common.Interfaces;
    using Charts.Common.Models;
    using Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common.Legend;
    using Charts.CustomSeries.LineChartControl;
    using Charts.CustomSeries.LineChartControl.ViewModels;
    using Charts.DeclineCurves.Models;
    using Charts.DeclineCurves.Utility;
    using Charts.DeclineCurves.ViewModels;
    using DockLegend.Controls;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Infragistics.Windows.Editors;
    using Models;
    using Utility;


    public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding
    {
        /// <summary>
        /// Appends the color-by and size-by variable entries of a container to a legend subtitle,
        /// in that order, after a single divider when either is enabled.
        /// </summary>
        private void AddDimensionLegendItems(CurveContainer container, Api.PlugIn.Analysis analysis, LegendSubTitle variableTitle)
        {
            // Containers without a dimensions view model contribute nothing, not even the divider.
            if (container.DimensionsViewModel == null)
            {
                return;
            }

            if (container.DimensionsViewModel.IsSizeByVariableEnabled || container.DimensionsViewModel.IsColorByVariableEnabled)
            {
                variableTitle.AddItem(new LegendDivider(1.0));
            }

            // Falls back to the complete variable name when no legend view model is set, so the
            // models always get a naming style.
            var type = LegendViewModel?.VariableTitleType ?? VariableNameType.Complete;

            if (container.DimensionsViewModel.IsColorByVariableEnabled)
            {
                var colorByVariable = new ColorByVariableModel(container.DimensionsViewModel, analysis, type);
                variableTitle.AddItem(colorByVariable);
            }

            if (container.DimensionsViewModel.IsSizeByVariableEnabled)
            {
                var sizeByVariable = new SizeByVariableModel(container.DimensionsViewModel, analysis, type);
                variableTitle.AddItem(sizeByVariable);
            }
        }

        //// ***Used for Forecast ***
        //// 0 = casename
        //// 1 = phase
        //// 2 = entity
        public void GenerateForecastLegend()
        {
            // The tree is rebuilt from scratch on each call, so titles from an earlier grouping
            // option never linger.
            DcaLegendViewModel.LegendTree.Clear();

            var resultList = new List<DcaSummaryResult>();

            // Only rate containers drive the legend; cumulative containers are looked up per rate
            // container and used only for the spreadsheet.
            foreach (var rateContainer in MultiChartViewModels.ToRateContainers())
            {
                // A rate container with no working forecast items is skipped entirely: it gets no
                // spreadsheet refresh and no legend entry.
                if (rateContainer?.WorkingForecastCurve?.CurveItems == null)
                {
                    continue;
                }

                // The matching cumulative container may be absent; FirstOrDefault then yields
                // null, which GenerateResultSpreadsheet tolerates through its null-conditional
                // reads.
                var cumContainer = MultiChartViewModels.ToContainers()
                    .OfType<DcaCurveContainer>()
                    .Where(x => x.ContainerType == CurveContainerType.Cumulative)
                    .Where(x => x.Request.Key == rateContainer.Request.Key)
                    .FirstOrDefault();

                // The spreadsheet is refreshed before the result is collected, so the legend items
                // carry the rows just computed; it is a no-op unless DcaTabIndex is 2.
                GenerateResultSpreadsheet(rateContainer, cumContainer);

                resultList.Add(rateContainer.DcaSummaryResult);
            }

            // Outer key is the group title, middle key the subtitle, and the sorted list orders
            // the legend items within a subtitle by their display key.
            Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>> grouping;

            switch (SelectedGroupOption)
            {
                case DcaGroupOptions.Case:
                    grouping = GroupByCase(resultList);
                    break;

                case DcaGroupOptions.Phase:
                    grouping = GroupByPhase(resultList);
                    break;

                case DcaGroupOptions.Entity:
                    grouping = GroupByEntity(resultList);
                    break;

                // Any unrecognised option falls back to grouping by case.
                default:
                    grouping = GroupByCase(resultList);
                    break;
            }

            foreach (var key in grouping.Keys)
            {
                // Each title is identified by the group key joined with this view model's Id;
                // subtitles below use the group key, subtitle key and Id.
                var grpTitle = new LegendTitle(key, key + Id);

                foreach (var innerKey in grouping[key].Keys)
                {
                    var grpColor = new LegendSubTitle(innerKey, key + innerKey + Id)
                    {
                        IsVisible = true,
                        ShowSubtitle = false,
                        UseSubtitleHeaders = false,
                    };

                    // Items come out in the SortedList's key order, which is the display title
                    // followed by the template name.
                    foreach (var itemKey in grouping[key][innerKey].Values)
                    {
                        var parameterList = new List<ForecastParameterRowContainer>();

                        // The saved database row is listed before the working row when both are
                        // shown; the saved one is only offered if a saved result exists.
                        if (ShowScheduleDatabase && itemKey.HasSavedResult)
                        {
                            parameterList.Add(itemKey.SavedResults);
                        }

                        if (ShowScheduleWorking)
                        {
                            parameterList.Add(itemKey.Results);
                        }

                        // The list is assigned even when empty, so a result hidden by both
                        // switches loses any earlier parameter values.
                        itemKey.ForecastParameterValues = parameterList;

                        // A result with no parameter rows to show is left out of the legend, and
                        // subtitles and titles that end up empty are dropped the same way.
                        if (parameterList.Count > 0)
                        {
                            grpColor.AddItem(itemKey);
                        }
                    }

                    if (grpColor.ItemsCount > 0)
                    {
                        grpTitle.AddItem(grpColor);
                    }
                }

                if (grpTitle.ItemsCount > 0)
                {
                    DcaLegendViewModel.LegendTree.AddItem(grpTitle);
                }
            }

            // The event fires once after the whole tree is built, not per item.
            DcaLegendViewModel.TriggerLegendTreeEvent();
            legendFullyUpdated = true;
        }

        /// <summary>
        /// Dispatches on the active tab: tab 1 refreshes schedules without a full rebuild, tab 2
        /// rebuilds the forecast legend, and any other tab does nothing.
        /// </summary>
        public void UpdateForecastLegend()
        {
            if (DcaTabIndex == 1)
            {
                UpdateSchedules(false);
            }

            if (DcaTabIndex == 2)
            {
                GenerateForecastLegend();
            }
        }

        /// <summary>
        /// Groups results as case, then phase, then a sorted list keyed by display title plus
        /// template name. Each result's DisplayTitle is overwritten with the fields not used for
        /// grouping. Null case or phase names make the Dictionary calls throw.
        /// </summary>
        private Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>> GroupByCase(List<DcaSummaryResult> list)
        {
            var groupResult = new Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>>();

            foreach (var dcaSummaryResult in list)
            {
                // Example: phase Oil, entity W1 and type Arps give the title Oil/W1/Arps; with
                // template T the sort key is Oil/W1/ArpsT.
                dcaSummaryResult.DisplayTitle =
                    $"{dcaSummaryResult.Results.PhaseName}/{dcaSummaryResult.Results.EntityDisplayName}/{dcaSummaryResult.Results.DcaType}";
                string key = dcaSummaryResult.DisplayTitle + dcaSummaryResult.Results.TemplateName;

                // Three paths: the case and phase both exist, only the case exists, or neither
                // exists yet; the last two start a new sorted list holding this result.
                if (groupResult.ContainsKey(dcaSummaryResult.Results.CaseName))
                {
                    var secondLevelList = groupResult[dcaSummaryResult.Results.CaseName];

                    if (secondLevelList.ContainsKey(dcaSummaryResult.Results.PhaseName))
                    {
                        var groupList = groupResult[dcaSummaryResult.Results.CaseName][dcaSummaryResult.Results.PhaseName];

                        // When two results produce the same key, the first one kept wins and later
                        // ones are silently left out, though their DisplayTitle has already been
                        // rewritten.
                        if (!groupList.ContainsKey(key))
                        {
                            groupList.Add(key, dcaSummaryResult);
                        }
                    }
                    else
                    {
                        var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };
                        secondLevelList.Add(dcaSummaryResult.Results.PhaseName, groupList);
                        groupResult[dcaSummaryResult.Results.CaseName] = secondLevelList;
                    }
                }
                else
                {
                    var secondLevelList = new Dictionary<string, SortedList<string, DcaSummaryResult>>();
                    var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };

                    secondLevelList.Add(dcaSummaryResult.Results.PhaseName, groupList);
                    groupResult.Add(dcaSummaryResult.Results.CaseName, secondLevelList);
                }
            }

            return groupResult;
        }

        /// <summary>
        /// Same construction as GroupByCase with the levels swapped: phase first, then case. The
        /// title then carries case, entity and type, e.g. C1/W1/Arps.
        /// </summary>
        private Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>> GroupByPhase(List<DcaSummaryResult> list)
        {
            var groupResult = new Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>>();

            foreach (var dcaSummaryResult in list)
            {
                dcaSummaryResult.DisplayTitle =
                    $"{dcaSummaryResult.Results.CaseName}/{dcaSummaryResult.Results.EntityDisplayName}/{dcaSummaryResult.Results.DcaType}";

                string key = dcaSummaryResult.DisplayTitle + dcaSummaryResult.Results.TemplateName;

                // Lookups by phase, then case; a duplicate title plus template key keeps the first
                // result only.
                if (groupResult.ContainsKey(dcaSummaryResult.Results.PhaseName))
                {
                    var secondLevelList = groupResult[dcaSummaryResult.Results.PhaseName];

                    if (secondLevelList.ContainsKey(dcaSummaryResult.Results.CaseName))
                    {
                        var groupList = groupResult[dcaSummaryResult.Results.PhaseName][dcaSummaryResult.Results.CaseName];

                        if (!groupList.ContainsKey(key))
                        {
                            groupList.Add(key, dcaSummaryResult);
                        }
                    }
                    else
                    {
                        var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };
                        secondLevelList.Add(dcaSummaryResult.Results.CaseName, groupList);
                        groupResult[dcaSummaryResult.Results.PhaseName] = secondLevelList;
                    }
                }
                else
                {
                    var secondLevelList = new Dictionary<string, SortedList<string, DcaSummaryResult>>();
                    var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };

                    secondLevelList.Add(dcaSummaryResult.Results.CaseName, groupList);
                    groupResult.Add(dcaSummaryResult.Results.PhaseName, secondLevelList);
                }
            }

            return groupResult;
        }

        /// <summary>
        /// Same construction again with entity as the outer level and phase as the inner one; the
        /// title carries phase, case and type, e.g. Oil/C1/Arps.
        /// </summary>
        private Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>> GroupByEntity(List<DcaSummaryResult> list)
        {
            var groupResult = new Dictionary<string, Dictionary<string, SortedList<string, DcaSummaryResult>>>();

            foreach (var dcaSummaryResult in list)
            {
                dcaSummaryResult.DisplayTitle =
                    $"{dcaSummaryResult.Results.PhaseName}/{dcaSummaryResult.Results.CaseName}/{dcaSummaryResult.Results.DcaType}";

                string key = dcaSummaryResult.DisplayTitle + dcaSummaryResult.Results.TemplateName;

                // Outer lookup uses the entity display name, so entities with equal display names
                // share one group.
                if (groupResult.ContainsKey(dcaSummaryResult.Results.EntityDisplayName))
                {
                    var secondLevelList = groupResult[dcaSummaryResult.Results.EntityDisplayName];

                    if (secondLevelList.ContainsKey(dcaSummaryResult.Results.PhaseName))
                    {
                        var groupList = groupResult[dcaSummaryResult.Results.EntityDisplayName][dcaSummaryResult.Results.PhaseName];

                        if (!groupList.ContainsKey(key))
                        {
                            groupList.Add(key, dcaSummaryResult);
                        }
                    }
                    else
                    {
                        var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };
                        secondLevelList.Add(dcaSummaryResult.Results.PhaseName, groupList);
                        groupResult[dcaSummaryResult.Results.EntityDisplayName] = secondLevelList;
                    }
                }
                else
                {
                    var secondLevelList = new Dictionary<string, SortedList<string, DcaSummaryResult>>();
                    var groupList = new SortedList<string, DcaSummaryResult> { { key, dcaSummaryResult } };

                    secondLevelList.Add(dcaSummaryResult.Results.PhaseName, groupList);
                    groupResult.Add(dcaSummaryResult.Results.EntityDisplayName, secondLevelList);
                }
            }

            return groupResult;
        }

        /// <summary>
        /// Fills rateContainer.DcaSummaryResult with spreadsheet rows and an X-axis label. Rate
        /// forecasts merge rows by calendar day; ratio forecasts merge rows by the curve X value.
        /// It writes nothing unless the third tab is active.
        /// </summary>
        public void GenerateResultSpreadsheet(DcaCurveContainer rateContainer, DcaCurveContainer cumContainer)
        {
            if (DcaTabIndex != 2)
            {
                return;
            }

            // Each entry pairs a segment index with its start-to-end date range; these lists stay
            // empty unless the result is Arps.
            var workingSchedule = new List<Tuple<int, Charts.Common.Helpers.Range>>();
            var databaseSchedule = new List<Tuple<int, Charts.Common.Helpers.Range>>();
            if (rateContainer.DcaSummaryResult.IsRateForecast)
            {
                // decline
                var dictionary = new Dictionary<DateTime, OfmDcaSpreadsheetRow>();

                if (rateContainer.DcaSummaryResult.IsArps)
                {
                    BuildSchedule(rateContainer.DcaSummaryResult.Results, workingSchedule);
                }

                if (rateContainer.DcaSummaryResult.IsArpsSaved)
                {
                    BuildSchedule(rateContainer.DcaSummaryResult.SavedResults, databaseSchedule);
                }

                // Only the VS_Time_End analysis puts dates on the X axis; otherwise rows still
                // merge by day but display the numeric X value.
                var isXAxisDate = rateContainer.XAxisType == Api.Dca.ArpsAnalysisType.VS_Time_End;

                // Historical rate and cum are written first, so later forecast writers add their
                // columns to rows already keyed by those days.
                AddHistoricalCurveToSpreadsheet(isXAxisDate, dictionary, rateContainer.HistoricalCurve);
                AddHistoricalCumCurveToSpreadsheet(isXAxisDate, dictionary, cumContainer?.CumulativeCurve);

                // The historical fit is preferred while it has points; an empty or missing one
                // falls back to the full fit curve.
                AddFittedCurveToSpreadsheet(
                    isXAxisDate,
                    dictionary,
                    rateContainer.HistFitCurve?.CurveItems == null || rateContainer.HistFitCurve.CurveItems.Count == 0
                        ? rateContainer.FitCurve
                        : rateContainer.HistFitCurve);

                // Takes the last non-NaN cumulative value, e.g. points 100, 250, NaN give 250; it
                // is 0 when there is no cum container, curve, items or non-NaN point.
                var lastHistoricalPoint = cumContainer?.CumulativeCurve?.CurveItems?.LastOrDefault(x => !double.IsNaN(x.YValue))?.YValue;
                double lastHistoricalCum = lastHistoricalPoint ?? 0;

                if (double.IsNaN(lastHistoricalCum))
                {
                    lastHistoricalCum = 0;
                }

                // add working forecast line
                if (ShowDataSheetWorking)
                {
                    // The last historical cum is passed to both cum forecast writers, so working
                    // and database cum columns start from the same value.
                    AddWorkingForecastCurveToSpreadsheet(isXAxisDate, dictionary, rateContainer.WorkingForecastCurve, workingSchedule);
                    AddWorkingForecastCumCurveToSpreadsheet(isXAxisDate, dictionary, cumContainer?.CumulativeWkForecastCurve, lastHistoricalCum);
                }

                // add database forecast line
                if (ShowDataSheetDatabase && rateContainer.DcaSummaryResult.HasSavedResult)
                {
                    AddDatabaseForecastCurveToSpreadsheet(isXAxisDate, dictionary, rateContainer.DatabaseForecastCurve, databaseSchedule);
                    AddDatabaseForecastCumCurveToSpreadsheet(isXAxisDate, dictionary, cumContainer?.CumulativeDbForecastCurve, lastHistoricalCum);
                }

                // Rows are returned in X order, which differs from the dictionary's day-key order
                // when the X axis is not a date.
                rateContainer.DcaSummaryResult.ForeacastValues = dictionary.Values.OrderBy(x => x.XValue).ToList();

                // Date axes are labelled with the workspace default date variable; otherwise the
                // label is the cum variable's curve name, then its units on a second line.
                if (isXAxisDate)
                {
                    rateContainer.DcaSummaryResult.XValueLabel = DeclineCurvesAnalysis.WorkspaceService.GetDefaultDateVariable().Name;
                }
                else
                {
                    rateContainer.DcaSummaryResult.XValueLabel = $"{rateContainer.Request.ForecastTemplate.CumVariable.CurveName}\n{rateContainer.Request.ForecastTemplate.CumVariable.DisplayUnitsWithMultiplierName}";
                }
            }
            else
            {
                //// ratio
                var dictionary = new Dictionary<double, OfmDcaSpreadsheetRow>();

                // The historical curve goes through the working writer, so both share the ratio
                // columns, and working forecast points written next overwrite historical values at
                // the same X.
                AddWorkingRatioCurveToSpreadsheet(dictionary, rateContainer.HistoricalCurve, rateContainer.Request.ForecastPhase.Name);

                if (ShowDataSheetWorking)
                {
                    AddWorkingRatioCurveToSpreadsheet(dictionary, rateContainer.WorkingForecastCurve, rateContainer.Request.ForecastPhase.Name);
                }

                // Ratio fitting prefers the full fit curve and only uses the historical fit when
                // the fit curve is null, the opposite order of the rate path.
                AddFittedRatioCurveToSpreadsheet(dictionary, rateContainer.FitCurve != null ? rateContainer.FitCurve : rateContainer.HistFitCurve, rateContainer.Request.ForecastPhase.Name);

                if (ShowDataSheetDatabase && rateContainer.DcaSummaryResult.HasSavedResult)
                {
                    AddDatabaseRatioCurveToSpreadsheet(dictionary, rateContainer.DatabaseForecastCurve, rateContainer.Request.ForecastPhase.Name);
                }

                // Ratio rows are sorted by CumOil, which each ratio writer sets to the row's X
                // value.
                rateContainer.DcaSummaryResult.ForeacastValues = dictionary.Values.OrderBy(x => x.CumOil).ToList();
                rateContainer.DcaSummaryResult.XValueLabel = $"{rateContainer.Request.ForecastTemplate.CumVariable.CurveName}\n{rateContainer.Request.ForecastTemplate.CumVariable.DisplayUnitsWithMultiplierName}";
            }
        }

        /// <summary>
        /// Reads the ti and te parameter rows and adds one (index, date range) entry per usable
        /// segment to the given list. Missing parameters, a null row or start and end arrays of
        /// different length add nothing.
        /// </summary>
        private void BuildSchedule(ForecastParameterRowContainer parameterContainer, List<Tuple<int, Charts.Common.Helpers.Range>> schedules)
        {
            //// parameters
            if (parameterContainer.Parameters == null)
            {
                return;
            }

            if (!parameterContainer.Parameters.ContainsKey("ti"))
            {
                return;
            }

            if (!parameterContainer.Parameters.ContainsKey("te"))
            {
                return;
            }

            ForecastParameterRow timeInitial = parameterContainer.Parameters["ti"];
            ForecastParameterRow timeEnd = parameterContainer.Parameters["te"];

            if (timeInitial == null || timeEnd == null || timeInitial.Values.Length != timeEnd.Values.Length)
            {
                return;
            }

            // check for segments
            for (int i = 0; i < timeInitial.Values.Length; i++)
            {
                // A segment with a null start or end is skipped, but its index still counts, so
                // later entries keep their original segment numbers.
                if (timeInitial.Values[i] == null || timeEnd.Values[i] == null)
                {
                    continue;
                }

                // Start values are cast to DateTime, so a non-date value throws; starts at
                // DateTime.MaxValue or MinValue mark a segment without a real start and are
                // skipped. End values are not checked this way.
                if ((DateTime)timeInitial.Values[i] == DateTime.MaxValue || (DateTime)timeInitial.Values[i] == DateTime.MinValue)
                {
                    continue;
                }

                // Both bounds drop their time of day, e.g. a start at 10:30 becomes midnight of
                // the same day.
                var range = new Charts.Common.Helpers.Range(((DateTime)timeInitial.Values[i]).Date, ((DateTime)timeEnd.Values[i]).Date);
                schedules.Add(new Tuple<int, Charts.Common.Helpers.Range>(i, range));
            }
        }

        /// <summary>
        /// Writes one ratio curve into the rows keyed by X value, putting Y into the column chosen
        /// by the phase name.
        /// </summary>
        protected void AddWorkingRatioCurveToSpreadsheet(
            Dictionary<double, OfmDcaSpreadsheetRow> dictionary,
            ChartCurveViewModel curve,
            string phaseName)
        {
            if (curve == null)
            {
                return;
            }

            foreach (var point in curve.CurveItems)
            {
                OfmDcaSpreadsheetRow rowItem;
                var xValue = point.XValue;

                // Points at an existing X reuse that row, so curves written earlier at the same X
                // share it.
                if (!dictionary.TryGetValue(xValue, out rowItem))
                {
                    rowItem = new OfmDcaSpreadsheetRow();
                    dictionary.Add(xValue, rowItem);
                }

                rowItem.CumOil = xValue;
                // Matching is case-insensitive via ToUpper; any other phase name still creates the
                // row and sets CumOil but fills no ratio column.
                switch (phaseName.ToUpper())
                {
                    case "WOR":
                        rowItem.WOR = point.YValue;
                        // Excluded points keep their row but show NaN, so they appear as gaps
                        // instead of values.
                        if (point.IsExcluded)
                        {
                            rowItem.WOR = double.NaN;
                        }

                        break;

                    case "GOR":
                        rowItem.GOR = point.YValue;

                        if (point.IsExcluded)
                        {
                            rowItem.GOR = double.NaN;
                        }

                        break;

                    case "WCUT":
                        rowItem.Wcut = point.YValue;

                        if (point.IsExcluded)
                        {
                            rowItem.Wcut = double.NaN;
                        }

                        break;

                    case "OCUT":
                        rowItem.Ocut = point.YValue;

                        if (point.IsExcluded)
                        {
                            rowItem.Ocut = double.NaN;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Writes the database forecast Y into its own column for each X; the phase name plays no
        /// part and excluded points are written as they are.
        /// </summary>
        protected void AddDatabaseRatioCurveToSpreadsheet(Dictionary<double, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve, string phaseName)
        {
            if (curve == null)
            {
                return;
            }

            foreach (var point in curve.CurveItems)
            {
                OfmDcaSpreadsheetRow rowItem;
                var xValue = point.XValue;

                if (!dictionary.TryGetValue(xValue, out rowItem))
                {
                    rowItem = new OfmDcaSpreadsheetRow();
                    dictionary.Add(xValue, rowItem);
                }

                rowItem.CumOil = xValue;
                rowItem.DatabaseForecast = point.YValue;
            }
        }

        /// <summary>
        /// Like the working ratio writer but fills the fitted columns, and does not blank excluded
        /// points.
        /// </summary>
        protected void AddFittedRatioCurveToSpreadsheet(Dictionary<double, OfmDcaSpreadsheetRow> dictionary, ChartCurveViewModel curve, string phaseName)
        {
            if (curve == null)
            {
                return;
            }

            foreach (var point in curve.CurveItems)
            {
                OfmDcaSpreadsheetRow rowItem;
                var xValue = point.XValue;

                if (!dictionary.TryGetValue(xValue, out rowItem))
                {
                    rowItem = new OfmDcaSpreadsheetRow();
                    dictionary.Add(xValue, rowItem);
                }

                rowItem.CumOil = xValue;

                switch (phaseName.ToUpper())
                {
                    case "WOR":
                        rowItem.FittedWOR = point.YValue;
                        break;

                    case "GOR":
                        rowItem.FittedGOR = point.YValue;
                        break;

                    case "WCUT":
                        rowItem.FittedWcut = point.YValue;
                        break;

                    case "OCUT":
                        rowItem.FittedOcut = point.YValue;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes historical rate into rows keyed by the point's calendar day, creating rows as
        /// needed; several points on one day share a row and the last one wins.
        /// </summary>
        protected void AddHistoricalCurveToSpreadsheet(
            bool isXAxisDate,
            Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary,
            ChartCurveViewModel curve)
        {
            if (curve == null)
            {
                return;
            }

            foreach (var point in curve.CurveItems)
            {
                OfmDcaSpreadsheetRow rowItem;
                var date = point.Date.Date;
                // The key is always the day, but the displayed X is the day only on a date axis
                // and the point's numeric X otherwise.
                var xValue = isXAxisDate ? point.Date.Date : (object)point.XValue;

                if (!dictionary.TryGetValue(point.Date.Date, out rowItem))
                {
                    rowItem = new OfmDcaSpreadsheetRow();
                    dictionary.Add(point.Date.Date, rowItem);
                }

                rowItem.Date = date;
                rowItem.XValue = xValue;

                rowItem.HistoricalRate = point.YValue;
                // Historical rows are marked with working schedule 0.
                rowItem.WorkingSchedule = 0;

                // Excluded historical points stay as rows with NaN rate, so they keep their day
                // slot.
                if (point.IsExcluded)
                {
                    rowItem.HistoricalRate = double.NaN;
                }
            }
        }

        /// <summary>
        /// Writes historical cumulative values into the same day-keyed rows as the rate curve, so
        /// rate and cum from one day share a row.
        /// </summary>
        protected void AddHistoricalCumCurveToSpreadsheet(
            bool isXAxisDate,
            Dictionary<DateTime, OfmDcaSpreadsheetRow> dictionary,
            ChartCurveViewModel curve)
        {
            if (curve == null)
            {
                return;
            }

            foreach (var point in curve.CurveItems)
            {
                OfmDcaSpreadsheetRow rowItem;
                var date = point.Date.Date;
                var xValue = isXAxisDate ? point.Date.Date : (object)point.XValue;

                if (!dictionary.TryGetValue(point.Date.Date, out rowItem))
                {
                    rowItem = new OfmDcaSpreadsheetRow();
                    dictionary.Add(point.Date.Date, rowItem);
                }

                rowItem.Date = date;
                rowItem.XValue = xValue;

                // Excluded points get NaN; this does not change the last historical cum used for
                // forecasts, since that lookup only skips NaN Y values, not excluded ones.
                rowItem.HistoricalCum = point.YValue;

                if (point.IsExcluded)
                {
                    rowItem.HistoricalCum = double.NaN;
                }
            }
        }
    }
}
