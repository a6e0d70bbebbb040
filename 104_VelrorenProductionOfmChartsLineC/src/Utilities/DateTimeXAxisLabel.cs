/*
 * A WPF axis label that shows a date-time tick as one or two stacked lines of text, formatted by
 * how much time the chart currently shows. Setting Date, an OLE Automation date, rebuilds the
 * stack. The label looks up the previous tick among its sibling labels and writes the main date
 * text. When the tick starts a new larger unit, such as a year or a day, it adds a second category
 * line. The visible span comes from the owning NumericXAxis and XamDataChart window, so the label
 * sees the real span only when it is hosted in an axis item presenter.
 */
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.LineChart.Generators;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.Resources;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;

namespace Velroren.Production.Ofm.Charts.LineChart.Utilities
{
  public class DateTimeXAxisLabel : ContentControl
  {
    /// <summary>
    /// The default is DateTime.MinValue as an OLE Automation date, and each change calls Update so
    /// the text follows the bound tick value.
    /// </summary>
    public static readonly DependencyProperty DateProperty =
      DependencyProperty.Register(nameof(Date), typeof(double), typeof(DateTimeXAxisLabel),
				new PropertyMetadata(DateTime.MinValue.ToOADate(), (o, e) => ((DateTimeXAxisLabel)o).OnDateChanged()));

		public bool HasText
		{
			get
			{
				// True once Update has added at least the date line.
				return stack.Children.Count > 0;
			}
		}

    private readonly StackPanel stack;

    public DateTimeXAxisLabel()
    {
      stack = new StackPanel();
			Content = stack;
    }

    private void OnDateChanged()
    {
			Update();
		}

		public double Date
		{
			get { return (double)GetValue(DateProperty); }
			set { SetValue(DateProperty, value); }
		}

		protected override Size MeasureOverride(Size constraint)
    {
      return base.MeasureOverride(constraint);
    }

    private void Update()
    {
      // The previous date is read before the stack is cleared, from the sibling labels in the
      // parent panel. NaN or 0 makes this tick count as the first.
      var prevDate = GetPreviousLabelDate(Date);

      if (stack.Children.Count > 0)
      {
        stack.Children.Clear();
      }

      stack.Children.Add(new TextBlock { Text = GetDateText(Date, prevDate) });
      var category = GetCategoryText(Date, prevDate);
      if (!string.IsNullOrWhiteSpace(category))
      {
        // A non-empty category puts a second line under the date, so the axis view model is told
        // to reserve two rows. This code only ever sets that flag to true.
        var xAxisViewModel = ((DataContext as AxisItemDataContext)?.Axis)?.Tag as XAxisViewModel;
        if (xAxisViewModel != null)
        {
          xAxisViewModel.XAxisHasTwoRows = true;
        }
        stack.Children.Add(new TextBlock { Text = category });
      }
    }

    /// <summary>
    /// Picks a format from the visible span, measured in days by GetDateRange. Ranges are tested
    /// from the widest to the narrowest and the first match wins. A span that matches no range
    /// gives an empty string.
    /// </summary>
    private string GetDateText(object value, double prevDate)
    {
      var time = DateTime.FromOADate((double)value);
      var dateRange = GetDateRange();
      var duration = dateRange.Item2 - dateRange.Item1;

      if (DateScaleHelper.IsDecadeRange(duration)) return time.ToString("yyyy", CultureInfo.InvariantCulture);
      // The first tick shows the full year and later ticks show two digits, for example 2019, then
      // 20 and 21.
      if (DateScaleHelper.IsYearRange(duration)) return time.ToString(IsFirstTick(prevDate) ? "yyyy" : "yy", CultureInfo.InvariantCulture);
      if (DateScaleHelper.IsMonthRange(duration)) return time.ToString("MMM", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture);
      if (DateScaleHelper.IsWeekRange(duration)) return time.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
      if (DateScaleHelper.IsDayRange(duration)) return time.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
      if (DateScaleHelper.IsHourRange(duration)) return time.Minute != 0 ? time.ToString("h:mm tt", CultureInfo.InvariantCulture) : time.ToString("h tt", CultureInfo.InvariantCulture);
      if (DateScaleHelper.IsMinuteRange(duration))
      {
        // Example: 12:05:30 gives 5.5, shown as 5.5 followed by a minute mark.
        var minute = time.Minute + (time.Second / 60d);
        return minute.ToString("#0.##", CultureInfo.InvariantCulture) + " '";
      }
      if (DateScaleHelper.IsSecondRange(duration))
      {
        var second = time.Second + (time.Millisecond / 1000d);
        return second.ToString("#0.##", CultureInfo.InvariantCulture) + " \"";
      }
      return string.Empty;
    }

