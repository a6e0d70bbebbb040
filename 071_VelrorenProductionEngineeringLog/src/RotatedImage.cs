using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using Northwoods.Go;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.StandardDomain; 

namespace Velroren.Production.Engineering.LogicalNetwork
{
	public class RotatedImage : GoImage
	{
		/// <summary>
		/// Sub-hint for undo records of angle changes; it must not clash with the GoDiagram hint
		/// values.
		/// </summary>
		public const int ChangedAngle = 10002;

		private float absoluteAngle;
		private readonly Color backgroundColour = Color.Transparent;
		private readonly Color outlineColour = Color.Transparent;
		private float _opacity = 1f;

		internal RotatedImage(Canvas canvas)
		{
			BaseSize = new SizeF(4, 4);
			WellStreamMarkerPort = -1;
			// The image subscribes to its canvas for its whole life and never unsubscribes.
			canvas.DocScaleChanged += CanvasDocScaleChanged;
		}


        /// <summary>
        /// Gets or sets whether rendering should occur from node center or node left +  0.5 node width. Rotation occurs from node center
        /// </summary>
        public bool OutletMarker { get; set; }

		/// <summary>
		/// Gets or sets the port for which the outlet should be rendered.
		/// </summary>
		public int WellStreamMarkerPort { get; set; }

        /// <summary>
        /// Gets or sets whether to flip about the vertical axis.
        /// </summary>
        public bool FlipHorizontally { get; set; }

		/// <summary>Base image size.</summary>
		public SizeF BaseSize { get; set; }

		public override Image Image
		{
			get { return base.Image; }
			set
			{
				base.Image = value;
				BaseSize = Image.Size;
			}
		}

		public Color BackgroundColour
		{
			get
			{
				return backgroundColour;
			}
		}
		public Color OutlineColour
		{
			get
			{
				return outlineColour;
			}
		}

		public float Opacity
		{
			get
			{
				return _opacity;
			}
			set
			{
				// Values outside 0 to 1 are ignored without an error.
				if (value >= 0.0f && value <= 1.0f)
				{
					_opacity = value;
				}
			}
		}

		public float AbsoluteAngle
		{
			get
			{
				return absoluteAngle;
			}
			set
			{
				float oldangle = absoluteAngle;
				if (!DataHelper.AlmostEqual(oldangle, value))
				{
					absoluteAngle = value;
					// The angle change is recorded as an undoable change; ChangeValue reads it
					// back by ChangedAngle.
					Changed(ChangedAngle, 0, null, MakeRect(oldangle), 0, null, MakeRect(value));
				}
			}
		}

		public override void Paint(Graphics graphics, GoView view)
		{
			GraphicsState state = graphics.Save();
			if (FlipHorizontally)
			{
				PointF loc = Location;
				// Flipping mirrors about the vertical line through the image middle, then the
				// angle is prepended so rotation happens in the mirrored space.
				graphics.TranslateTransform(loc.X + Width / 2, loc.Y + Height / 2);
                using (Matrix m = new Matrix(-1, 0, 0, 1, 0, 0))
				{
					graphics.MultiplyTransform(m);
					graphics.RotateTransform(AbsoluteAngle, MatrixOrder.Prepend);
				}
				graphics.TranslateTransform(-loc.X  - Width / 2, -loc.Y - Height / 2);
			}
			else
			{
				PointF center = Center;
				graphics.TranslateTransform(center.X, center.Y);
				// A zero angle skips the rotation but keeps the translate pair, which then cancels
				// out.
				if (!DataHelper.AlmostEqual(AbsoluteAngle, 0))
				{
					graphics.RotateTransform(AbsoluteAngle);
				}
				graphics.TranslateTransform(-center.X, -center.Y);
			}

			using (SolidBrush backBrush = new SolidBrush(BackgroundColour))
			{
				graphics.FillRectangle(backBrush, Left, Top, Width, Height);
			}

			DrawOutline(graphics);

			DrawIconImage(graphics, view);

			bool advancedWell = Parent is NodeBase parent && parent is WellNode wellNode && wellNode.IsAdvancedWell();

			if (OutletMarker && WellStreamMarkerPort != -1 || advancedWell)
			{
				DrawOutletMarker(graphics, view);
			}

			// Restoring the state undoes the flip and rotation for the sibling objects painted
			// after this one.
			graphics.Restore(state);
		}

