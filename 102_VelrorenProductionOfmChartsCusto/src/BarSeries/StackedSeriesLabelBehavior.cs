/*
 * Draws a text label at the top of each stacked segment of a horizontal stacked series, naming the
 * fragment series it belongs to. The behavior listens to the series' RenderRequested event. Once
 * layout is valid, RenderLabels removes earlier LabelVisual children from the root canvas, and
 * DrawLabels renders a new one whose DrawingContext AddLabels fills. AddLabels treats each
 * PropertyBag item as one category column and puts its double values in fragment-series order. It
 * stacks them with a running total to place the labels. Changing ShowLabels, SpaceLabels or a font
 * property redraws at once, but changing XAxis or YAxis does not.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Utilities;
using System.Windows.Interactivity;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
	public class StackedSeriesLabelBehavior : Behavior<Series>
	{
		/// <summary>
		/// Supplies the inversion flag for the X ScalerParams and must be non-null for anything to
		/// draw, but positions are scaled with the series' own XAxis.
		/// </summary>
		public static readonly DependencyProperty XAxisProperty =
			DependencyProperty.Register("XAxis", typeof(CategoryAxisBase), typeof(StackedSeriesLabelBehavior), new PropertyMetadata(null));

		public static readonly DependencyProperty YAxisProperty =
			DependencyProperty.Register("YAxis", typeof(Axis), typeof(StackedSeriesLabelBehavior), new PropertyMetadata(null));

		/// <summary>
		/// False by default, so nothing is drawn until it is set; each change removes the current
		/// labels and redraws them or leaves them removed.
		/// </summary>
		public static readonly DependencyProperty ShowLabelsProperty =
			DependencyProperty.Register("ShowLabels", typeof(bool), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(false, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		/// <summary>
		/// When true, the default, a label whose rectangle overlaps any label already kept in any
		/// column of the chart is dropped.
		/// </summary>
		public static readonly DependencyProperty SpaceLabelsProperty =
			DependencyProperty.Register("SpaceLabels", typeof(bool), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(true, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		public static readonly DependencyProperty FontFamilyProperty =
			DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(new FontFamily("Segoe UI"), (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		public static readonly DependencyProperty FontBrushProperty =
			DependencyProperty.Register("FontBrush", typeof(SolidColorBrush), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(Brushes.Black, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		public static readonly DependencyProperty FontSizeProperty =
			DependencyProperty.Register("FontSize", typeof(double), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(12.0, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		public static readonly DependencyProperty FontStyleProperty =
			DependencyProperty.Register("FontStyle", typeof(FontStyle), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(FontStyles.Normal, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		public static readonly DependencyProperty FontWeightProperty =
			DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(StackedSeriesLabelBehavior),
				new PropertyMetadata(FontWeights.Normal, (s, e) =>
				{
					RenderLabels(s as StackedSeriesLabelBehavior);
				}));

		/// <summary>
		/// Added to the text height, so the label's bottom sits this far above its segment top; the
		/// horizontal padding is added to the text width.
		/// </summary>
		private const int LabelVerticalPadding = 4;
		private const int LabelHorizontalPadding = 5;

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.RenderRequested += AssociatedObjectOnRenderRequested;
		}

		private void AssociatedObjectOnRenderRequested(object sender, RenderRequestedEventArgs e)
		{
			// Requests that arrive before measure and arrange are valid are ignored, so labels
			// come only from a settled layout.
			if (!AssociatedObject.IsArrangeValid)
			{
				return;
			}

			if (!AssociatedObject.IsMeasureValid)
			{
				return;
			}

			RenderLabels(this);
		}

		protected override void OnDetaching()
		{
			AssociatedObject.RenderRequested -= AssociatedObjectOnRenderRequested;

			base.OnDetaching();
		}

		public CategoryAxisBase XAxis
		{
			get { return (CategoryAxisBase)GetValue(XAxisProperty); }
			set { SetValue(XAxisProperty, value); }
		}

		public Axis YAxis
		{
			get { return (Axis)GetValue(YAxisProperty); }
			set { SetValue(YAxisProperty, value); }
		}

		public bool ShowLabels
		{
			get { return (bool)GetValue(ShowLabelsProperty); }
			set { SetValue(ShowLabelsProperty, value); }
		}

		public bool SpaceLabels
		{
			get { return (bool)GetValue(SpaceLabelsProperty); }
			set { SetValue(SpaceLabelsProperty, value); }
		}

		public FontFamily FontFamily
		{
			get { return (FontFamily)GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		public SolidColorBrush FontBrush
		{
			get { return (SolidColorBrush)GetValue(FontBrushProperty); }
			set { SetValue(FontBrushProperty, value); }
		}

		public double FontSize
		{
			get { return (double)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		public FontStyle FontStyle
		{
			get { return (FontStyle)GetValue(FontStyleProperty); }
			set { SetValue(FontStyleProperty, value); }
		}

		public FontWeight FontWeight
		{
			get { return (FontWeight)GetValue(FontWeightProperty); }
			set { SetValue(FontWeightProperty, value); }
		}

		private static void RenderLabels(StackedSeriesLabelBehavior behavior)
		{
			// Only HorizontalStackedSeriesBase exposes the RootCanvas used here; any other series,
			// or a failed cast in a property callback, draws nothing.
			var rootCanvas = (behavior?.AssociatedObject as HorizontalStackedSeriesBase)?.RootCanvas;

			if (rootCanvas == null)
			{
				return;
			}

			// ToList snapshots the children so removals don't alter the collection being walked.
			foreach (var visual in rootCanvas.Children.OfType<LabelVisual>().ToList())
			{
				if (rootCanvas.Children.Contains(visual))
				{
					rootCanvas.Children.Remove(visual);
				}
			}

			behavior.DrawLabels(behavior, rootCanvas);
		}

		private void DrawLabels(StackedSeriesLabelBehavior behavior, Canvas rootCanvas)
		{
			if (!ShowLabels)
			{
				return;
			}

			// All labels go into one visual; the using block closes the DrawingContext, committing
			// the drawing, before the visual joins the canvas.
			var visual = new LabelVisual();
			using (var dc = visual.Visual.RenderOpen())
			{
				AddLabels(behavior, dc);
			}

			rootCanvas.Children.Add(visual);
		}

		private void AddLabels(StackedSeriesLabelBehavior behavior, DrawingContext dc)
		{
			if (behavior == null)
			{
				return;
			}

			var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretches.Normal);

			var stackedSeries = behavior.AssociatedObject as HorizontalStackedSeriesBase;
			if (stackedSeries == null)
			{
				return;
			}

			// Maps each fragment series title to its stacking position, from 0; a repeated title
			// makes Dictionary.Add throw.
			var seriesPositionMap = new Dictionary<string, int>();
			var seriesCount = 0;
			foreach (var fragmentSeries in stackedSeries.Series.ToList())
			{
				seriesPositionMap.Add((string)fragmentSeries.Title, seriesCount);
				seriesCount++;
			}

			// XAxis and YAxis come from bindings on the series; until the bindings resolve, or
			// while the series has no items, nothing is drawn.
			if (XAxis == null || YAxis == null || behavior.AssociatedObject.ItemsSource == null)
			{
				return;
			}

			var xScalerParams = new ScalerParams(stackedSeries.SeriesViewer.WindowRect, stackedSeries.SeriesViewer.ViewportRect, XAxis.IsInverted);
			var yScalerParams = new ScalerParams(stackedSeries.SeriesViewer.WindowRect, stackedSeries.SeriesViewer.ViewportRect, YAxis.IsInverted);

			var colIndex = 0;
			var labelList = new List<Rect>();
			// Each PropertyBag is one column counted by colIndex; items of other types are skipped
			// and don't advance it.
			foreach (var propertyBag in behavior.AssociatedObject.ItemsSource.OfType<PropertyBag>().ToList())
			{
				// Slots follow series position, so values land in stacking order whatever order
				// the properties come in; an unfilled slot keeps a null key.
				var seriesDataPointArray = new KeyValuePair<string, double>[seriesCount];

				for (var i = 5; i < propertyBag.Property.Count; i++)
				{
					var dataPointObject = propertyBag.Property.ElementAt(i);

					var dataPointKey = propertyBag.Property.KeyAt(i);

					if (!(dataPointObject is double))
					{
						continue;
					}

					var fValue = (double)dataPointObject;
					if (double.IsNaN(fValue))
					{
						continue;
					}

					// Skipping the first five properties, the id is each key minus its last 36
					// characters, so a 40-character key yields its first 4; a shorter key makes
					// Substring throw, and an unmatched id is skipped.
					var id = dataPointKey.Substring(0, dataPointKey.Length - 36);

					int dataPointPos;
					if (!seriesPositionMap.TryGetValue(id, out dataPointPos))
					{
						continue;
					}

					seriesDataPointArray[dataPointPos] = new KeyValuePair<string, double>(id, fValue);
				}

				// Running top of the stack, so each label sits at its segment's upper end: values
				// 10, 5 and 8 put labels at 10, 15 and 23.
				var columnTotal = 0.0;
				foreach (var dataPoint in seriesDataPointArray)
				{
					// A series with no value in this column gets no label and adds nothing to the
					// total.
					if (string.IsNullOrWhiteSpace(dataPoint.Key))
					{
						continue;
					}

					var text = dataPoint.Key;
					var fragmentValue = dataPoint.Value;

					columnTotal += fragmentValue;

					var scaledXMin = stackedSeries.XAxis.GetScaledValue(colIndex, xScalerParams);
					var scaledXMax = stackedSeries.XAxis.GetScaledValue(colIndex + 1, xScalerParams);
					// Centre of the category band: if column 2 scales to 100 and column 3 to 140,
					// the label centres at 120.
					var xMinMaxAvg = (scaledXMin + scaledXMax) / 2;

					var scaledYValue = stackedSeries.YAxis.GetScaledValue(columnTotal, yScalerParams);

					var formattedText = new FormattedText(
						text,
						CultureInfo.CurrentUICulture,
						FlowDirection.LeftToRight,
						typeface,
						FontSize,
						FontBrush);

					var labelWidth = formattedText.Width + LabelHorizontalPadding;
					var labelHeight = formattedText.Height;

					var labelLeft = xMinMaxAvg - labelWidth / 2;
					var labelHeightWithPadding = labelHeight + LabelVerticalPadding;
					// Despite its name this is half the padded width, used only by the
					// inverted-axis shifts below.
					var labelWidthWithPadding = labelWidth / 2;
					var labelTop = scaledYValue - labelHeightWithPadding;

					var labelRect = new Rect(labelLeft, labelTop, labelWidth, labelHeight);

					if (behavior.SpaceLabels)
					{
						if (labelList.Any(r => r.IntersectsWith(labelRect)))
						{
							continue;
						}

						labelList.Add(labelRect);
					}

					TranslateTransform transform = null;

					// With both axes inverted the text shifts by a full label width and twice the
					// padded height.
					if (stackedSeries.YAxis.IsInverted && stackedSeries.XAxis.IsInverted)
					{
						transform = new TranslateTransform(labelLeft + 2 * labelWidthWithPadding, labelTop + 2 * labelHeightWithPadding);

						dc.PushTransform(transform);

						dc.DrawText(formattedText, new Point(0, 0));
						dc.Pop();
					}
					else if (stackedSeries.YAxis.IsInverted || stackedSeries.XAxis.IsInverted)
					{
						// Only one axis is inverted here: Y shifts the text down one padded
						// height, X shifts it right half the padded width.
						if (stackedSeries.YAxis.IsInverted)
						{
							transform = new TranslateTransform(labelLeft, labelTop + labelHeightWithPadding);
						}

						if (stackedSeries.XAxis.IsInverted)
						{
							transform = new TranslateTransform(labelLeft + labelWidthWithPadding, labelTop);
						}

						dc.PushTransform(transform);

						dc.DrawText(formattedText, new Point(0, 0));
						dc.Pop();
					}
					else
					{
						dc.DrawText(formattedText, new Point(labelLeft, labelTop));
					}
				}

				// Advances even when a column draws nothing, keeping later labels on their own
				// category.
				colIndex++;
			}
		}
	}
}
