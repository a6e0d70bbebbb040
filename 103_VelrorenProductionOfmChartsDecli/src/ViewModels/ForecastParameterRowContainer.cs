// Written for this build: the first commit's decline curve builder, schedule and summary read a
// forecast's parameters through these classes but no part holds them. Only what their callers use.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Generators;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>
    /// The parameter table of one forecast, working or saved (database): one row a parameter,
    /// one column a segment (column 0 is the history fit, the forecast segments follow).
    /// </summary>
    public class ForecastParameterRowContainer
    {
        public ForecastParameterRowContainer(DcaSummaryResult parent, DcaViewModel dcaViewModel, DcaCurveContainer container, bool isDbResult = false)
        {
            Parent = parent;
            Container = container;
            IsDbResult = isDbResult;
            ForecastDate = double.NaN;
            LastHistCum = double.NaN;
            DcaType = container?.ForecastType ?? ForecastTypeOptions.Arps;
            TemplateName = container?.Template?.TemplateName;
            ScheduleCustomization = container?.Request?.Input?.ScheduleCustomization;
            SavedScheduleCustomization = container?.Request?.Input?.SavedScheduleCustomization;
            Parameters = BuildRows(dcaViewModel, container, isDbResult);
        }

        public DcaSummaryResult Parent { get; }

        public DcaCurveContainer Container { get; }

        /// <summary>The rows by parameter name.</summary>
        public ImmutableDictionary<string, ForecastParameterRow> Parameters { get; set; }

        /// <summary>True for the saved forecast's table.</summary>
        public bool IsDbResult { get; set; }

        public ForecastTypeOptions DcaType { get; set; }

        public string TemplateName { get; set; }

        /// <summary>Whether the last read filled the rows; TempHasParameters collects it during a read.</summary>
        public bool HasParameters { get; set; }

        public bool TempHasParameters { get; set; }

        /// <summary>Columns (history and segments) of the working and of the saved forecast.</summary>
        public int WorkingSegments { get; set; }

        public int SavedSegments { get; set; }

        /// <summary>The columns of this table.</summary>
        public int Segments => IsDbResult ? SavedSegments : WorkingSegments;

        /// <summary>The forecast's date (an OLE Automation or OFM date), NaN when none is stored.</summary>
        public double ForecastDate { get; set; }

        public string LastModifiedBy { get; set; }

        public DateTime LastHistCumDate { get; set; }

        public double LastHistCum { get; set; }

        public string ScheduleCustomization { get; set; }

        public string SavedScheduleCustomization { get; set; }

        /// <summary>The title of the table's forecast: its input, and "(Database)" for the saved one.</summary>
        public string DisplayTitle => (Container?.Request?.DisplayTitle ?? string.Empty) + (IsDbResult ? " (Database)" : string.Empty);

        public string CaseName => Container?.ForecastCase?.Name ?? string.Empty;

        public string PhaseName => Container?.ForecastPhase?.Name ?? string.Empty;

        public string EntityDisplayName => Container.ToEntityName();

        /// <summary>The template the saved forecast was made with.</summary>
        public string SavedTemplateName { get; set; }

        /// <summary>Set when the next read should take the forecast engine's default parameters.</summary>
        public bool IsForcedToDefault { get; private set; }

        public void ForceToDefault()
        {
            IsForcedToDefault = true;
        }

        public void ResetForceToDefault()
        {
            IsForcedToDefault = false;
        }

        /// <summary>Empties every row before the forecast is read again.</summary>
        public void ClearParameters()
        {
            foreach (var row in Parameters.Values)
            {
                row.Clear();
            }

            HasParameters = false;
            TempHasParameters = false;
        }

        /// <summary>Drops the values the user typed, so the fitted values show.</summary>
        public void ResetDeclineUpdatedParameters()
        {
            foreach (var row in Parameters.Values)
            {
                row.ForceToDefault();
            }
        }

        private ImmutableDictionary<string, ForecastParameterRow> BuildRows(DcaViewModel dcaViewModel, DcaCurveContainer container, bool isDbResult)
        {
            var options = new Dictionary<string, ParameterOption>();
            foreach (var option in dcaViewModel?.ParameterRowOptions?.OfType<ParameterOption>() ?? Enumerable.Empty<ParameterOption>())
            {
                if (option.Parameter != null && !options.ContainsKey(option.Parameter))
                {
                    options.Add(option.Parameter, option);
                }
            }

            if (container != null && container.IsRatio)
            {
                return ForecastParameterBuilder.BuildRatioParameterRows(this, dcaViewModel, options, isDbResult);
            }

            switch (DcaType)
            {
                case ForecastTypeOptions.Duong:
                    return ForecastParameterBuilder.BuildDuongParameterRows(this, dcaViewModel, options, isDbResult);
                case ForecastTypeOptions.Sepd:
                    return ForecastParameterBuilder.BuildSepdParameterRows(this, dcaViewModel, options, isDbResult);
                case ForecastTypeOptions.Powerlaw:
                    return ForecastParameterBuilder.BuildPowerlawParameterRows(this, dcaViewModel, options, isDbResult);
                case ForecastTypeOptions.Calculated:
                    return ForecastParameterBuilder.BuildCalculatedParameterRows(this, dcaViewModel, container, options, isDbResult);
                default:
                    return ForecastParameterBuilder.BuildArpsParameterRows(this, dcaViewModel, container, options, isDbResult);
            }
        }
    }

    /// <summary>
    /// One parameter of a forecast: its value in each column, with its unit and type. A value the
    /// user typed is kept apart from the fitted one and shown in its place until it is reset.
    /// </summary>
    public class ForecastParameterRow : ViewModelBase
    {
        private readonly List<object> values = new List<object>();
        private readonly Dictionary<int, object> userValues = new Dictionary<int, object>();

        public ForecastParameterRow(ParameterOption options)
        {
            Options = options;
        }

        /// <summary>The schedule row option of the parameter; null for a workspace variable.</summary>
        public ParameterOption Options { get; }

        public ForecastParameterRowContainer Parent { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Unit { get; set; }

        public Type Type { get; set; }

        public bool IsVisible { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>The values of the columns (the user's value where one is set).</summary>
        public object[] Values => Enumerable.Range(0, Math.Max(values.Count, userValues.Count == 0 ? 0 : userValues.Keys.Max() + 1)).Select(GetValue).ToArray();

        /// <summary>The value of the history column.</summary>
        public object Value0 => GetValue(0);

        /// <summary>The value of a column (the user's value where one is set); null when none is.</summary>
        public object GetValue(int index)
        {
            object value;
            if (userValues.TryGetValue(index, out value))
            {
                return value;
            }

            return index >= 0 && index < values.Count ? values[index] : null;
        }

        /// <summary>The fitted value of a column.</summary>
        public void SetValue(object value, int index)
        {
            while (values.Count <= index)
            {
                values.Add(null);
            }

            values[index] = value;
            OnPropertyChanged("Value" + index);
        }

        /// <summary>The value the user typed in a column, else null.</summary>
        public object GetUserValue(int index)
        {
            object value;
            return userValues.TryGetValue(index, out value) ? value : null;
        }

        public void SetUserValue(object value, int index)
        {
            userValues[index] = value;
            OnPropertyChanged("Value" + index);
        }

        /// <summary>Drops every value.</summary>
        public void Clear()
        {
            values.Clear();
            userValues.Clear();
        }

        /// <summary>Drops the user's values.</summary>
        public void ForceToDefault()
        {
            userValues.Clear();
        }
    }
}
