using System;
using System.Windows;
using System.Windows.Media;

#if DESKTOP_UI
using Velroren.Ocean.Petrel.UI;
#else
using System.Windows.Controls;
#endif

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Represents a tool that makes it easy to draw reference depth lines to a WellboreView control.
	/// <seealso cref="Velroren.Ocean.UI.WellboreSchematic.BaseDownholeItemView"/>
	/// <seealso cref="Velroren.Ocean.UI.WellboreSchematic.InclinometryView"/>
	/// <seealso cref="Velroren.Ocean.UI.WellboreSchematic.PressureView"/>
	/// <seealso cref="Velroren.Ocean.UI.WellboreSchematic.TrajectoryView"/>
	/// </summary>
	public class DepthReference : BaseDownholeItem
	{
		#region Member variables
		double referenceSize;
		Rect markerRect;
		bool isCenterLabel;
		short spacing = 8;
		bool isMarkerVisible = true;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Velroren.Ocean.UI.WellboreSchematic.DepthReference"/> class.
		/// </summary>
		public DepthReference()
		{
			Name = WellboreResourceManager.GetInstance().GetString("DepthRefName");
			LabelTrackIndex = 1;
			Label.IsAttachMiddle = true;
			IsNoBending = false;
			OD = double.NaN;
		}

		/// <summary>
		/// Initializes the <see cref="Velroren.Ocean.UI.WellboreSchematic.DepthReference"/> class.
		/// </summary>
		static DepthReference()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DepthReference),
				new FrameworkPropertyMetadata(typeof(DepthReference)));
			DashStyleProperty = Pen.DashStyleProperty.AddOwner(typeof(DepthReference));
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets a value indicating whether the DepthReference is allowed to draw a marker.
		/// </summary>
		/// <value>
		/// true if the DepthReference is allowed to draw a marker; otherwise, false.
		/// </value>
		/// <remarks>The property has no effect on the <see cref="BaseDownholeItem.Label"/>.</remarks>
		public bool IsMarkerVisible
		{
			get { return isMarkerVisible; }
			set
			{
				if (IsMarkerVisible == value)
					return;
				isMarkerVisible = value;
				if (TubularString != null)
					TubularString.InvalidateVisual();
				OnPropertyChanged("IsMarkerVisible");
			}
		}

        /// <summary>
        /// Identifier for the <see cref="Velroren.Ocean.UI.WellboreSchematic.DepthReference.DashStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DashStyleProperty;

		/// <summary>
		/// Gets or sets the dash pattern of the depth line (not the marker).
		/// </summary>
		/// <value>
		/// The <see cref="System.Windows.Media.DashStyle"/> value that defines the pattern that is used to draw the depth line. The default is a NULL reference.
		/// </value>
		public DashStyle DashStyle
		{
			get { return (DashStyle)GetValue(DashStyleProperty); }
			set { SetValue(DashStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether whether the label is centered above the marker (true) or if the label is drawn to the left of the marker (false).
		/// </summary>
		/// <value>
		/// true if centered above the marker; otherwise false (default).
		/// </value>
		public bool IsCenterLabel
		{
			get { return isCenterLabel; }
			set
			{
				if (isCenterLabel == value)
					return;
				isCenterLabel = value;
				InvalidateVisual();
				OnPropertyChanged("IsCenterLabel");
			}
		}

		/// <summary>
		/// Get the geoemtry for selecting this object.
		/// </summary>
		/// <value>A <see cref="Geometry"/> that represents the object that can be selected..</value>
		/// <remarks>The geometry is permitted to change dynamically. E.g. in depth dependent drawings.</remarks>
		public override Geometry SelectionGeometry
		{
			get { return DrawingHelper.GetSkeletonGeometry(RenderedDrawing); }
		}

		/// <summary>Gets the bounds to attach labels to, in zone space coordinates.</summary>
		/// <value>The label attach bounds.</value>
		public override Rect LabelAttachBounds
		{
			get
			{
				Rect bounds = base.LabelAttachBounds;
				if (Length > 0)
				{
					bounds.X += referenceSize / 2;
					bounds.Width -= referenceSize / 2;
				}
				return bounds;
			}
		}

		/// <summary>
		/// Gets or sets the length of the depth line which is drawn on the left side of the DepthReference at the <see cref="BaseDownholeItem.TopDepth"/> depth.
		/// </summary>
		/// <value>The length of the depth line.</value>
		/// <remarks>
		/// The length is projected from the zone space and is always a constant screen distance.<br />
		/// The zone space coordinates are adjusted to the new length.
		/// </remarks>
		public override double Length
		{
			get { return base.Length; }
			set
			{
				if (value < 0)
					return;
				base.Length = value;
			}
		}

		#endregion

		#region Protected methods
		/// <summary>
		/// Determines how to connect the DepthReference to the <see cref="TubularString"/> where the DepthReference item was dropped, in order to force items to align with each other at certain depths.
		/// </summary>
		/// <remarks>
		/// Supports the dragging behavior in the WellboreView.
		/// </remarks>
		protected internal override void TryDocking()
		{
			double depth = Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y);

			BaseWellboreItem baseWellboreItem = Wellbore.GetWellboreItemForPoint(Location);
			if (baseWellboreItem != null && baseWellboreItem is BaseTubularItem) //<- to avoid assigning to TubularStrings.Last.
			{
				DockToTubularString(baseWellboreItem.TubularString, depth);
				ZIndex = baseWellboreItem.ZIndex + 1;

				BaseTubularItem outer = null, inner = null;

				TubularString.TubularItems.GetItemAtDepth(this.TopDepth, out outer, out inner);
				if (outer == null)
					return;

				VolumeInfo outerInfo = null, innerInfo = null;
				outer.GetVolumeAtDepth(this.TopDepth, out outerInfo, out innerInfo);

				if (outerInfo == null)
					return;

				OD = outer.OD;
				ID = outerInfo.InnerRadius * 2;
				CalculateBounds();
			}
			else //isDragged is a way to determine over which Annotation track the component was dragged
			{
				if (IsDragged)
					return;

				DockToTubularString(Wellbore.AnnotationItemsTubularString, depth);
				OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.Viewport.Width) * 1.05;
				ID = 0;
				CalculateBounds();
			}
		}
		protected override void CalculateBounds()
		{
			if (double.IsNaN(OD))
				OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.Viewport.Width) * 1.05;

			referenceSize = Label.FontSize / 2f;
			markerRect = new Rect();
			markerRect.Height = Math.Max(referenceSize,
				Wellbore.Transform.ToYWellbore(BottomDepth) - Wellbore.Transform.ToYWellbore(TopDepth));
			markerRect.Width = Length == 0 ? referenceSize : Math.Min(referenceSize, markerRect.Height / 2.5);

			Rect rect = markerRect;
			rect.Width += Wellbore.Transform.ToDeltaXWellbore(OD);
			if (Length > 0)
				rect.Width += spacing;

			LeftBounds = RightBounds = Bounds = rect;
		}

		protected override void CalculateLocation()
		{
			Location = new Point(
				Wellbore.Transform.ToXWellbore(OuterRadius) - Bounds.Width,
				Wellbore.Transform.ToYWellbore((TopDepth + BottomDepth) / 2) - Bounds.Height / 2);
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			if (Label.Text.Length <= 0 || IsDragged || Label.Visibility == Visibility.Visible)
				return;
			Typeface typeface = new Typeface(
				Label.FontFamily,
				Label.FontStyle,
				Label.FontWeight,
				Label.FontStretch);
			FormattedText formattedText = new FormattedText(
				Label.Text.ToString(),
				System.Globalization.CultureInfo.GetCultureInfo("en-us"),
				FlowDirection.LeftToRight,
				typeface,
				Label.FontSize,
				Label.Foreground);
			Size textSize = new Size(formattedText.Width, formattedText.Height);

			Rect textRect = new Rect(new Point(-(textSize.Width + spacing),
				markerRect.Height / 2 - textSize.Height / 2), textSize);
			if (isCenterLabel)
				textRect = new Rect(new Point((Bounds.Width + markerRect.Width - textSize.Width) / 2,
										 -(textSize.Height + spacing)), textSize);

			Rect background = textRect;
			background.Inflate(2, 2);
			if (Label.BorderPen != null)
			{
				var halfThickness = Label.BorderPen.Thickness / 2d;
				drawingContext.PushGuidelineSet(new GuidelineSet(
					new[] { background.Left - halfThickness, background.Right - halfThickness },
					new[] { background.Top - halfThickness, background.Bottom - halfThickness }));
				drawingContext.DrawRectangle(Label.Background, Label.BorderPen, background);
				drawingContext.Pop();
			}
			drawingContext.DrawText(formattedText, textRect.TopLeft);
		}

		private GeometryDrawing CreateLineDrawing(Point start, Point end)
		{
			GeometryDrawing geometryDrawing = CreateGeometryDrawing(new LineGeometry { StartPoint = start, EndPoint = end });
			if (geometryDrawing.Pen != null)
			{
				Pen pen = geometryDrawing.Pen.Clone();
				pen.DashStyle = DashStyle;
				geometryDrawing.Pen = pen;
			}
			return geometryDrawing;
		}

		protected override Drawing CalculateDrawing()
		{
			DrawingGroup drawingGroup = new DrawingGroup();
			if (Length == 0)
			{
				if (IsMarkerVisible)
					drawingGroup.Children.Add(GetMarkerDrawing(0, 0));
				drawingGroup.Children.Add(CreateLineDrawing(
					new Point(markerRect.Width, markerRect.Height / 2),
					new Point(
						markerRect.Width + Wellbore.Transform.ToDeltaXWellbore(OD),
						markerRect.Height / 2)));
			}
			else
			{
				if (IsMarkerVisible)
				{
					Drawing top = GetMarkerDrawing(-90, 0);
					drawingGroup.Children.Add(top);

					Drawing bottom = GetMarkerDrawing(90, markerRect.Height - markerRect.Width);
					drawingGroup.Children.Add(bottom);

					drawingGroup.Children.Add(CreateGeometryDrawing(new LineGeometry
					{
						StartPoint = new Point(markerRect.Width / 2, markerRect.Width),
						EndPoint = new Point(markerRect.Width / 2, markerRect.Height - markerRect.Width)
					}));
				}

				drawingGroup.Children.Add(CreateLineDrawing(
					new Point(markerRect.Width / 2, 0),
					new Point(
						markerRect.Width + Wellbore.Transform.ToDeltaXWellbore(OD) + spacing, 0)));
				drawingGroup.Children.Add(CreateLineDrawing(
					new Point(markerRect.Width / 2, markerRect.Height),
					new Point(
						markerRect.Width + Wellbore.Transform.ToDeltaXWellbore(OD) + spacing, markerRect.Height)));
			}
			return drawingGroup;
		}

		protected override void AddGuidelineSet(DrawingContext drawingContext)
		{
			double thickness = BorderPen == null ? 0 : BorderPen.Thickness / 2;
			GuidelineSet guidelines = new GuidelineSet();
			if (Length != 0)
			{
				guidelines.GuidelinesY.Add(Bounds.Top - thickness);
				guidelines.GuidelinesY.Add(Bounds.Bottom - thickness);
			}
			else
			{
				guidelines.GuidelinesY.Add((Bounds.Top + Bounds.Bottom) / 2 - thickness);
			}

			drawingContext.PushGuidelineSet(guidelines);
		}

		Drawing GetMarkerDrawing(double rotationAngle, double offsetY)
		{
			Size size = new Size(markerRect.Width, markerRect.Width);
			if (TransformedDrawing == null)
			{
				Shape shape = ShapeInternal;
				TransformedDrawing = new TransformedDrawing(shape.Drawing, size, shape.Offset, true);
			}
			else
			{
				TransformedDrawing.TargetSize = size;
			}

			DrawingGroup drawingGroup = new DrawingGroup();
			if (rotationAngle != 0 || offsetY != 0)
				drawingGroup.Transform = new TransformGroup
				{
					Children =
					{
						new RotateTransform(rotationAngle, size.Width / 2, size.Height / 2),
						new TranslateTransform(0, offsetY)
					}
				};
			drawingGroup.Children.Add(TransformedDrawing.Drawing);
			return drawingGroup;
		}
		#endregion
	}

	#region Private class 'DepthStat'
	internal class DepthStat
	{
		#region Attributes (3)

		BaseTubularItem startItem, midItem, endItem;

		#endregion Attributes

		#region Properties (3)

		public BaseTubularItem StartItem
		{
			get { return startItem; }
			set { startItem = value; }
		}

		public BaseTubularItem MidItem
		{
			get { return midItem; }
			set { midItem = value; }
		}

		public BaseTubularItem EndItem
		{
			get { return endItem; }
			set { endItem = value; }
		}

		public BaseTubularItem OuterItem
		{
			get { return startItem ?? midItem; }
		}

		public BaseTubularItem InnerItem
		{
			get { return midItem ?? endItem; }
		}
		#endregion Properties

	}
	#endregion

	#region Private class 'DepthStatCollection'
	internal class DepthStatCollection : System.Collections.Generic.List<DepthStat>
	{
		#region Attributes (1)

		double depth;

		#endregion Attributes

		#region Properties (1)

		public double Depth
		{
			get { return depth; }
		}
		#endregion Properties

		#region Constructors (2)

		public DepthStatCollection()
		{ }

		public DepthStatCollection(double depth)
		{
			this.depth = depth;
		}
		#endregion Constructors

		#region Methods (4)

		public BaseTubularItem GetItem(int index)
		{
			return this[index].OuterItem;
		}

		public BaseTubularItem GetNextItem(int startIndex)
		{
			BaseTubularItem item = null;
			for (int i = startIndex; item == null && i < Count; i++)
			{
				if (this[i].OuterItem != null && this[i].OuterItem.TubularString != null)
					item = this[i].OuterItem;
			}
			return item;
		}

		public void SetDepthStatAt(int index, BaseTubularItem item)
		{
			if (item == null)
				throw new ArgumentException(WellboreResourceManager.GetInstance().GetString("InvalidArgumentData"));

			if (item.TopDepth == depth)
				this[index].StartItem = item;
			else if (item.BottomDepth == depth)
				this[index].EndItem = item;
			else if (depth > item.TopDepth && depth < item.BottomDepth)
				this[index].MidItem = item;
		}

		public void DebugDUMP()
		{
			for (int i = 0; i < Count; i++)
			{
				BaseTubularItem startItem = this[i].StartItem;
				BaseTubularItem midItem = this[i].MidItem;
				BaseTubularItem endItem = this[i].EndItem;
			}
		}
		#endregion Methods

	}
	#endregion
}
