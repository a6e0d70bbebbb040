/*
 * Provides WPF helpers for a chart's x axis and series. Three Freezable proxies each hold one
 * object in a Data dependency property that a binding can target. Two Image subclasses change
 * mouse hit-testing: one uses the alpha of the pixel under the pointer, the other never takes a
 * hit. DateTimeXAxisLabel turns an OLE Automation date into one or two text rows. It chooses the
 * format from the currently visible date span, which it reads from its axis and the chart's
 * window. It compares each tick with the previous tick, which it finds among its sibling labels,
 * and when a second row appears it sets the axis view model's XAxisHasTwoRows flag.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Utility
{
	/// <summary>
	/// Freezable that carries an IMultiChartViewModel in Data; Freezable requires the
	/// CreateInstanceCore override, which returns an empty proxy when the object is cloned.
	/// </summary>
	public class MultiChartViewModelBindingProxy : Freezable
	{
		#region Static Fields

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data",
			 typeof(IMultiChartViewModel), typeof(MultiChartViewModelBindingProxy));

		#endregion

		#region Properties

		public IMultiChartViewModel Data
		{
			get
			{
				return (IMultiChartViewModel)GetValue(DataProperty);
			}

			set
			{
				SetValue(DataProperty, value);

			}

		}

		#endregion

		protected override Freezable CreateInstanceCore()
		{
			return new MultiChartViewModelBindingProxy();
		}
	}

	/// <summary>
	/// Same proxy shape as the multi-chart proxy, typed to IDataChartViewModel.
	/// </summary>
	public class DataChartViewModelBindingProxy : Freezable
	{
		#region Static Fields

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data",
			 typeof(IDataChartViewModel), typeof(DataChartViewModelBindingProxy));

		#endregion

		#region Public Properties

		public IDataChartViewModel Data
		{
			get
			{
				return (IDataChartViewModel)GetValue(DataProperty);
			}

			set
			{
				SetValue(DataProperty, value);
			}
		}

		#endregion

		#region Public Methods and Operators

		protected override Freezable CreateInstanceCore()
		{
			return new DataChartViewModelBindingProxy();
		}

		#endregion
	}

	public class ClickableImage : Image
	{
		#region Methods

		/// <summary>
		/// Maps the hit point from element units to bitmap pixels by proportion, e.g. X 50 on an
		/// ActualWidth of 100 with PixelWidth 200 gives column 100. Source must be a BitmapSource,
		/// or the cast throws.
		/// </summary>
		protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
		{
			var bitmapSource = (System.Windows.Media.Imaging.BitmapSource)Source;
			var xPositionInPixels = (int)((hitTestParameters.HitPoint.X / ActualWidth) * bitmapSource.PixelWidth);
			var yPositionInPixels = (int)((hitTestParameters.HitPoint.Y / ActualHeight) * bitmapSource.PixelHeight);

			// A hit exactly on the right or bottom edge maps to PixelWidth or PixelHeight, one
			// past the last pixel, so both are pulled back by one before the pixel is read.
			if (xPositionInPixels == bitmapSource.PixelWidth)
			{
				xPositionInPixels--;
			}

			if (yPositionInPixels == bitmapSource.PixelHeight)
			{
				yPositionInPixels--;
			}

			// Reads the single pixel into four bytes and treats the fourth as alpha, which matches
			// 32-bit formats such as Bgra32; alpha 0 returns null, so clicks pass through
			// transparent areas.
			var pixels = new byte[4];

			bitmapSource.CopyPixels(new Int32Rect(xPositionInPixels, yPositionInPixels, 1, 1), pixels, 4, 0);

			if (pixels[3] < 1)
			{
				return null;
			}

			return new PointHitTestResult(this, hitTestParameters.HitPoint);
		}

		#endregion
	}

	public class NonClickableImage : Image
	{
		#region Methods

		/// <summary>
		/// Returning null for every point makes the image invisible to mouse input, so elements
		/// beneath it get the clicks.
		/// </summary>
		protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
		{
			return null;
		}

		#endregion
	}

	/// <summary>
	/// Proxy holding a SeriesInfo, built like the view-model proxies above.
	/// </summary>
	public class SeriesInfoBindingProxy : Freezable
	{
		#region Static Fields

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data",
			typeof(SeriesInfo), typeof(SeriesInfoBindingProxy));

		#endregion

		#region Properties

		public SeriesInfo Data
		{
			get
			{
				return (SeriesInfo)GetValue(DataProperty);
			}

			set
			{
				SetValue(DataProperty, value);
			}
		}

		#endregion

		protected override Freezable CreateInstanceCore()
		{
			return new SeriesInfoBindingProxy();
		}
	}

	/// <summary>
	///     Label for displaying datetime x values.
	/// </summary>
	public class DateTimeXAxisLabel : ContentControl
	{
		#region Static Fields

		/// <summary>
		/// Holds the tick value as an OLE Automation date; each change rebuilds the label's rows
		/// through OnDateChanged.
		/// </summary>
		public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
											  "Date",
											  typeof(double),
											  typeof(DateTimeXAxisLabel),
											  new PropertyMetadata(
												  DateTime.MinValue.ToOADate(),
												  (o, e) => ((DateTimeXAxisLabel)o).OnDateChanged()));

		#endregion

		#region Fields

		/// <summary>
		/// Row container used as the content: the first row holds the date text and an optional
		/// second row holds the coarser category text.
		/// </summary>
		private readonly StackPanel stack = new StackPanel();

		#endregion

		#region Constructors and Destructors

		public DateTimeXAxisLabel()
		{
			this.Content = this.stack;
		}

		#endregion

		#region Public Properties

		public bool HasText => this.stack.Children.Count > 0;

		public double Date
		{
			get
			{
				return (double)GetValue(DateProperty);
			}

			set
			{
				SetValue(DateProperty, value);
			}
		}


		/// <summary>
		/// Widest representable date range, returned whenever the axis, chart or template parent
		/// can't be resolved.
		/// </summary>
		private Tuple<double, double> NullDataRange => new Tuple<double, double>(DateTime.MinValue.ToOADate(), DateTime.MaxValue.ToOADate());
		#endregion

		#region Methods

		private void OnDateChanged()
		{
			Update();
		}

		protected override Size MeasureOverride(Size constraint)
		{
			return base.MeasureOverride(constraint);
		}

		/// <summary>
		/// The previous tick is looked up in the parent panel's children, so this label's own rows
		/// can be cleared and rebuilt without affecting that lookup.
		/// </summary>
		private void Update()
		{
			var prevDate = this.GetPreviousLabelDate(this.Date);

			if (this.stack.Children.Count > 0)
			{
				this.stack.Children.Clear();
			}

			this.stack.Children.Add(
				new TextBlock { Text = this.GetDateText(this.Date, prevDate) });

			var secondRowText = this.GetCategoryText(this.Date, prevDate);

			if (!string.IsNullOrWhiteSpace(secondRowText))
			{
				// Marks the owning axis view model as two-row once any label has a second row;
				// nothing in this class sets the flag back to false.
				if (this.DataContext is AxisItemDataContext context)
				{
					if (context.Axis?.Tag is Charts.Common.ViewModels.XAxisViewModel viewModel)
					{
						viewModel.XAxisHasTwoRows = true;
					}
				}

				this.stack.Children.Add(new TextBlock { Text = secondRowText });
			}
		}

		/// <summary>
		/// Tests the visible span in days from the widest scale to the narrowest and formats the
		/// tick to match; at the year scale the first tick shows four digits and later ticks show
		/// two.
		/// </summary>
		private string GetDateText(object value, double prevDate)
		{
			var date = DateTime.FromOADate((double)value);
			var range = this.GetDateRange();
			var span = range.Item2 - range.Item1;

			if (DateScaleHelper.IsDecadeRange(span))
			{
				return date.ToString("yyyy", CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsYearRange(span))
			{
				return date.ToString(IsFirstTick(prevDate) ? "yyyy" : "yy", CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsMonthRange(span))
			{
				return date.ToString("MMM", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsWeekRange(span))
			{
				return date.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsDayRange(span))
			{
				return date.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsHourRange(span))
			{
				return date.Minute == 0 ? date.ToString("h tt", CultureInfo.InvariantCulture) : date.ToString("h:mm tt", CultureInfo.InvariantCulture);
			}
			else if (DateScaleHelper.IsMinuteRange(span))
			{
				// Minutes plus fractional seconds, e.g. 5 minutes 30 seconds gives 5.5, shown as
				// "5.5 '".
				var timeValue = date.Minute + date.Second / 60d;
				return timeValue.ToString("#0.##", CultureInfo.InvariantCulture) + " '";
			}
			else if (DateScaleHelper.IsSecondRange(span))
			{
				// Seconds plus milliseconds, e.g. 12 s 250 ms gives 12.25, shown as "12.25 \"".
				var timeValue = date.Second + date.Millisecond / 1000d;
				return timeValue.ToString("#0.##", CultureInfo.InvariantCulture) + " \"";
			}

			// A span outside every scale gives an empty first row.
			return string.Empty;
		}

		/// <summary>
		/// Returns the next-larger unit only on the first tick or when that unit differs from the
		/// previous tick, e.g. at the hour scale the date appears once per day change.
		/// </summary>
		private string GetCategoryText(object value, double prevDate)
		{
			var date = DateTime.FromOADate((double)value);
			var range = this.GetDateRange();
			var span = range.Item2 - range.Item1;

			if (DateScaleHelper.IsDecadeRange(span))
			{
				return string.Empty;
			}
			else if (DateScaleHelper.IsYearRange(span))
			{
				return string.Empty;
			}
			else if (DateScaleHelper.IsMonthRange(span))
			{
				return IsFirstTick(prevDate) || date.Year != DateTime.FromOADate(prevDate).Year ? date.ToString("yyyy") : string.Empty;
			}
			else if (DateScaleHelper.IsWeekRange(span))
			{
				return string.Empty;
			}
			else if (DateScaleHelper.IsDayRange(span))
			{
				return string.Empty;
			}
			else if (DateScaleHelper.IsHourRange(span))
			{
				return IsFirstTick(prevDate) || date.Day != DateTime.FromOADate(prevDate).Day ? date.ToString("M/d/yyyy", CultureInfo.InvariantCulture) : string.Empty;
			}
			else if (DateScaleHelper.IsMinuteRange(span))
			{
				return IsFirstTick(prevDate) || date.Hour != DateTime.FromOADate(prevDate).Hour ? date.ToString("h tt", CultureInfo.InvariantCulture) : string.Empty;
			}
			else if (DateScaleHelper.IsSecondRange(span))
			{
				return IsFirstTick(prevDate) || date.Minute != DateTime.FromOADate(prevDate).Minute ? date.ToString("h:m tt", CultureInfo.InvariantCulture) : string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		///     Return the range of dates currently displayed in the data chart.
		/// </summary>
		/// <returns>The range of date values currently being displayed.</returns>
		private Tuple<double, double> GetDateRange()
		{
			// The label is expected to sit inside a ContentPresenter whose Content is the
			// AxisItemDataContext for a NumericXAxis inside a XamDataChart; if any link is
			// missing, the method falls back to NullDataRange.
			var presenter = this.TemplatedParent as ContentPresenter;

			if (presenter == null)
			{
				return NullDataRange;
			}

			var context = presenter.Content as AxisItemDataContext;

			if (context == null)
			{
				return NullDataRange;
			}

			if (!(context.Axis is NumericXAxis dateAxis))
			{
				return NullDataRange;
			}

			var chart = dateAxis.FindVisualAncestor<XamDataChart>();

			if (chart == null)
			{
				return NullDataRange;
			}

			try
			{
				// When the axis reaches either extreme date, the window arithmetic would go out of
				// range, so the raw axis limits are returned instead.
				if (dateAxis.ActualMaximumValue == DateTime.MaxValue.ToOADate() ||
					 dateAxis.ActualMinimumValue == DateTime.MinValue.ToOADate())
				{
					return new Tuple<double, double>(dateAxis.ActualMinimumValue, dateAxis.ActualMaximumValue);
				}

				// Scales the full span by the chart's zoom window fractions, e.g. a 100-day axis
				// with WindowRect Left 0.25 and Right 0.5 shows days 25 to 50 after the minimum.
				var span = (DateTime.FromOADate(dateAxis.ActualMaximumValue) - DateTime.FromOADate(dateAxis.ActualMinimumValue)).TotalDays;
				var minDate = DateTime.FromOADate(dateAxis.ActualMinimumValue).AddDays(span * chart.WindowRect.Left);
				var maxDate = DateTime.FromOADate(dateAxis.ActualMinimumValue).AddDays(span * chart.WindowRect.Right);
				return new Tuple<double, double>(minDate.ToOADate(), maxDate.ToOADate());
			}
			catch
			{
				// Any exception during the date conversion or arithmetic falls back to the
				// unzoomed axis limits.
				return new Tuple<double, double>(dateAxis.ActualMinimumValue, dateAxis.ActualMaximumValue);
			}
		}
		/// <summary>
		/// Collects the tick values of every sibling label in the parent panel and returns the last
		/// one, in child order, that is smaller than the current value. Returns NaN when there is
		/// no panel or no values, and 0 when no value is smaller, because LastOrDefault yields the
		/// default.
		/// </summary>
		private double GetPreviousLabelDate(double currentDate)
		{
			var panel = this.FindVisualAncestor<Panel>();

			if (panel == null)
			{
				return double.NaN;
			}

			var itemValues = panel.Children
								.OfType<ContentControl>()
								.Select(control => control.Content)
								.OfType<AxisItemDataContext>()
								.Select(context => (double)context.Item)
								.ToList();

			if (!itemValues.Any())
			{
				return double.NaN;
			}

			return itemValues.LastOrDefault(x => x < currentDate);
		}

		/// <summary>
		/// NaN and 0 both come from GetPreviousLabelDate's fallbacks and mean there is no earlier
		/// tick; a previous tick whose value is exactly 0 is also treated as first.
		/// </summary>
		private static bool IsFirstTick(double prevDate)
		{
			return double.IsNaN(prevDate) || prevDate == 0;
		}
		#endregion
	}
}
