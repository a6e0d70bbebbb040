/*
 * Renders one X-axis label for a date axis as a stack of up to two text rows, rebuilt whenever the
 * Date dependency property changes. The first row formats the date for the scale of the visible
 * span. A second row adds the year, date, hour or minute when that differs from the previous
 * label's, or when this is the first label. The span comes from the axis's actual range narrowed
 * by the chart's zoom window, and the previous label is found among sibling controls in the
 * enclosing panel. Adding a second row marks the axis view model as two-row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public class DateTimeXAxisLabel : ContentControl
    {
        /// <summary>
        /// Holds the label value as an OA date, defaulting to the earliest DateTime; each change
        /// triggers Update.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date",
            typeof(double),
            typeof(DateTimeXAxisLabel),
            new PropertyMetadata(
                DateTime.MinValue.ToOADate(),
                (o, e) => ((DateTimeXAxisLabel)o).OnDateChanged()));

        private readonly StackPanel stack = new StackPanel();

        public DateTimeXAxisLabel()
        {
            Content = stack;
        }

        /// <summary>
        /// True once Update has added the date row, even if that row's text is empty.
        /// </summary>
        public bool HasText
        {
            get { return stack.Children.Count > 0; }
        }

        public double Date
        {
            get { return (double)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Full DateTime span in OA days, used when no axis or chart is found; it classifies as a
        /// decade range, so such labels show a four-digit year.
        /// </summary>
        private static Tuple<double, double> NullDataRange
        {
            get { return new Tuple<double, double>(DateTime.MinValue.ToOADate(), DateTime.MaxValue.ToOADate()); }
        }

        private void OnDateChanged()
        {
            Update();
        }

        private void Update()
        {
            // The previous label is looked up before the stack is cleared; clearing keeps repeated
            // Date changes from piling up rows.
            double prevDate = GetPreviousLabelDate(Date);
            if (stack.Children.Count > 0)
            {
                stack.Children.Clear();
            }

            // Add date text
            stack.Children.Add(new TextBlock { Text = GetDateText(Date, prevDate) });

            // Add category text when necessary (2-level axis label)
            string categoryText = GetCategoryText(Date, prevDate);
            if (string.IsNullOrWhiteSpace(categoryText))
            {
                return;
            }

            // The axis is reached through DataContext here but through the templated parent in
            // GetDateRange; this code only ever sets the flag to true.
            var axis = (DataContext as AxisItemDataContext)?.Axis;
            var viewModel = axis?.Tag as XAxisViewModel;
            if (viewModel != null)
            {
                viewModel.XAxisHasTwoRows = true;
            }

            stack.Children.Add(new TextBlock { Text = categoryText });
        }

        private string GetDateText(object value, double prevDate)
        {
            DateTime date = DateTime.FromOADate((double)value);
            Tuple<double, double> range = GetDateRange();
            double rangeInDays = range.Item2 - range.Item1;

            if (DateScaleHelper.IsDecadeRange(rangeInDays))
            {
                return date.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsYearRange(rangeInDays))
            {
                // Year spans show four digits on the first label and two on later ones, such as
                // 2015 then 16 and 17.
                return date.ToString(IsFirstTick(prevDate) ? "yyyy" : "yy", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsMonthRange(rangeInDays))
            {
                // Gives upper-case invariant abbreviations such as JAN and FEB.
                return date.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsWeekRange(rangeInDays))
            {
                return date.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsDayRange(rangeInDays))
            {
                return date.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsHourRange(rangeInDays))
            {
                // Whole hours show as 3 PM, other times as 3:15 PM.
                return date.ToString(date.Minute != 0 ? "h:mm tt" : "h tt", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (DateScaleHelper.IsMinuteRange(rangeInDays))
            {
                // Shows minutes with seconds as a fraction, so 12 min 30 s becomes 12.5 followed
                // by a minute mark.
                double minutes = date.Minute + (date.Second / 60.0);
                return minutes.ToString("#0.##", System.Globalization.CultureInfo.InvariantCulture) + " '";
            }

            if (DateScaleHelper.IsSecondRange(rangeInDays))
            {
                // 7 s 250 ms becomes 7.25 followed by a second mark.
                double seconds = date.Second + (date.Millisecond / 1000.0);
                return seconds.ToString("#0.##", System.Globalization.CultureInfo.InvariantCulture) + " \"";
            }

            // Spans too short for any test get an empty label.
            return string.Empty;
        }

        private string GetCategoryText(object value, double prevDate)
        {
            DateTime date = DateTime.FromOADate((double)value);
            Tuple<double, double> range = GetDateRange();
            double rangeInDays = range.Item2 - range.Item1;

            if (DateScaleHelper.IsDecadeRange(rangeInDays))
            {
                return string.Empty;
            }

            if (DateScaleHelper.IsYearRange(rangeInDays))
            {
                return string.Empty;
            }

            if (DateScaleHelper.IsMonthRange(rangeInDays))
            {
                // Add years under first month of each year and under first month
                if (IsFirstTick(prevDate) || date.Year != DateTime.FromOADate(prevDate).Year)
                {
                    return date.ToString("yyyy");
                }

                return string.Empty;
            }

            if (DateScaleHelper.IsWeekRange(rangeInDays))
            {
                return string.Empty;
            }

            if (DateScaleHelper.IsDayRange(rangeInDays))
            {
                return string.Empty;
            }

            if (DateScaleHelper.IsHourRange(rangeInDays))
            {
                // Add date under first hour of day and under first hour
                if (IsFirstTick(prevDate) || date.Day != DateTime.FromOADate(prevDate).Day)
                {
                    return date.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }

            if (DateScaleHelper.IsMinuteRange(rangeInDays))
            {
                // Add hours under first minute of hour and under first minute
                if (IsFirstTick(prevDate) || date.Hour != DateTime.FromOADate(prevDate).Hour)
                {
                    return date.ToString("h tt", System.Globalization.CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }

            if (DateScaleHelper.IsSecondRange(rangeInDays))
            {
                // Add minutes under first second of minute and under first second
                if (IsFirstTick(prevDate) || date.Minute != DateTime.FromOADate(prevDate).Minute)
                {
                    return date.ToString("h:m tt", System.Globalization.CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the visible span in OA days by mapping the axis's actual minimum and maximum
        /// through the chart's WindowRect, whose Left and Right are fractions of the full range.
        /// Example: an actual range of 0 to 1000 days with Left 0.25 and Right 0.5 gives 250 to
        /// 500, a 250-day span that classifies as a month range.
        /// </summary>
        private Tuple<double, double> GetDateRange()
        {
            var axis = ((TemplatedParent as ContentPresenter)?.Content as AxisItemDataContext)?.Axis as NumericXAxis;
            if (axis == null)
            {
                return NullDataRange;
            }

            XamDataChart chart = axis.FindVisualAncestor<XamDataChart>();
            if (chart == null)
            {
                return NullDataRange;
            }

            try
            {
                // When either bound sits at a DateTime limit, the actual range is returned
                // unchanged and no date arithmetic is done on those limits.
                if (axis.ActualMaximumValue.IsEqual(DateTime.MaxValue.ToOADate())
                    || axis.ActualMinimumValue.IsEqual(DateTime.MinValue.ToOADate()))
                {
                    return new Tuple<double, double>(axis.ActualMinimumValue, axis.ActualMaximumValue);
                }

                double rangeDays = (DateTime.FromOADate(axis.ActualMaximumValue) - DateTime.FromOADate(axis.ActualMinimumValue)).TotalDays;
                DateTime visibleLeft = DateTime.FromOADate(axis.ActualMinimumValue).AddDays(rangeDays * chart.WindowRect.Left);
                DateTime visibleRight = DateTime.FromOADate(axis.ActualMinimumValue).AddDays(rangeDays * chart.WindowRect.Right);

                return new Tuple<double, double>(visibleLeft.ToOADate(), visibleRight.ToOADate());
            }
            catch
            {
                // Any failure while converting or shifting the dates falls back to the full actual
                // range.
                return new Tuple<double, double>(axis.ActualMinimumValue, axis.ActualMaximumValue);
            }
        }

        /// <summary>
        /// Gathers the Item values of AxisItemDataContext contents held by ContentControl children
        /// of the nearest ancestor Panel, and returns the last one, in child order, below
        /// currentDate. It returns NaN when there is no panel or no such child; when children exist
        /// but none is smaller, LastOrDefault gives 0.0.
        /// </summary>
        private double GetPreviousLabelDate(double currentDate)
        {
            var visualContainer = this.FindVisualAncestor<Panel>();
            if (visualContainer == null)
            {
                return double.NaN;
            }

            List<double> labels = visualContainer.Children
                .OfType<ContentControl>()
                .Select(control => control.Content)
                .OfType<AxisItemDataContext>()
                .Select(context => (double)context.Item)
                .ToList();

            return labels.Any()
                ? labels.LastOrDefault(x => x < currentDate)
                : double.NaN;
        }

        /// <summary>
        /// Treats both NaN and 0.0 from GetPreviousLabelDate as having no previous label, so this
        /// label gets the first-label form.
        /// </summary>
        private static bool IsFirstTick(double prevDate)
        {
            return double.IsNaN(prevDate) || prevDate.IsEqual(0.0);
        }
    }
}