		private void CanvasDocScaleChanged(object sender, System.EventArgs e)
		{
			Canvas canvas = (Canvas)sender;
			float baseWidth = canvas.ComputeDynamicResizeValue(BaseSize.Width);
			float baseLength = canvas.ComputeDynamicResizeValue(BaseSize.Height);
			if (!DataHelper.AlmostEqual(baseWidth, Width) || !DataHelper.AlmostEqual(baseLength, Height))
			{
				// Only resizes when the scaled size really differs, to avoid raising change events
				// on every zoom.
				SetSizeKeepingLocation(new SizeF(baseWidth, baseLength));
			}
		}

		#region IGoObject interface

		private void DrawOutline(Graphics graphics)
		{
			if (Parent == null || double.IsNaN(Left) || double.IsNaN(Top))
				return;

			using (var p = new Pen(OutlineColour, 2.0f))
			{
				p.DashStyle = DashStyle.Dash;
				graphics.DrawRectangle(p, Left, Top, Width, Height);
				using (Font f = new Font("Arial", 1))
                      graphics.DrawString(Name, f, Brushes.Red, Center);
			}
		}

		/// <summary>
		/// Draws the Image
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="view"></param>
		void DrawIconImage(Graphics graphics, GoView view)
		{
			// Opacity is reset and refreshed from the parent node on every paint; the marker
			// settings read by Paint come from the previous paint.
			Opacity = 1f;
			NodeBase node = Parent as NodeBase;
			if (node != null && node.Presentation != null)
			{
				// A cut node is drawn at half opacity.
				Opacity = node.IsCut ? 0.5f : 1f;
				OutletMarker = node.OutletMarker;
				WellStreamMarkerPort = node.WellStreamMarkerPort;
			}

			var opacity = Opacity;
			if (opacity.Equals(1f))
			{
				// At full opacity the normal GoImage drawing is used, with no per-pixel alpha.
				base.Paint(graphics, view);
				return;
			}

			float[][] matrixItems = { 
					new float[] {1, 0, 0, 0, 0},
					new float[] {0, 1, 0, 0, 0},
					new float[] {0, 0, 1, 0, 0},
					new float[] {0, 0, 0, Opacity, 0}, 
					new float[] {0, 0, 0, 0, 1}
				};
			ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
            using (ImageAttributes imageAttributes = new ImageAttributes())
			{
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default);
				RectangleF b = Bounds;
                // The image is copied into a new Bitmap on each faded paint and disposed right
                // after drawing.
                using (Image i = new Bitmap(Image))
                    graphics.DrawImage(i, new System.Drawing.Rectangle((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height), 0, 0, i.Size.Width, i.Size.Height, GraphicsUnit.Pixel, imageAttributes);
			}
		}

		/// <summary>
		/// Draws the Outlet Marker
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="view"></param>
		void DrawOutletMarker(Graphics graphics, GoView view)
		{
			NodeBase owner = Parent as NodeBase;
			// Junction nodes never get outlet markers.
			if (owner == null || Parent is JunctionNode) return;

			var points = owner.GetPortPoints(WellStreamMarkerPort);
			// Draw outlet markers for every port (to avoid being masked) - highlighted links always move to top..
			foreach (var port in points)
				DrawOutletMarker(graphics, view, port);
		}

