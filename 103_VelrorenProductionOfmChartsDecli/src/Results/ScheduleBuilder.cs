/*
 * Builds the rows of a decline-curve schedule table as dynamic ExpandoObject rows, with one
 * property per column. ScheduleDataTable first derives the columns from the curve containers,
 * sorted by the selected grouping. It then adds a placeholder row, one row for each configured
 * parameter option whose parameter appears in any column's result, and one row for each variable
 * of the view model. BuildRow sends each option, by its row type, to a builder that fills the
 * columns; each value column is paired with a following units column whose name ends in "Units".
 * Numeric cells are turned into strings by FormatDouble, using the decimal count fixed at
 * construction. ParameterOption objects from the shared option list are changed in place (RowType,
 * Position) while rows are built.
 */
namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results
{
    #region Using Statements
    using Models;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.DataCache;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
    using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.TemplateModels;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Globalization;
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.TemplateManager.ViewModel;
    #endregion Using Statements

    /// <summary>
    /// Holds the inputs for one schedule table; each ScheduleDataTable call rebuilds columns and
    /// rows from them.
    /// </summary>
    public class ScheduleBuilder
    {
        /// <summary>
        /// Reads the decline rate format once from the plugin manager facade, so every later
        /// Di/DLim conversion in this builder uses the same target format.
        /// </summary>
        public ScheduleBuilder(List<DcaCurveContainer> containers, OfmListViewModel parameterOptions, int tableDecimal)
        {
            this.Containers = containers;
            this.ParameterOptions = parameterOptions;
            DeclineRateType = OfmServices.PluginManagerFacade.GetDeclineRateType();
            TableDecimal = tableDecimal;
        }

        /// <summary>
        /// Target format that Di and DLim values are converted to from nominal in
        /// BuildParameterRow.
        /// </summary>
        private DeclineRateFormat DeclineRateType { get; }
        /// <summary>
        /// Curve containers that supply columns; each can add up to four (database value and units,
        /// working value and units).
        /// </summary>
        private List<DcaCurveContainer> Containers { get; }

        /// <summary>
        /// Configured parameter rows; their order sets the order of parameter rows in the table,
        /// and entries are changed in place while rows are built.
        /// </summary>
        private OfmListViewModel ParameterOptions { get; }

        /// <summary>
        /// Gets the decimal value used in tables.
        /// </summary>
        private int TableDecimal { get; }

        public List<object> ScheduleDataTable(DcaViewModel dcaViewModel)
        {
            var columns = this.AddDataTableColumns(dcaViewModel);

            var list = new ExpandoCollection(columns);

            // Placeholder row whose options have UseRow false; it carries a null cell for every
            // column with a result.
            list.Add(BuildDummaryRow(columns));

            if (columns.Count >= 1)
            {
                // Used as a set: collects the union of parameter names over all columns, so an
                // option gets a row if at least one column has that parameter.
                Dictionary<string, string> allParameters = new Dictionary<string, string>();
                // Distinct usable report dates across the columns; only its count and single entry
                // are used below.
                var reportDates = new List<DateTime>();

                foreach (ScheduleColumnInfo column in columns)
                {
                    // The leading "Parameters" column has a null Result, so this check skips it.
                    if (column?.Result?.Parameters != null)
                    {
                        foreach (string parameterName in column.Result.Parameters.Keys)
                        {
                            if (!allParameters.ContainsKey(parameterName))
                            {
                                allParameters.Add(parameterName, parameterName);
                            }
                        }

                        ForecastParameterRow reportDateRow = null;
                        // Reads slot 0 of the ReportDate parameter; only DateTime values count,
                        // and DateTime.MinValue and DateTime.MaxValue are left out.
                        if (column.Result.Parameters.TryGetValue("ReportDate", out reportDateRow))
                        {
                            object reportDate = reportDateRow.Value0;
                            if (reportDate is DateTime reportDateTime)
                            {
                                if (reportDateTime != DateTime.MinValue && reportDateTime != DateTime.MaxValue &&
                                    !reportDates.Contains(reportDateTime))
                                {
                                    reportDates.Add(reportDateTime);
                                }
                            }
                        }
                    }
                }

                // For example, two columns sharing one date give one entry, so the reporting-date
                // titles show that date; two different dates leave this null and the titles stay
                // generic.
                DateTime? singleDate = null;

                if (reportDates.Count == 1)
                {
                    singleDate = reportDates.First();
                }

                // OfType drops list items that are not ParameterOption; options whose parameter no
                // column has produce no row.
                foreach (var parameterOption in ParameterOptions.OfType<ParameterOption>())
                {
                    if (allParameters.ContainsKey(parameterOption.Parameter))
                    {
                        // Forces "Fit Method" to a historical parameter row and "Cum Prod" to the
                        // historical position; these changes stay on the shared option objects.
                        if (parameterOption.Parameter == "Fit Method")
                        {
                            parameterOption.RowType = ParameterType.Parameter;
                            parameterOption.Position = SchedulePosition.Historical;
                        }
                        else if (parameterOption.Parameter == "Cum Prod")
                        {
                            parameterOption.Position = SchedulePosition.Historical;
                        }

                        this.BuildRow(list, columns, parameterOption, singleDate);
                    }
                }

                // Each view-model variable gets a new option of Variable type titled with the
                // variable name, so BuildVariableRow looks the variable up by that title; no date
                // is passed.
                foreach (ContainerVariableViewModel variable in dcaViewModel.Variables)
                {
                    var parameterOption = new ParameterOption(new ParameterOptionModel())
                    {
                        IsValid = true,
                        RowType = ParameterType.Variable,
                        UseRow = true,
                        Title = variable.VariableName
                    };

                    this.BuildRow(list, columns, parameterOption, null);
                }
            }

            return list;
        }

        /// <summary>
        /// Gives no cell to columns without a result, which includes the leading "Parameters"
        /// column.
        /// </summary>
        private object BuildDummaryRow(List<ScheduleColumnInfo> columns)
        {
            ExpandoObject dummyRow = new ExpandoObject();
            dummyRow.AddProperty("Options", new ParameterOption(new ParameterOptionModel { UseRow = false }));
            dummyRow.AddProperty("Parameter", string.Empty);
            foreach (var column in columns)
            {
                if (column.Result != null)
                {
                    dummyRow.AddProperty(column.ColumnName, null);
                }
            }

            return dummyRow;
        }

        /// <summary>
        /// Builds the column list: first a "Parameters" column, then for each sorted container an
        /// optional database pair and an optional working pair.
        /// </summary>
        private List<ScheduleColumnInfo> AddDataTableColumns(DcaViewModel dcaViewModel)
        {
            List<ScheduleColumnInfo> generatedColumns = new List<ScheduleColumnInfo>();
            List<DcaCurveContainer> sortedListDcaCurveContainers = new List<DcaCurveContainer>();

            DcaGroupOptions selectedTreeFilterOption = dcaViewModel.SelectedGroupOption;

            // If the group option is none of the three handled values, the sorted list stays empty
            // and only the "Parameters" column is produced.
            switch (selectedTreeFilterOption)
            {
                case DcaGroupOptions.ByForecast:
                    // Sorts by the group's name first; ties are then ordered so entries with a
                    // non-null secondary name come before those with null, since false sorts
                    // before true.
                    sortedListDcaCurveContainers = Containers
                                                   .OrderBy(x => x.ToForecastName())
                                                   .ThenBy(x => x.ToPhaseName() == null)
                                                   .ThenBy(x => x.ToEntityName() == null)
                                                   .ToList();
                    break;
                case DcaGroupOptions.ByPhase:
                    sortedListDcaCurveContainers = Containers
                                                   .OrderBy(x => x.ToPhaseName())
                                                   .ThenBy(x => x.ToForecastName() == null)
                                                   .ThenBy(x => x.ToEntityName() == null)
                                                   .ToList();
                    break;
                case DcaGroupOptions.ByEntity:
                    sortedListDcaCurveContainers = Containers
                                                   .OrderBy(x => x.ToEntityName())
                                                   .ThenBy(x => x.ToPhaseName() == null)
                                                   .ThenBy(x => x.ToForecastName() == null)
                                                   .ToList();
                    break;
            }

            // Leading column with no container and no result; every row builder puts a null or its
            // title-only value here.
            generatedColumns.Add(new ScheduleColumnInfo(null, "Parameters", "Parameters", null));
            foreach (DcaCurveContainer container in sortedListDcaCurveContainers)
            {
                // Database columns need the summary-database toggle and saved results that have
                // parameters.
                if (dcaViewModel.ShowSummaryDatabase &&
                    container.DcaSummaryResult.SavedResults != null && container.DcaSummaryResult.SavedResults.HasParameters)
                {
                    // For example, phase "Oil", case "Base" and type "Conventional" give the
                    // header "Oil,Base,Conventional"; the entity name and "Database" are then
                    // added to form the column name.
                    string header = $"{container.DcaSummaryResult.SavedResults.PhaseName}," +
                        $"{container.DcaSummaryResult.SavedResults.CaseName}," +
                        $"{container.DcaSummaryResult.SavedResults.DcaType}";

                    string columnName = header + container.ToEntityName() + "Database";
                    string formattedHeader = header + "\n" +
                                             container.ToEntityName() + "\nDatabase";
                    generatedColumns.Add(new ScheduleColumnInfo(container, columnName, formattedHeader, container.DcaSummaryResult.SavedResults));
                    // Units partner: same result, empty header, and a name ending in "DUnits", so
                    // the builders' EndsWith("Units") check treats it as the units column.
                    columnName = header + container.ToEntityName() + "DUnits";
                    formattedHeader = "";
                    generatedColumns.Add(new ScheduleColumnInfo(container, columnName, formattedHeader, container.DcaSummaryResult.SavedResults));
                }

                // Working columns follow the same pattern, using the request's schedule title
                // instead of the saved-results header and the suffixes "Working" and "WUnits".
                if (dcaViewModel.ShowSummaryWorking &&
                    container.DcaSummaryResult.Results != null && container.DcaSummaryResult.Results.HasParameters)
                {
                    string columnName = container.Request.ScheduleTitle + container.ToEntityName() + "Working";
                    string formattedHeader = container.Request.ScheduleTitle + "\n" +
                                             container.ToEntityName() + "\nWorking";
                    generatedColumns.Add(new ScheduleColumnInfo(container, columnName, formattedHeader, container.DcaSummaryResult.Results));
                    columnName = container.Request.ScheduleTitle + container.ToEntityName() + "WUnits";
                    formattedHeader = "";
                    generatedColumns.Add(new ScheduleColumnInfo(container, columnName, formattedHeader, container.DcaSummaryResult.Results));
                }
            }

            return generatedColumns;
        }

        /// <summary>
        /// Row types not listed in the switch add no row at all.
        /// </summary>
        private void BuildRow(ExpandoCollection list, List<ScheduleColumnInfo> columns, ParameterOption option, DateTime? rowDate)
        {
            switch (option.RowType)
            {
                case ParameterType.Parameter:
                    list.Add(this.BuildParameterRow(columns, option, rowDate));
                    break;

                case ParameterType.Schedule:
                    list.Add(this.BuildScheduleRow(columns, option));
                    break;

                case ParameterType.Curve:
                    list.Add(this.BuildCurveRow(columns, option));
                    break;

                case ParameterType.Variable:
                    list.Add(this.BuildVariableRow(columns, option));
                    break;

                case ParameterType.Template:
                    list.Add(this.BuildTemplateRow(columns, option));
                    break;
            }
        }

        /// <summary>
        /// Fills one parameter row: the units column gets the parameter's unit, and the value
        /// column gets a value chosen by forecast type and position, converted for Di/DLim and then
        /// formatted.
        /// </summary>
        private object BuildParameterRow(List<ScheduleColumnInfo> columns, ParameterOption option, DateTime? rowDate)
        {
            string optionTitle = option.Title;
            ExpandoObject row = new ExpandoObject();
            row.AddProperty("Options", option);

            // Reporting-date titles get the single shared date in the current culture's short date
            // pattern; without that date the generic title stays.
            if (optionTitle == "Reserves @ Reporting Date" && rowDate.HasValue)
            {
                optionTitle = $"Reserves @{rowDate.Value:d}";
            }

            if (optionTitle == "Cumulative @ Reporting Date" && rowDate.HasValue)
            {
                optionTitle = $"Cumulative @{rowDate.Value:d}";
            }

            row.AddProperty("Parameter", optionTitle);
            foreach (ScheduleColumnInfo column in columns)
            {
                // Columns without a result, such as the leading "Parameters" column, get a null
                // cell.
                if (column.Result == null)
                {
                    row.AddProperty(column.ColumnName, null);
                    continue;
                }

                // A missing parameter leaves scheduleOption null, which the next check turns into
                // a null cell.
                column.Result.Parameters.TryGetValue(option.Parameter, out ForecastParameterRow scheduleOption);

                if (scheduleOption == null)
                {
                    row.AddProperty(column.ColumnName, null);
                    continue;
                }

                if (column.ColumnName.EndsWith("Units"))
                {
                    row.AddProperty(column.ColumnName, scheduleOption.Unit);
                    continue;
                }

                object results = null;
                // The chosen slot is kept in iIndex because the Di/DLim conversion below reads "b"
                // from the same slot.
                int iIndex = 0;

                switch (column.Result.DcaType)
                {
                    case ForecastTypeOptions.Conventional:
                        // Ratio containers read slot 1 for database results; working results read
                        // slot 0, except for the listed parameters, which also read slot 1.
                        if (column.Container.IsRatio)
                        {
                            iIndex = column.Result.IsDbResult ? 1 : 0;

                            // override specific rows
                            if (!column.Result.IsDbResult && option.Parameter == "End by")
                            {
                                iIndex = 1;
                            }

                            if (!column.Result.IsDbResult && option.Parameter == "Reserve")
                            {
                                iIndex = 1;
                            }

                            if (!column.Result.IsDbResult && option.Parameter == "EUR")
                            {
                                iIndex = 1;
                            }

                            if (!column.Result.IsDbResult && option.Parameter == "Start Ratio")
                            {
                                iIndex = 1;
                            }

                            if (!column.Result.IsDbResult && option.Parameter == "End Ratio")
                            {
                                iIndex = 1;
                            }

                            results = scheduleOption.GetValue(iIndex);
                        }
                        else
                        {
                            // Non-ratio conventional results pick the slot by position: First
                            // reads slot 1, Last reads Segments - 1, Historical reads slot 0, and
                            // Add sums the slots in between.
                            if (option.Parameter == "Cum Prod")
                            {
                                // "Cum Prod" takes slot 1 for material-balance containers and slot
                                // 0 otherwise; this changes the shared option's Position for later
                                // columns as well.
                                option.Position = column.Container.ForecastType == ForecastTypeOptions.MaterialBalance
                                    ? SchedulePosition.First
                                    : SchedulePosition.Historical;
                            }

                            // override specific rows
                            if (option.Parameter == "ReportDate"
                                || option.Parameter == "Reserves@Date"
                                || option.Parameter == "CumProd@Date")
                            {
                                option.Position = SchedulePosition.Historical;
                            }

                            switch (option.Position)
                            {
                                case SchedulePosition.First:
                                    iIndex = 1;
                                    results = scheduleOption.GetValue(iIndex);
                                    break;

                                case SchedulePosition.Last:
                                    iIndex = column.Result.Segments - 1;
                                    results = scheduleOption.GetValue(iIndex);
                                    break;

                                // For example, with Segments = 4, slots 1, 2 and 3 are summed and
                                // slot 0 is left out; NaN and infinite values are skipped rather
                                // than spoiling the sum.
                                case SchedulePosition.Add:
                                    iIndex = column.Result.Segments - 1;
                                    double sumValues = 0;
                                    for (int i = 1; i <= iIndex; i++)
                                    {
                                        // The unboxing cast requires every summed slot to hold a
                                        // boxed double.
                                        var value = (double)scheduleOption.GetValue(i);
                                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                                        {
                                            sumValues += value;
                                        }
                                    }

                                    results = sumValues;
                                    break;
                                case SchedulePosition.Historical:
                                    iIndex = 0;
                                    results = scheduleOption.GetValue(iIndex);
                                    break;
                            }
                        }

                        break;

                    case ForecastTypeOptions.MaterialBalance:
                        // Material-balance results always read slot 1; iIndex stays 0.
                        results = scheduleOption.GetValue(1);
                        break;

                    case ForecastTypeOptions.Unconventional:
                        // Unconventional, RTA and shale-gas results share one slot rule; iIndex
                        // stays 0 for them here.
                        results = GetUnconventionalValue(option, column, scheduleOption);
                        break;

                    case ForecastTypeOptions.Rta:
                        results = GetUnconventionalValue(option, column, scheduleOption);
                        break;

                    case ForecastTypeOptions.ShaleGas:
                        results = GetUnconventionalValue(option, column, scheduleOption);
                        break;
                }

                // Di and DLim of conventional results are stored as nominal rates and converted to
                // the configured format, using "b" from the same slot, or 0 when "b" is absent or
                // empty.
                var parameterName = scheduleOption.Name;
                if ((string.Equals(parameterName, "Di", StringComparison.CurrentCultureIgnoreCase) ||
                     string.Equals(parameterName, "DLim", StringComparison.CurrentCultureIgnoreCase)) &&
                    scheduleOption.Parent.DcaType == ForecastTypeOptions.Conventional)
                {
                    var bParm = 0.0;
                    column.Result.Parameters.TryGetValue("b", out ForecastParameterRow b);
                    object value = b?.GetValue(iIndex);
                    if (value != null)
                    {
                        bParm = (double)value;
                    }

                    // The cast to double? accepts both a boxed double and null, so a missing value
                    // passes through the conversion.
                    results = ((double?)results).ToRateValue(bParm, DeclineRateFormat.Nominal, DeclineRateType,
                        b?.Parent.DcaType == ForecastTypeOptions.Conventional);
                }

                // Only double results are formatted; strings, dates and other values are stored as
                // they are.
                row.AddProperty(column.ColumnName, results is double ? this.FormatDouble((double)results, this.TableDecimal) : results);
            }

            return row;
        }

        /// <summary>
        /// Unlike the conventional path, First reads slot 0 and Add sums from slot 0 through
        /// Segments - 1; the position overrides change the shared option in place.
        /// </summary>
        private static object GetUnconventionalValue(ParameterOption option, ScheduleColumnInfo column, ForecastParameterRow row)
        {
            object results = null;

            if (option.Parameter == "Cum Prod")
            {
                option.Position = column.Container.ForecastType == ForecastTypeOptions.MaterialBalance
                    ? SchedulePosition.First
                    : SchedulePosition.Historical;
            }

            // override specific rows
            if (option.Parameter == "ReportDate"
                || option.Parameter == "Reserves@Date"
                || option.Parameter == "CumProd@Date")
            {
                option.Position = SchedulePosition.Historical;
            }

            int iIndex;
            switch (option.Position)
            {
                case SchedulePosition.First:
                    iIndex = 0;
                    results = row.GetValue(iIndex);
                    break;

                case SchedulePosition.Last:
                    iIndex = column.Result.Segments - 1;
                    results = row.GetValue(iIndex);
                    break;

                case SchedulePosition.Add:
                    // For example, with Segments = 3, slots 0, 1 and 2 are summed, skipping NaN
                    // and infinite values; every slot must hold a boxed double.
                    iIndex = column.Result.Segments - 1;
                    double sumValues = 0;
                    for (int i = 0; i <= iIndex; i++)
                    {
                        var value = (double)row.GetValue(i);
                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                        {
                            sumValues += value;
                        }
                    }

                    results = sumValues;
                    break;
                case SchedulePosition.Historical:
                    iIndex = 0;
                    results = row.GetValue(iIndex);
                    break;
            }

            return results;
        }

        /// <summary>
        /// Reads the selected plan's schedules from each column's template; First uses the first
        /// schedule and any other position uses the last. Columns without schedules get no property
        /// in the row.
        /// </summary>
        private object BuildScheduleRow(List<ScheduleColumnInfo> columns, ParameterOption option)
        {
            string optionTitle = option.Title;
            ExpandoObject row = new ExpandoObject();
            row.AddProperty("Options", option);
            row.AddProperty("Parameter", optionTitle);
            foreach (ScheduleColumnInfo column in columns)
            {
                List<ForecastScheduleViewModel> schedules = column?.Container?.Template?.SelectedPlan?.Schedules?.OfType<ForecastScheduleViewModel>().ToList();

                if (schedules != null && schedules.Any())
                {
                    ForecastScheduleViewModel scheduleViewModel = option.Position == SchedulePosition.First ? schedules.First() : schedules.Last();

                    if (scheduleViewModel == null)
                    {
                        continue;
                    }

                    // Only "Switch Rate" produces data: the units column gets the literal "M.n"
                    // and the value column gets the formatted switch rate; other titles get null.
                    if (column.ColumnName.EndsWith("Units"))
                    {
                        if (optionTitle == "Switch Rate")
                        {
                            row.AddProperty(column.ColumnName, "M.n");
                        }
                        else
                        {
                            row.AddProperty(column.ColumnName, null);
                        }
                    }
                    else if (optionTitle == "Switch Rate")
                    {
                        double value = scheduleViewModel.SwitchRate;

                        row.AddProperty(column.ColumnName, this.FormatDouble(value, this.TableDecimal));
                    }
                    else
                    {
                        row.AddProperty(column.ColumnName, null);
                    }
                }
            }

            return row;
        }

        /// <summary>
        /// Only "Fit Method" yields a value, stored as the enum itself without formatting; units
        /// columns are always null, and columns whose container has no template get no property.
        /// </summary>
        private object BuildTemplateRow(List<ScheduleColumnInfo> columns, ParameterOption option)
        {
            string optionTitle = option.Title;
            ExpandoObject row = new ExpandoObject();
            row.AddProperty("Options", option);
            row.AddProperty("Parameter", optionTitle);
            foreach (ScheduleColumnInfo column in columns)
            {
                ForecastTemplateViewModel template = column?.Container?.Template;
                if (template == null)
                {
                    continue;
                }

                if (column.ColumnName.EndsWith("Units"))
                {
                    if (optionTitle == "Fit Method")
                    {
                        row.AddProperty(column.ColumnName, null);
                    }
                    else
                    {
                        row.AddProperty(column.ColumnName, null);
                    }
                }
                else if (optionTitle == "Fit Method")
                {
                    // Reads the fit method from the template's selected plan.
                    FitMethodType value = template.SelectedPlan.FitMethod;
                    row.AddProperty(column.ColumnName, value);
                }
                else
                {
                    row.AddProperty(column.ColumnName, null);
                }
            }

            return row;
        }

        /// <summary>
        /// Only "Cum Production" yields data: the value column takes the Y value of the last
        /// cumulative curve point, and the units column takes the cum variable's display units. A
        /// missing point or variable leaves the property out.
        /// </summary>
        private object BuildCurveRow(List<ScheduleColumnInfo> columns, ParameterOption option)
        {
            string optionTitle = option.Title;
            ExpandoObject row = new ExpandoObject();
            row.AddProperty("Options", option);
            row.AddProperty("Parameter", optionTitle);
            foreach (ScheduleColumnInfo column in columns)
            {
                if (column.ColumnName.EndsWith("Units"))
                {
                    if (optionTitle == "Cum Production")
                    {
                        ContainerVariableViewModel variable = column.Container?.CumVariable;

                        if (variable != null)
                        {
                            row.AddProperty(column.ColumnName, variable.DisplayUnitsWithMultiplierName);
                        }
                    }
                    else
                    {
                        row.AddProperty(column.ColumnName, null);
                    }
                }
                else if (optionTitle == "Cum Production")
                {
                    ScatterSeriesItem item = column.Container?.CumCurveItems?.LastOrDefault();

                    if (item != null)
                    {
                        double value = item.YValue;
                        row.AddProperty(column.ColumnName, this.FormatDouble(value, this.TableDecimal));
                    }
                }
                else
                {
                    row.AddProperty(column.ColumnName, null);
                }
            }

            return row;
        }

        /// <summary>
        /// Values above 100000 use invariant-culture scientific notation with up to four decimals,
        /// so 123456.7 becomes "1.2346E+05". Other values use fixed-point in the current culture
        /// with tableDecimal digits from 0 to 8; any other count uses 5, so 12.3456 with 2 becomes
        /// "12.35".
        /// </summary>
        private string FormatDouble(double doubleValue, int tableDecimal)
        {
            // Only the upper bound is checked, so large negative values stay in fixed-point.
            if (doubleValue > 100000)
            {
                return doubleValue.ToString("0.####E+00", CultureInfo.InvariantCulture);
            }

            switch (tableDecimal)
            {
                case 0:
                    return $"{doubleValue:F0}";
                case 1:
                    return $"{doubleValue:F1}";
                case 2:
                    return $"{doubleValue:F2}";
                case 3:
                    return $"{doubleValue:F3}";
                case 4:
                    return $"{doubleValue:F4}";
                case 5:
                    return $"{doubleValue:F5}";
                case 6:
                    return $"{doubleValue:F6}";
                case 7:
                    return $"{doubleValue:F7}";
                case 8:
                    return $"{doubleValue:F8}";
                default:
                    return $"{doubleValue:F5}";
            }
        }

        /// <summary>
        /// Resolves the variable named by the row title and queries the analysis data cache for
        /// each column's entity. The units column gets the display units, and the value column gets
        /// the last value of the first result.
        /// </summary>
        private object BuildVariableRow(List<ScheduleColumnInfo> columns, ParameterOption option)
        {
            string optionTitle = option.Title;
            ExpandoObject row = new ExpandoObject();
            row.AddProperty("Options", option);
            row.AddProperty("Parameter", optionTitle);
            foreach (ScheduleColumnInfo column in columns)
            {
                // Columns without a container entity, including the leading "Parameters" column,
                // get a null cell.
                if (column.Container?.Entity == null)
                {
                    row.AddProperty(column.ColumnName, null);
                    continue;
                }

                EntityPair pair = new EntityPair(column.Container.Entity, null);
                Variable variable = DeclineCurvesAnalysis.WorkspaceService.GetVariableFromName(optionTitle);
                if (variable == null)
                {
                    row.AddProperty(column.ColumnName, null);
                    continue;
                }

                ContainerVariableViewModel model = new ContainerVariableViewModel(variable);
                // Runs one cache query per column, before the units check, so units columns also
                // trigger a query.
                AnalysisResults results = AnalysisDataCache.Instance.GetAndMergeResultsFor(new List<EntityPair> { pair }, new List<ContainerVariableViewModel> { model }, new AnalysisDataOptions());

                if (column.ColumnName.EndsWith("Units"))
                {
                    row.AddProperty(column.ColumnName, model.DisplayUnitsWithMultiplierName);
                    continue;
                }

                var data = results.Results().FirstOrDefault();
                // A first result with no value, or an empty value list, gives null and so a null
                // cell.
                object lastValue = data.Value?.ValuesAsObjects.LastOrDefault();
                if (lastValue == null)
                {
                    row.AddProperty(column.ColumnName, null);
                    continue;
                }

                // Strings and dates are stored as they are; doubles and ints go through
                // FormatDouble, with ints widened to double. Any other type adds no property.
                if (lastValue is string)
                {
                    row.AddProperty(column.ColumnName, lastValue);
                }

                if (lastValue is DateTime)
                {
                    row.AddProperty(column.ColumnName, lastValue);
                }

                if (lastValue is double)
                {
                    row.AddProperty(column.ColumnName, this.FormatDouble((double)lastValue, this.TableDecimal));
                }

                if (lastValue is int)
                {
                    row.AddProperty(column.ColumnName, this.FormatDouble((int)lastValue, this.TableDecimal));
                }
            }

            return row;
        }
    }
}