    private string GetCategoryText(object value, double prevDate)
    {
      var time = DateTime.FromOADate((double)value);
      var dateRange = GetDateRange();
      var duration = dateRange.Item2 - dateRange.Item1;
      if (DateScaleHelper.IsDecadeRange(duration))
      {
        return string.Empty;
      }
      if (DateScaleHelper.IsYearRange(duration))
      {
        return string.Empty;
      }
      if (DateScaleHelper.IsMonthRange(duration))
      {
        // The year appears under the first month tick and under any tick whose year differs from
        // the previous tick's, for example under JAN after DEC.
        return IsFirstTick(prevDate) || time.Year != DateTime.FromOADate(prevDate).Year ? time.ToString("yyyy") : string.Empty;
      }
      if (DateScaleHelper.IsWeekRange(duration))
      {
        return string.Empty;
      }
      if (DateScaleHelper.IsDayRange(duration))
      {
        return string.Empty;
      }
      // The hour, minute and second ranges follow the same pattern, adding the date, the hour, or
      // the hour and minute when that larger unit changes from the previous tick.
      if (DateScaleHelper.IsHourRange(duration))
      {
        return IsFirstTick(prevDate) || time.Day != DateTime.FromOADate(prevDate).Day
          ? time.ToString("M/d/yyyy", CultureInfo.InvariantCulture)
          : string.Empty;
      }
      if (DateScaleHelper.IsMinuteRange(duration))
      {
        return IsFirstTick(prevDate) || time.Hour != DateTime.FromOADate(prevDate).Hour
          ? time.ToString("h tt", CultureInfo.InvariantCulture)
          : string.Empty;
      }
      if (DateScaleHelper.IsSecondRange(duration))
      {
        return IsFirstTick(prevDate) || time.Minute != DateTime.FromOADate(prevDate).Minute
          ? time.ToString("h:m tt", CultureInfo.InvariantCulture)
          : string.Empty;
      }

      return string.Empty;
    }

    /// <summary>
    /// Returns the visible start and end as OLE Automation dates by scaling the axis's actual
    /// extent with the chart's WindowRect, whose Left and Right are fractions of the full width.
    /// Example: an extent of 100 days with Left 0.25 and Right 0.75 yields day 25 to day 75 past
    /// the minimum.
    /// </summary>
    private Tuple<double, double> GetDateRange()
    {
      var presenter = TemplatedParent as ContentPresenter;
      if (presenter == null)
      {
        return NullDataRange;
      }

			var context = presenter.Content as AxisItemDataContext;
      if (context == null)
      {
        return NullDataRange;
      }

      var axis = context.Axis as NumericXAxis;
      if (axis == null)
      {
        return NullDataRange;
      }

			var chart = axis.FindVisualAncestor<XamDataChart>();

			if (chart == null)
      {
        return NullDataRange;
      }

      try
      {
        // An extent that sits at a DateTime extreme is returned unscaled, since adding days to it
        // could pass the representable range.
        if (axis.ActualMaximumValue == DateTime.MaxValue.ToOADate() || axis.ActualMinimumValue == DateTime.MinValue.ToOADate())
				{
					return new Tuple<double, double>(axis.ActualMinimumValue, axis.ActualMaximumValue);
				}
				var range = (DateTime.FromOADate(axis.ActualMaximumValue) - DateTime.FromOADate(axis.ActualMinimumValue)).TotalDays;
        var start = DateTime.FromOADate(axis.ActualMinimumValue).AddDays(range * chart.WindowRect.Left);
        var end = DateTime.FromOADate(axis.ActualMinimumValue).AddDays(range * chart.WindowRect.Right);
        return new Tuple<double, double>(start.ToOADate(), end.ToOADate());
      }
      catch
      {
        // Any failure in the date arithmetic falls back to the full, unzoomed axis extent.
        return new Tuple<double, double>(axis.ActualMinimumValue, axis.ActualMaximumValue);
      }
    }

		/// <summary>
		/// Spans every representable date and is used whenever the label is not inside an axis item
		/// of a NumericXAxis in a XamDataChart.
		/// </summary>
		private Tuple<double, double> NullDataRange => new Tuple<double, double>(DateTime.MinValue.ToOADate(), DateTime.MaxValue.ToOADate());

		/// <summary>
		/// Collects the Item values of every AxisItemDataContext label in the enclosing panel, in
		/// child order, and returns the last one below currentDate. When no value is smaller,
		/// LastOrDefault gives 0, which IsFirstTick treats the same as NaN.
		/// </summary>
		private double GetPreviousLabelDate(double currentDate)
    {
      var panel = this.FindVisualAncestor<Panel>();
      if (panel == null)
      {
        return double.NaN;
      }
      var dates = panel.Children.OfType<ContentControl>().Select(control => control.Content)
				              .OfType<AxisItemDataContext>().Select(context => (double)context.Item).ToList();
      if (!dates.Any())
      {
        return double.NaN;
      }

      return dates.LastOrDefault(x => x < currentDate);
    }

    private static bool IsFirstTick(double prevDate)
    {
      return double.IsNaN(prevDate) || prevDate == 0;
    }
  }
}
