namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using Infragistics;
	using Infragistics.Controls;
	using Infragistics.Controls.Charts;

	/// <summary>
	/// Represents a base class for shapes based series.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public abstract class OfmShapeSeriesBase : Series
	{
		internal const string ShapeFilterResolutionPropertyName = "ShapeFilterResolution";
		internal const string ShapeMemberPathPropertyName = "ShapeMemberPath";
		internal const string XAxisPropertyName = "XAxis";
		internal const string YAxisPropertyName = "YAxis";

		/// <summary>
		/// Identifies the <see cref="ShapeMemberPath"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShapeMemberPathProperty = DependencyProperty.Register(
			ShapeMemberPathPropertyName,
			typeof(string),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(null, (sender, e) => (sender as OfmShapeSeriesBase)?.RaisePropertyChanged(ShapeMemberPathPropertyName, e.OldValue, e.NewValue))
		);

		/// <summary>
		/// Identifies the <see cref="XAxis"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
			XAxisPropertyName,
			typeof(NumericXAxis),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(null, (sender, e) => (sender as OfmShapeSeriesBase)?.RaisePropertyChanged(XAxisPropertyName, e.OldValue, e.NewValue))
		);

		/// <summary>
		/// Identifies the <see cref="YAxis"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
			YAxisPropertyName,
			typeof(NumericYAxis),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(null, (sender, e) => (sender as OfmShapeSeriesBase)?.RaisePropertyChanged(YAxisPropertyName, e.OldValue, e.NewValue))
		);

		/// <summary>
		/// Identifies the <see cref="FillScale"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FillScaleProperty = DependencyProperty.Register(
			"FillScale",
			typeof(ValueBrushScale),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(null, (sender, e) => ((OfmShapeSeriesBase)sender).RaisePropertyChanged("FillScale", e.OldValue, e.NewValue))
		);

		/// <summary>
		/// Identifies the <see cref="FillMemberPath"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FillMemberPathProperty = DependencyProperty.Register(
			"FillMemberPath",
			typeof(string),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(null, (sender, e) => (sender as OfmShapeSeriesBase)?.RaisePropertyChanged("FillMemberPath", e.OldValue, e.NewValue))
		);

		/// <summary>
		/// Identifies the <see cref="ShapeFilterResolution"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShapeFilterResolutionProperty = DependencyProperty.Register(
			ShapeFilterResolutionPropertyName,
			typeof(double),
			typeof(OfmShapeSeriesBase),
			new PropertyMetadata(2.0, (sender, e) => ((OfmShapeSeriesBase)sender).RaisePropertyChanged(ShapeFilterResolutionPropertyName, e.OldValue, e.NewValue))
		);

		private double[] _boundsBottom;
		private double[] _boundsLeft;
		private double[] _boundsRight;
		private double[] _boundsTop;
		private IFastItemColumn<double> _FillColumn;
		private double _resolution;
		private IFastItemColumn<object> _ShapeColumn;
		private NumericXAxis _xAxis;
		private NumericYAxis _yAxis;

		/// <summary>
		/// Represents the clip rectangle for the shapes.
		/// </summary>
		internal Rect ClipRect;

		/// <summary>
		/// Initializes a new instance of the <see cref="OfmShapeSeriesBase"/> class.
		/// </summary>
		protected OfmShapeSeriesBase()
		{
			// Copies the default of 2.0 into the cache, because no change callback runs for a
			// default value.
			ShapeFilterResolutionCached = ShapeFilterResolution;
			ClipRect = Rect.Empty;
		}

		protected internal List<Rect> BoundsColumn { get; set; }

		private IFastItemColumn<double> FillColumn
		{
			get { return _FillColumn; }
			set
			{
				if (FillColumn != value)
				{
					var oldValue = FillColumn;
					_FillColumn = value;
					RaisePropertyChanged("FillColumn", oldValue, FillColumn);
				}
			}
		}

		/// <summary>
		/// Gets or sets the member path of the fill values.
		/// </summary>
		public string FillMemberPath
		{
			get { return (string)GetValue(FillMemberPathProperty); }
			set { SetValue(FillMemberPathProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ValueBrushScale"/> for the series.
		/// </summary>
		public ValueBrushScale FillScale
		{
			get { return (ValueBrushScale)GetValue(FillScaleProperty); }
			set { SetValue(FillScaleProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether this is an closed shape.
		/// </summary>
		protected virtual bool IsClosed
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether this series requires the shapes.
		/// </summary>
		protected virtual bool RequiresShapes
		{
			get { return true; }
		}

		protected internal IFastItemColumn<object> ShapeColumn
		{
			get { return _ShapeColumn; }
			private set
			{
				if (ShapeColumn != value)
				{
					var oldValue = ShapeColumn;
					_ShapeColumn = value;
					RaisePropertyChanged("ShapeColumn", oldValue, ShapeColumn);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the shape filter resolution.
		/// </summary>
		public double ShapeFilterResolution
		{
			get { return (double)GetValue(ShapeFilterResolutionProperty); }
			set { SetValue(ShapeFilterResolutionProperty, value); }
		}

		internal double ShapeFilterResolutionCached { get; set; }

		/// <summary>
		/// Gets or sets the member path of the shapes.
		/// </summary>
		public string ShapeMemberPath
		{
			get { return (string)GetValue(ShapeMemberPathProperty); }
			set { SetValue(ShapeMemberPathProperty, value); }
		}

		private OfmShapeSeriesViewBase ShapeSeriesView { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="NumericXAxis"/> for the series.
		/// </summary>
		public NumericXAxis XAxis
		{
			get { return (NumericXAxis)GetValue(XAxisProperty); }
			set { SetValue(XAxisProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="NumericYAxis"/> for the series.
		/// </summary>
		public NumericYAxis YAxis
		{
			get { return (NumericYAxis)GetValue(YAxisProperty); }
			set { SetValue(YAxisProperty, value); }
		}

		/// <summary>
		/// Clears the rendering of the given view.
		/// </summary>
		protected override void ClearRendering(bool wipeClean, SeriesView view)
		{
			base.ClearRendering(wipeClean, view);
			((OfmShapeSeriesViewBase)view).ClearRendering();
		}

		/// <summary>
		/// Handles the data updated override.
		/// </summary>
		protected override void DataUpdatedOverride(FastItemsSourceEventAction action, int position, int count, string propertyName)
		{
			base.DataUpdatedOverride(action, position, count, propertyName);
			switch (action)
			{
				// BoundsColumn has to stay index-aligned with ShapeColumn. ValidateSeries refuses
				// to render when their counts differ.
				case FastItemsSourceEventAction.Remove:
					BoundsColumn.RemoveRange(position, count);
					break;
				case FastItemsSourceEventAction.Insert:
					for (int i = position; i < position + count; i++)
					{
						// Items holding null get no bounds entry on insert, as on reset, so the
						// counts can drift apart. When that happens ValidateSeries blocks
						// rendering.
						if (ShapeColumn[i] != null)
						{
							BoundsColumn.Insert(i, GetShapeBounds(ShapeColumn[i]));
						}
					}
					break;
				case FastItemsSourceEventAction.Replace:
					for (int i = position; i < position + count; i++)
					{
						BoundsColumn[i] = GetShapeBounds(ShapeColumn[i]);
					}
					break;
				case FastItemsSourceEventAction.Change:
					// Only a change to the shape property itself recomputes the bounds. Changes to
					// fill or other properties leave the bounds as they are.
					if (propertyName == ShapeMemberPath)
					{
						BoundsColumn[position] = GetShapeBounds(ShapeColumn[position]);
					}
					break;
				case FastItemsSourceEventAction.Reset:
					ResetBoundsColumn();
					break;
			}
			RenderSeries(animate: false);
		}

		private static Rect GetShapeBounds(object shape)
		{
			var polys = shape as IEnumerable<IEnumerable<Point>>;
			if (polys != null)
			{
				return PointCollectionUtil.GetBounds(polys);
			}
			return PointCollectionUtil.GetBounds((IEnumerable<Point>)shape);
		}

		private List<FlattenedShape> GetPlotPoints(
			SeriesView view,
			Clipper clipper,
			object itemPoints,
			ScalerParams xParams,
			ScalerParams yParams)
		{
			var pointsList = itemPoints as List<List<Point>>;
			if (pointsList != null)
			{
				return MapAndFlatten(view, clipper, pointsList, xParams, yParams);
			}

			var coll = itemPoints as IEnumerable<IEnumerable<Point>>;
			if (coll != null)
			{
				var shapes = new List<FlattenedShape>();
				foreach (var points in coll)
				{
					var fs = MapAndFlatten(view, clipper, PointCollectionUtil.ToPointList(points), xParams, yParams);
					if (fs != null)
					{
						shapes.Add(fs);
					}
				}
				return shapes;
			}

			var enumerable = itemPoints as IEnumerable<Point>;
			if (enumerable != null)
			{
				var singleShape = MapAndFlatten(view, clipper, PointCollectionUtil.ToPointList(enumerable), xParams, yParams);
				var result = new List<FlattenedShape>();
				if (singleShape != null)
				{
					result.Add(singleShape);
				}
				return result;
			}

			throw new InvalidOperationException("Unrecognized data in ShapeColumn");
		}

		/// <summary>
		/// Handles what happens when an axis is set.
		/// </summary>
		/// <param name="axis">The <see cref="Axis"/> to initialize.</param>
		private void InitializeAxis(Axis axis)
		{
			axis?.RegisterSeries(this);
		}

		/// <summary>
		/// Invalidates the axes.
		/// </summary>
		protected override void InvalidateAxes()
		{
			base.InvalidateAxes();

			XAxis?.RenderAxis();
			YAxis?.RenderAxis();
		}

		/// <summary>
		/// Maps each ring of an item on its own and drops rings that MapAndFlatten rejects. The
		/// result can be empty but is never null.
		/// </summary>
		private List<FlattenedShape> MapAndFlatten(
			SeriesView view,
			Clipper clipper,
			List<List<Point>> points,
			ScalerParams xParams,
			ScalerParams yParams)
		{
			var count = points.Count;
			var shapes = new List<FlattenedShape>();

			for (var i = 0; i < count; i++)
			{
				var shape = points[i];
				var fs = MapAndFlatten(view, clipper, shape, xParams, yParams);
				if (fs != null)
				{
					shapes.Add(fs);
				}
			}
			return shapes;
		}

		/// <summary>
		/// Returns null when the ring lies wholly outside ClipRect or the view declines it;
		/// otherwise returns the simplified points, clipped when needed. Bounds is the box cut down
		/// to ClipRect, and FullBounds is the box before clipping.
		/// </summary>
		private FlattenedShape MapAndFlatten(
			SeriesView view,
			Clipper clipper,
			List<Point> points,
			ScalerParams xParams,
			ScalerParams yParams)
		{
			var mappedPoints = MapPoints(points, xParams, yParams);
			var xPlotPointsArr = mappedPoints.Item1;
			var yPlotPointsArr = mappedPoints.Item2;
			var ptCount = xPlotPointsArr.Length;

			double minx = double.MaxValue;
			double miny = double.MaxValue;
			double maxx = double.MinValue;
			double maxy = double.MinValue;
			for (var j = 0; j < ptCount; j++)
			{
				var x = xPlotPointsArr[j];
				var y = yPlotPointsArr[j];

				minx = x < minx ? x : minx;
				miny = y < miny ? y : miny;
				maxx = x > maxx ? x : maxx;
				maxy = y > maxy ? y : maxy;
			}
			// This test is written against ClipRect, so it needs ClipRect to be set.
			// RenderWithView calls UpdateClipRect before it maps any shape.
			if (minx > ClipRect.Right || maxx < ClipRect.Left || miny > ClipRect.Bottom || maxy < ClipRect.Top)
			{
				return null;
			}

			// Clipping is only done when a clipper was passed in and the box reaches past some
			// edge of ClipRect. Rings that lie fully inside skip the clipper.
			var needsClipping = clipper != null && (minx < ClipRect.Left || miny < ClipRect.Top || maxx > ClipRect.Right || maxy > ClipRect.Bottom);
			// A single point has zero width and height, so it gets a 2 by 2 box. Without it the
			// view would be asked about an empty rectangle.
			var fullBounds = new Rect(minx, miny, ptCount == 1 ? 2 : maxx - minx, ptCount == 1 ? 2 : maxy - miny);

			if (!((OfmShapeSeriesViewBase)view).ShouldRenderShape(fullBounds))
			{
				return null;
			}

			// Narrows the box to ClipRect only after ShouldRenderShape has seen the full box. The
			// result becomes Bounds, which is the area used to choose the marker piece.
			minx = minx < ClipRect.Left ? ClipRect.Left : minx;
			maxx = maxx > ClipRect.Right ? ClipRect.Right : maxx;
			miny = miny < ClipRect.Top ? ClipRect.Top : miny;
			maxy = maxy > ClipRect.Bottom ? ClipRect.Bottom : maxy;

			// Simplification runs on the mapped pixel coordinates, so Resolution is a distance on
			// screen, not in data units.
			var indexes = PolySimplification.VertexReduction(mappedPoints, Resolution);

			var flattenedPoints = new DefaultFlattener().FastFlatten(mappedPoints.Item1, mappedPoints.Item2, indexes, _resolution);

			var noOfPoints = flattenedPoints.Count;
			if (needsClipping)
			{
				var clippedOutRegion = new List<Point>();
				// The clipper writes into whatever Target it holds at the time. Target is reset to
				// null afterwards so that one shared clipper does not keep adding to this ring's
				// list when the next ring uses it.
				clipper.Target = clippedOutRegion;
				for (int j = 0; j < noOfPoints; j++)
				{
					clipper.Add(flattenedPoints[j]);
				}
				clipper.Target = null;
				flattenedPoints = clippedOutRegion;
			}
			return ptCount == 1
				? new FlattenedShape { Shape = flattenedPoints, Bounds = new Rect(minx, miny, 2, 2), FullBounds = fullBounds }
				: new FlattenedShape { Shape = flattenedPoints, Bounds = new Rect(minx, miny, maxx - minx, maxy - miny), FullBounds = fullBounds };
		}

		/// <summary>
		/// Copies the X and Y values into separate arrays and scales them in place through the
		/// cached axes. _xAxis and _yAxis must be set, which happens when XAxis or YAxis changes.
		/// </summary>
		private Tuple<double[], double[]> MapPoints(List<Point> points, ScalerParams xParams, ScalerParams yParams)
		{
			var xAxis = _xAxis;
			var yAxis = _yAxis;
			var pointsCount = points.Count;
			var xCoordinates = new double[pointsCount];
			var yCoordinates = new double[pointsCount];

			for (int t = 0; t < pointsCount; t++)
			{
				xCoordinates[t] = points[t].X;
				yCoordinates[t] = points[t].Y;
			}

			xAxis.GetScaledValueList(xCoordinates, 0, xCoordinates.Length, xParams);
			yAxis.GetScaledValueList(yCoordinates, 0, yCoordinates.Length, yParams);
			return new Tuple<double[], double[]>(xCoordinates, yCoordinates);
		}

		/// <summary>
		/// Handles on view created.
		/// </summary>
		protected override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);
			ShapeSeriesView = view as OfmShapeSeriesViewBase;
		}

		/// <summary>
		/// Updates the property updated override.
		/// </summary>
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch (propertyName)
			{
				case "FastItemsSource":
					{
						// Columns are deregistered from the old source before new ones are
						// registered on the new source. Setting ShapeColumn raises "ShapeColumn",
						// which rebuilds BoundsColumn.
						var oldSource = oldValue as IFastItemsSource;
						if (oldSource != null)
						{
							oldSource.DeregisterColumn(ShapeColumn);
							oldSource.DeregisterColumn(FillColumn);
							ShapeColumn = null;
							FillColumn = null;
						}

						if (newValue as IFastItemsSource != null)
						{
							ShapeColumn = RegisterObjectColumn(ShapeMemberPath);
							FillColumn = RegisterDoubleColumn(FillMemberPath);
						}

						RenderSeries(animate: false);
						break;
					}
				case ShapeMemberPathPropertyName:
					if (FastItemsSource != null)
					{
						FastItemsSource.DeregisterColumn(ShapeColumn);
						ShapeColumn = RegisterObjectColumn(ShapeMemberPath);
					}
					break;
				case "ShapeColumn":
					ResetBoundsColumn();
					NotifyThumbnailAppearanceChanged();
					break;
				case "FillMemberPath":
					if (FastItemsSource != null)
					{
						FastItemsSource.DeregisterColumn(FillColumn);
						FillColumn = RegisterDoubleColumn(FillMemberPath);
					}
					break;
				case XAxisPropertyName:
				case YAxisPropertyName:
					{
						// Both axes are cached no matter which one changed, because MapPoints and
						// RenderWithView read these fields and not the dependency properties.
						_xAxis = XAxis;
						_yAxis = YAxis;
						var oldAxis = (Axis)oldValue;
						var newAxis = (Axis)newValue;

						UnInitializeAxis(oldAxis);
						InitializeAxis(newAxis);
						// A render is forced here only when the new axis reports no range update,
						// or when an axis was removed. Otherwise the range update is left to start
						// the render.
						if ((newAxis != null && !newAxis.UpdateRange()) || (newAxis == null && oldAxis != null))
						{
							RenderSeries(animate: false);
						}

						NotifyThumbnailAppearanceChanged();
						break;
					}
				case "MarkerCollisionAvoidance":
					RenderSeries(animate: false);
					NotifyThumbnailAppearanceChanged();
					break;
				case "Resolution":
					// _resolution is only refreshed here, so it stays 0 until Resolution changes.
					// It is the value FastFlatten receives, while VertexReduction reads Resolution
					// directly.
					_resolution = Resolution;
					NotifyThumbnailAppearanceChanged();
					break;
				case "ActualBrush":
					RenderSeries(animate: false);
					break;
				case ShapeFilterResolutionPropertyName:
					ShapeFilterResolutionCached = ShapeFilterResolution;
					RenderSeries(animate: false);
					NotifyThumbnailAppearanceChanged();
					break;
			}
		}

		/// <summary>
		/// Handles  the RenderAlternateView.
		/// </summary>
		public override void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
		{
			base.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);

			var view = AlternateViews[viewIdentifier];
			view.PrepAltSurface(surface);

			if (!ClearAndAbortIfInvalid(view))
			{
				RenderWithView(view);
			}
		}

		/// <summary>
		/// Handles the RenderSeries request
		/// </summary>
		/// <param name="animate">Whether or not to animate the request.</param>
		protected override void RenderSeriesOverride(bool animate)
		{
			RenderWithView(View);
		}

		/// <summary>
		/// Renders the series using the given view.
		/// </summary>
		protected virtual void RenderWithView(SeriesView view)
		{
			if (!ClearAndAbortIfInvalid(view))
			{
				Rect actualWindowRect, actualViewportRect;
				var stov = (OfmShapeSeriesViewBase)view;
				view.GetViewInfo(out actualViewportRect, out actualWindowRect);

				if (actualViewportRect.Width >= 1 && actualViewportRect.Height >= 1 && ShapeColumn != null)
				{
					var xAxis = XAxis;
					var yAxis = YAxis;
					var viewport = GetEffectiveViewport(view);
					var xParams = new ScalerParams(actualWindowRect, actualViewportRect, xAxis.IsInverted) { EffectiveViewportRect = viewport };
					var yParams = new ScalerParams(actualWindowRect, actualViewportRect, yAxis.IsInverted) { EffectiveViewportRect = viewport };

					stov.InitializeShapes();

					var fullBounds = new Rect(0, 0, 0, 0);
					var count = ShapeColumn.Count;

					// The four bounds arrays are reused between renders and only reallocated when
					// the item count changes. They are scaled in place below, so they have to be
					// refilled from BoundsColumn on every render.
					if (_boundsTop == null || _boundsTop.Length != count)
					{
						_boundsTop = new double[count];
						_boundsLeft = new double[count];
						_boundsRight = new double[count];
						_boundsBottom = new double[count];
					}
					var bTop = _boundsTop;
					var bLeft = _boundsLeft;
					var bRight = _boundsRight;
					var bBottom = _boundsBottom;

					for (var b = 0; b < count; b++)
					{
						var bounds = BoundsColumn[b];
						bTop[b] = bounds.Top;
						bLeft[b] = bounds.Left;
						bRight[b] = bounds.Right;
						bBottom[b] = bounds.Bottom;
					}
					// After scaling, Left may be greater than Right and Top greater than Bottom on
					// an inverted axis. The loop below therefore builds each box with Min and Max.
					_xAxis.GetScaledValueList(bLeft, 0, bLeft.Length, xParams);
					_xAxis.GetScaledValueList(bRight, 0, bRight.Length, xParams);
					_yAxis.GetScaledValueList(bTop, 0, bTop.Length, yParams);
					_yAxis.GetScaledValueList(bBottom, 0, bBottom.Length, yParams);

					stov.ProvideBounds(bLeft, bTop, bRight, bBottom);

					var shapes = ShapeColumn;
					var data = FastItemsSource;

					UpdateClipRect(stov);
					var minRenderX = actualViewportRect.Left;
					var maxRenderX = actualViewportRect.Right;
					var minRenderY = actualViewportRect.Top;
					var maxRenderY = actualViewportRect.Bottom;
					// An empty ClipRect means no clipper at all, and every shape is drawn
					// unclipped.
					var useClipper = !ClipRect.IsEmpty;
					var clipper = useClipper
						? new Clipper(ClipRect.Left, ClipRect.Bottom, ClipRect.Right, ClipRect.Top, IsClosed)
						: null;

					var recordMarkerPositions = ShouldRecordMarkerPositions();
					if (recordMarkerPositions)
					{
						stov.MarkerPositions.Clear();
					}

					for (var i = 0; i < count; i++)
					{
						var tLeft = bLeft[i];
						var tTop = bTop[i];
						var tBottom = bBottom[i];
						var tRight = bRight[i];

						fullBounds.X = Math.Min(tLeft, tRight);
						fullBounds.Y = Math.Min(tTop, tBottom);

						fullBounds.Width = Math.Max(tLeft, tRight) - fullBounds.X;
						fullBounds.Height = Math.Max(tTop, tBottom) - fullBounds.Y;

						if (fullBounds.IntersectsWith(actualViewportRect))
						{
							// Only the top-left corner is checked here, so a box that starts
							// inside the viewport but runs past the right or bottom edge is passed
							// no clipper.
							var currentClipper = fullBounds.X < minRenderX || fullBounds.Y < minRenderY || fullBounds.X > maxRenderX || fullBounds.Y > maxRenderY
								? clipper
								: null;
							var flattenedShapes = GetPlotPoints(view, currentClipper, shapes[i], xParams, yParams);
							if (recordMarkerPositions)
							{
								// Picks the piece with the largest clipped Bounds area as the
								// marker position. If every piece has zero area or no piece
								// survives, null is recorded for that item.
								double max = 0;
								FlattenedShape maxShape = null;
								foreach (var f in flattenedShapes)
								{
									double a = f.Bounds.Width * f.Bounds.Height;
									if (a > max)
									{
										max = a;
										maxShape = f;
									}
								}
								stov.MarkerPositions.Add(i, maxShape);
							}
							// fullBounds is one rectangle reused for every item. AddShape gets its
							// current value, since Rect is a struct and is copied when passed.
							stov.AddShape(i, data[i], fullBounds, flattenedShapes);
						}
					}
					stov.FinalizeShapes();
				}
			}
		}

		/// <summary>
		/// Rebuilds one bounds entry per item. Items that are neither a sequence of point sequences
		/// nor a point sequence, including null, add no entry, and the resulting count mismatch
		/// keeps ValidateSeries false.
		/// </summary>
		private void ResetBoundsColumn()
		{
			BoundsColumn = null;
			if (ShapeColumn != null)
			{
				BoundsColumn = new List<Rect>(ShapeColumn.Count);
				foreach (var shape in ShapeColumn)
				{
					var polys = shape as IEnumerable<IEnumerable<Point>>;
					if (polys != null)
					{
						BoundsColumn.Add(PointCollectionUtil.GetBounds(polys));
					}
					else if (shape is IEnumerable<Point>)
					{
						var points = (IEnumerable<Point>)shape;
						BoundsColumn.Add(PointCollectionUtil.GetBounds(points));
					}
				}
			}
		}

		/// <summary>
		/// Determines whether points should be recorded for marker chart.
		/// </summary>
		protected virtual bool ShouldRecordMarkerPositions()
		{
			return false;
		}

		/// <summary>
		/// Handles what happens when an axis is no longer used.
		/// </summary>
		/// <param name="axis">The <see cref="Axis"/> that is being un-initialized.</param>
		private void UnInitializeAxis(Axis axis)
		{
			if (axis != null)
			{
				axis.DeregisterSeries(this);
			}
		}

		/// <summary>
		/// Updates the clip rect.
		/// </summary>
		private void UpdateClipRect(OfmShapeSeriesViewBase view)
		{
			view.UpdateClipRect();
		}

		/// <summary>
		/// Validates the <see cref="Series"/> given the parameters.
		/// </summary>
		/// <param name="viewportRect">The <see cref="Rect"/> representing the data coordinates of the viewport in a view.</param>
		/// <param name="windowRect">The actual area in the chart view in which to plot.</param>
		/// <param name="view">The <see cref="SeriesView"/> to validate for.</param>
		/// <returns>true if the series can be rendered; otherwise false.</returns>
		protected override bool ValidateSeries(Rect viewportRect, Rect windowRect, SeriesView view)
		{
			// Rendering needs both axes, bounds, and bounds equal in count to the shapes.
			// ShapeColumn is read for that count even when RequiresShapes is false, so it must
			// still be non-null.
			if (base.ValidateSeries(viewportRect, windowRect, view) &&
				((ShapeColumn != null || !RequiresShapes) &&
				XAxis != null && YAxis != null && BoundsColumn != null &&
				BoundsColumn.Count == ShapeColumn.Count) &&
				viewportRect.Width > 0 && viewportRect.Height > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles the ViewportRectChanged request.
		/// </summary>
		/// <param name="oldViewportRect">The previous <see cref="Rect"/> that represents the data coordinates of the <see cref="SeriesViewer"/> Viewport.</param>
		/// <param name="newViewportRect">The new <see cref="Rect"/> that represents the data coordinates of the <see cref="SeriesViewer"/> Viewport.</param>
		protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
		{
			RenderSeries(animate: false);
		}

		/// <summary>
		/// Handles the WindowRectChanged request.
		/// </summary>
		/// <param name="oldWindowRect">The previous <see cref="Rect"/> that represents the actual <see cref="SeriesViewer"/> window.</param>
		/// <param name="newWindowRect">The new <see cref="Rect"/> that represents the actual <see cref="SeriesViewer"/> window.</param>
		protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
		{
			RenderSeries(animate: false);
		}
	}
}
