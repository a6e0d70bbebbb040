using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    public static class ForecastParameterBuilder
    {
        /// <summary>
        /// Adds one row keyed by name and leaves any existing row untouched, so the first caller to
        /// add a name decides its unit, type and read-only flag. The isVisible argument is not
        /// read, and rows always get IsVisible = true.
        /// </summary>
        public static void AddParameter<T>(
            this ImmutableDictionary<string, ForecastParameterRow>.Builder builder,
            Dictionary<string, ParameterOption> dict,
            string name,
            string displayName,
            string unit,
            bool isVisible,
            bool isReadOnly)
        {
            if (builder.ContainsKey(name))
            {
                return;
            }

            // The ParameterOption from dict may be null when the name has no entry.
            builder.Add(
                name,
                new ForecastParameterRow(GetOptions(dict, name))
                {
                    Name = name,
                    DisplayName = displayName,
                    Unit = unit,
                    Type = typeof(T),
                    IsVisible = true,
                    IsReadOnly = isReadOnly
                });
        }

        /// <summary>
        /// Read from the plugin manager each time it is used, so the Di and switch-rate units
        /// follow the current decline-rate type setting.
        /// </summary>
        public static string DiUnit => Velroren.Production.Ofm.Common.OfmServices.PluginManagerFacade.GetDeclineRateType().ToRateUnit();

        /// <summary>
        /// Builds the Arps table. Fitted inputs (qi, b, Di, Fit Method) are editable only when
        /// isDatabase is false; derived and reporting values are always read-only. Insertion order
        /// has no meaning, because the result is an unordered dictionary.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildArpsParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            DcaCurveContainer container,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<string>(dict, "Fit Method", "Fit Method", string.Empty, true, isDatabase);

            builder.AddParameter<DateTime>(dict, "ti", "ti (Start Time)", string.Empty, true, true);
            builder.AddParameter<DateTime>(dict, "te", "te (End Time)", string.Empty, true, true);

            builder.AddParameter<double>(dict, "qi", "qi", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "b", "b", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "Di", "Di", DiUnit, true, isDatabase);
            // The switch rate is shown in the same unit as Di but can never be edited.
            builder.AddParameter<double>(dict, "DLim", "Switch Rate", DiUnit, true, true);

            builder.AddParameter<double>(dict, "FinalRate", "Final Rate", string.Empty, true, true);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<DateTime>(dict, "ReportDate", "Report Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "CumProd@Date", "Cumulative @ Reporting Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserves@Date", "Reserves @ Reporting Date", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            // Only saved forecasts carry audit information, so these rows appear only for database
            // tables.
            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            // Variable rows come after the model rows, so a variable whose name matches a model
            // parameter is skipped and the model row is kept.
            if (dcaViewModel != null)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            // Parent is set after every row exists, so rows added by AddVariableParameters also
            // get linked.
            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Builds the ratio-model table. Only the start and end ratios and the fit method depend on
        /// isDatabase; slope and intercept are always read-only.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildRatioParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<string>(dict, "Fit Method", "Fit Method", string.Empty, true, isDatabase);

            builder.AddParameter<double>(dict, "Slope", "Slope", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Intercept", "Intercept", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Start Ratio", "Start Ratio", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "End Ratio", "End Ratio", string.Empty, true, isDatabase);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            // dcaViewModel must not be null here. The result does not depend on the loop count,
            // because AddVariableParameters skips names that are already present.
            foreach (var svm in dcaViewModel.Variables)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Builds the Duong table. Only qinf can be edited, and only when isDatabase is false; q1,
        /// a and m are always read-only.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildDuongParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<double>(dict, "q1", "q1", string.Empty, true, true);
            builder.AddParameter<double>(dict, "qinf", "qinf", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "a", "a", string.Empty, true, true);
            builder.AddParameter<double>(dict, "m", "m", string.Empty, true, true);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            builder.AddParameter<double>(dict, "initialTime", "Initial Time", string.Empty, true, true);
            builder.AddParameter<double>(dict, "initialSlope", "Initial Slope", string.Empty, true, true);

            builder.AddParameter<DateTime>(dict, "ReportDate", "Report Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "CumProd@Date", "Cumulative @ Reporting Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserves@Date", "Reserves @ Reporting Date", string.Empty, true, true);

            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            foreach (var svm in dcaViewModel.Variables)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Builds the SEPD table. qi, Tau (in months) and n are editable when isDatabase is false.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildSepdParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<double>(dict, "qi", "qi", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "Tau", "Tau", "month", true, isDatabase);
            builder.AddParameter<double>(dict, "n", "n", string.Empty, true, isDatabase);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            builder.AddParameter<DateTime>(dict, "ReportDate", "Report Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "CumProd@Date", "Cumulative @ Reporting Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserves@Date", "Reserves @ Reporting Date", string.Empty, true, true);

            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            foreach (var svm in dcaViewModel.Variables)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Builds the power-law table. The Dinf and Di units are fixed at "1/month" rather than
        /// taken from DiUnit.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildPowerlawParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<double>(dict, "qi", "qi", string.Empty, true, isDatabase);
            builder.AddParameter<double>(dict, "Dinf", "Dinf", "1/month", true, isDatabase);
            builder.AddParameter<double>(dict, "Di", "Di", "1/month", true, isDatabase);
            builder.AddParameter<double>(dict, "n", "n", string.Empty, true, isDatabase);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            builder.AddParameter<DateTime>(dict, "ReportDate", "Report Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "CumProd@Date",  "Cumulative @ Reporting Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserves@Date", "Reserves @ Reporting Date", string.Empty, true, true);

            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            foreach (var svm in dcaViewModel.Variables)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Builds the calculated-forecast table. Every row is read-only whatever isDatabase says;
        /// isDatabase only adds the audit rows, and container is not used.
        /// </summary>
        public static ImmutableDictionary<string, ForecastParameterRow> BuildCalculatedParameterRows(
            ForecastParameterRowContainer parent,
            DcaViewModel dcaViewModel,
            DcaCurveContainer container,
            Dictionary<string, ParameterOption> dict,
            bool isDatabase)
        {
            var builder = ImmutableDictionary.CreateBuilder<string, ForecastParameterRow>();

            builder.AddParameter<string>(dict, "Fit Method", "Fit Method", string.Empty, true, true);
           
            builder.AddParameter<DateTime>(dict, "ti", "ti (Start Time)", string.Empty, true, true);
            builder.AddParameter<DateTime>(dict, "te", "te (End Time)", string.Empty, true, true);

            builder.AddParameter<double>(dict, "qi", "qi", string.Empty, true, true);
            builder.AddParameter<double>(dict, "FinalRate", "Final Rate", string.Empty, true, true);

            builder.AddParameter<double>(dict, "Cum Prod", "Cumulative Production", string.Empty, true, true);
            builder.AddParameter<double>(dict,  "Reserve", "Reserves", string.Empty, true, true);
            builder.AddParameter<double>(dict, "EUR", "EUR", string.Empty, true, true);

            builder.AddParameter<DateTime>(dict, "ReportDate", "Report Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "CumProd@Date", "Cumulative @ Reporting Date", string.Empty, true, true);
            builder.AddParameter<double>(dict, "Reserves@Date", "Reserves @ Reporting Date", string.Empty, true, true);

            builder.AddParameter<string>(dict, "End by", "End By", string.Empty, true, true);

            if (isDatabase)
            {
                builder.AddParameter<string>(dict, "Last Saved By", "Last Updated By", string.Empty, true, true);
                builder.AddParameter<DateTime>(dict, "Saved Date", "Last Updated Date", string.Empty, true, true);
            }

            if (dcaViewModel != null)
            {
                AddVariableParameters(dcaViewModel, dict, builder);
            }

            foreach (var item in builder.Values)
            {
                item.Parent = parent;
            }

            return builder.ToImmutable();
        }

        /// <summary>
        /// Adds one read-only row for each view-model variable, with an empty display name and the
        /// variable's display unit. Date variables become DateTime rows, numeric ones double rows,
        /// and the rest string rows.
        /// </summary>
        private static void AddVariableParameters(
            DcaViewModel dcaViewModel,
            Dictionary<string, ParameterOption> dict,
            ImmutableDictionary<string, ForecastParameterRow>.Builder builder)
        {
            foreach (var svm in dcaViewModel.Variables)
            {
                if (builder.ContainsKey(svm.VariableName))
                {
                    continue;
                }

                if (svm.IsVariableTypeDate)
                {
                    builder.AddParameter<DateTime>(dict, svm.VariableName, string.Empty, svm.DisplayUnitsWithMultiplierName, true, true);
                }
                else if (svm.IsNumeric)
                {
                    builder.AddParameter<double>(dict, svm.VariableName, string.Empty, svm.DisplayUnitsWithMultiplierName, true, true);
                }
                else
                {
                    builder.AddParameter<string>(dict, svm.VariableName, string.Empty, svm.DisplayUnitsWithMultiplierName, true, true);
                }
            }
        }

        /// <summary>
        /// Maps a forecast type to a fixed brush. Historical, user-edited and unknown types all get
        /// black.
        /// </summary>
        public static SolidColorBrush Brush(ForecastTypeOptions forecastType)
        {
            switch (forecastType)
            {
                case ForecastTypeOptions.HistoricalForecast:
                    return Brushes.Black;
                case ForecastTypeOptions.LimitApplied:
                    return Brushes.Green;
                case ForecastTypeOptions.FitCalculation:
                    return Brushes.Purple;
                case ForecastTypeOptions.UserInputForecast:
                    return Brushes.SaddleBrown;
                case ForecastTypeOptions.UserEditedForecast:
                    return Brushes.Black;
                default:
                    return Brushes.Black;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the name has no entry in dict.
        /// </summary>
        private static ParameterOption GetOptions(Dictionary<string, ParameterOption> dict, string name)
        {
            if (dict.TryGetValue(name, out var option))
            {
                return option;
            }
            return null;
        }
    }
}