		void DrawOutletMarker(Graphics graphics, GoView view, PointF linkPoint)
		{
			PointF markerCenter;
			var c = view as Canvas;
			if (c != null)
			{
				// The marker is lifted 2 units, scaled by zoom, above the link point.
				markerCenter = new PointF(linkPoint.X, linkPoint.Y - c.ComputeDynamicResizeValue(2));
			}
			else
			{
				markerCenter = new PointF(linkPoint.X, linkPoint.Y);
			}

			if (FlipHorizontally)
			{
				// When flipped, the marker is mirrored across the image centre so it matches the
				// flipped drawing.
				float localLinkOffset = Center.X - linkPoint.X;

				if (view is Canvas)
				{
					markerCenter = new PointF(Center.X + localLinkOffset, linkPoint.Y - ((view as Canvas).ComputeDynamicResizeValue(2)));
				}
				else
				{
					markerCenter = new PointF(Center.X + localLinkOffset, linkPoint.Y);
				}
			}

			// Create a square region for drawing
			RectangleF r;
			if (view is Canvas)
			{
				// The marker is a 5-unit square whose top-left corner is at markerCenter, so it is
				// not centred on the point.
				r = new RectangleF(markerCenter.X, markerCenter.Y, (view as Canvas).ComputeDynamicResizeValue(5),
						(view as Canvas).ComputeDynamicResizeValue(5));
			}
			else
			{
				r = new RectangleF(markerCenter.X, markerCenter.Y, 5, 5);
			}
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddRectangle(r);
				graphics.FillPath(Brushes.Orange, path);
				var p = new[]{new PointF(r.Left, r.Top), new PointF(r.Left, r.Bottom),
							new PointF(r.Right, r.Bottom), new PointF(r.Right, r.Top), new PointF(r.Left, r.Top)};
				path.AddLines(p);
                using (Pen cur = view is Canvas ? new Pen(Color.Black, (view as Canvas).ComputeDynamicResizeValue(1)) : new Pen(Color.Black, 1))
                    graphics.DrawPath(cur, path);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Because it can be rotated, a RotatedImage needs to expand its paint bounds.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="view"></param>
		/// <returns></returns>
		public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
		{
			// Bounds are widened to the rotated extent plus 1 on each side, so the rotated corners
			// are repainted.
			RectangleF r = RotationHelper.GetRotatedBounds(rect, AbsoluteAngle);
			r.Inflate(1f, 1f);
			return RectangleF.Union(rect, r);
		}

		/// <summary>
		/// Determines whether the point is inside the rotated image.
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public override bool ContainsPoint(PointF p)
		{
			// transform point by inverse of angle, then do normal unrotated calculation
			return RotationHelper.RotatedRectangleContainsPoint(Bounds, AbsoluteAngle, p);
		}

		/// <summary>
		/// For Rubber-Band-Selection. Determines whether the rotated image is fully in the rectangle.
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public override bool ContainedByRectangle(RectangleF r)
		{
			return RotationHelper.RotatedRectangleContainedByRectangle(Bounds, AbsoluteAngle, r);
		}

		/// <summary>
		/// For link-drawing. Returns intersection point between a rotated rectangle object
		/// and a line in global coords. This is run when you add a link from a point inside
		/// the figure to some other point outside. The user code is required to implement the
		/// rectangle method.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		public override bool GetNearestIntersectionPoint(PointF p1, PointF p2, out PointF result)
		{
			return RotatedRectangleGetNearestIntersectionPoint(Bounds, AbsoluteAngle, p1, p2, out result);
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Creates a bounding box hadles that sets its bounds to be the same as that
		/// of the GoRectangle object, but expanded by 2 pixels so that one pixel
		/// on each edge is outside the external bounds of the object.
		/// </summary>
		/// <returns></returns>
		public override IGoHandle CreateBoundingHandle()
		{
			var h = new GoHandle();

			RectangleF r = RotationHelper.GetRotatedBounds(Bounds, AbsoluteAngle);
			// The handle is grown by 1 on each side, so a 10x10 box becomes 12x12 starting at
			// -1,-1.
			r.X--;
			r.Y--;
			r.Height += 2;
			r.Width += 2;

			h.Bounds = r;
			return h;
		}
		#endregion

		#region Override ChangeValue
		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedAngle)
			{
				// Going through the setter records the undo or redo step as a new change, in the
				// same way as a normal angle change.
				AbsoluteAngle = e.GetFloat(undo);
			}
			else
			{
				base.ChangeValue(e, undo);
			}
		}
		#endregion

		#region Supporting

		/// <summary>
		/// This function examines the line segments formed by the points given.
		/// It returns the closest intersection point to p1 along those lines (if such exists).
		/// If no return points exist, returns false.
		/// This calls the smaller function GoStroke.NearestIntersectionOnLine,
		/// which is not a class member.
		/// </summary>
		/// <param name="r"></param>
		/// <param name="angle"></param>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		internal static bool RotatedRectangleGetNearestIntersectionPoint(RectangleF r, float angle, PointF p1, PointF p2,
						out PointF result)
		{
			// An unrotated rectangle uses the standard GoDiagram rectangle intersection.
			if (angle.Equals(0.0f))
			{
				return GetNearestIntersectionPoint(r, p1, p2, out result);
			}
			var pts = RotationHelper.RotateRectanglePoints(r, LogicalNetworkUtilities.GetCenter(r), angle);

			result = new PointF();
			float mindistance = float.MaxValue;
			// Starting from the last corner closes the polygon, so the edge from the last corner
			// back to the first is also tested.
			PointF last = pts.Last();
			foreach (var p in pts)
			{
				PointF q;
				if (GoStroke.NearestIntersectionOnLine(last, p, p1, p2, out q))
				{
					var d = LogicalNetworkUtilities.CalcDistanceSquared(q, p1);
					if (d < mindistance)
					{
						mindistance = d;
						result = q;
					}
				}
				last = p;
			}
			// Returns false, with result at the origin, when no edge crosses the line.
			return mindistance < float.MaxValue;
		}
		#endregion
	}
}
