/*
 * Renders one or more wellbores as textured 3D tubes inside a WPF Viewport3D, together with a
 * shared ground box, formation layer markers and name labels. Adding or removing items in
 * Wellbores adopts or releases them as UI children and invalidates arrange; every ArrangeOverride
 * then arranges those children at full size and rebuilds the whole scene through Tesselate(). The
 * rebuild centres the wellheads, computes one scale that fits all trajectories into roughly the
 * unit box, draws the ground box, then builds each wellbore's mesh. The camera and the label
 * transforms both take the trackball's transforms, so user rotation and zoom move the scene and
 * keep labels turned toward the viewer.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;
using System.Globalization;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class WellboreTrajectoryView3D : Viewport3D
	{
		/// <summary>
		/// Font properties are shared with TextElement through AddOwner so inherited font settings
		/// reach this element; they set the typeface and size of the wellbore name labels.
		/// </summary>
		public static readonly DependencyProperty FontFamilyProperty;
		public static readonly DependencyProperty FontSizeProperty;
		public static readonly DependencyProperty FontStretchProperty;
		public static readonly DependencyProperty FontStyleProperty;
		public static readonly DependencyProperty FontWeightProperty;

		static WellboreTrajectoryView3D()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WellboreTrajectoryView3D), new FrameworkPropertyMetadata(typeof(WellboreTrajectoryView3D)));
			FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(
				typeof(WellboreTrajectoryView3D),
				new FrameworkPropertyMetadata() { AffectsRender = true });

			FontSizeProperty = TextElement.FontSizeProperty.AddOwner(
				typeof(WellboreTrajectoryView3D),
				new FrameworkPropertyMetadata() { AffectsRender = true });

			FontStretchProperty = TextElement.FontStretchProperty.AddOwner(
				typeof(WellboreTrajectoryView3D),
				new FrameworkPropertyMetadata() { AffectsRender = true });

			FontStyleProperty = TextElement.FontStyleProperty.AddOwner(
				typeof(WellboreTrajectoryView3D),
				new FrameworkPropertyMetadata() { AffectsRender = true });

			FontWeightProperty = TextElement.FontWeightProperty.AddOwner(
				typeof(WellboreTrajectoryView3D),
				new FrameworkPropertyMetadata() { AffectsRender = true });
		}

		/// <summary>
		/// Source of the scene: each entry gets its own tube, layer markers and label on the next
		/// arrange.
		/// </summary>
		private ObservableCollection<Wellbore> wellbores = new ObservableCollection<Wellbore>();
		/// <summary>
		/// Scaled end point of each wellbore's trajectory, indexed in parallel with wellbores and
		/// refilled by every Tesselate().
		/// </summary>
		private Point3D[] labelPos;
		/// <summary>
		/// Holds the wellbores as child elements with this viewport as both visual and logical
		/// parent, so ArrangeOverride can arrange them.
		/// </summary>
		private UIElementCollection children;
		/// <summary>
		/// Mean wellhead location in scene axes (X = -Eastings, Z = Northings); Y is never set and
		/// stays 0.
		/// </summary>
		private Point3D center;
		/// <summary>
		/// Reciprocal of 1.05 times the largest absolute coordinate. Example: a farthest coordinate
		/// of 2000 gives 1/2100, so that point lands near ±0.952.
		/// </summary>
		private double scale;
		private Trackball trackball = new Trackball();
		/// <summary>
		/// Radius in scaled scene units, because it is added to points after they are multiplied by
		/// scale.
		/// </summary>
		private double tubeRadius = 0.05;
		private bool isVerticalCrossSectionVisible = true;
		private bool isHorizontalCrossSectionVisible;
		/// <summary>
		/// When false, added wellbores are kept in the collection but not adopted as child
		/// elements.
		/// </summary>
		internal bool isWellboreChild = true;

        /// <summary>
        /// Chains to the default constructor first so the CollectionChanged handler is attached
        /// before this Add raises it.
        /// </summary>
        public WellboreTrajectoryView3D(Wellbore wb) : this()
        {
            wellbores.Add(wb);
        }

		public WellboreTrajectoryView3D()
		{
			this.children = new UIElementCollection(this, this);
			wellbores.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(wellbores_CollectionChanged);
			ClipToBounds = false;
			trackball.EventSource = this;
			// Camera sits at (2,2,4) aimed at the origin with a 30 degree field of view; attaching
			// trackball.Transform lets mouse input rotate and zoom it.
			PerspectiveCamera cam = new PerspectiveCamera();
			cam.Position = new Point3D(2.0, 2.0, 4.0);
			cam.FieldOfView = 30;
			cam.LookDirection = new Point3D(0, 0, 0) - cam.Position;
			cam.UpDirection = new Vector3D(0.0, 1.0, 0.0);
			cam.LookDirection.Normalize();
			cam.Transform = trackball.Transform;
			cam.Transform.Changed += new EventHandler(Transform_Changed);
			this.Camera = cam;
			ResetTrackball();
		}

		public Trackball Trackball { get { return trackball; } }
		void Transform_Changed(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Keeps children in step with the collection: Add adopts new parentless wellbores, any
		/// OldItems are released, and Reset clears everything.
		/// </summary>
		void wellbores_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				foreach (Wellbore b in e.NewItems)
				{
					// An element can have only one logical parent, so wellbores already placed
					// elsewhere are left where they are.
					if (b.Parent == null && isWellboreChild)
						children.Add(b);
				}
			}

			if (e.OldItems != null)
			{
				foreach (Wellbore b in e.OldItems)
				{
					if (children.Contains(b))
						children.Remove(b);
				}
			}

			// A Reset from Clear carries no OldItems, so the children are dropped wholesale here.
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
				children.Clear();

			// Every change invalidates arrange, which rebuilds the scene.
			InvalidateArrange();
		}

		public System.Windows.Media.FontFamily FontFamily
		{
			get { return (System.Windows.Media.FontFamily)GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		public double FontSize
		{
			get { return (double)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		public FontStretch FontStretch
		{
			get { return (FontStretch)GetValue(FontStretchProperty); }
			set { SetValue(FontStretchProperty, value); }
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

		/// <summary>
		/// Value from the last rebuild; it stays 0 until the first arrange.
		/// </summary>
		public double Scale { get { return this.scale; } }

		/// <summary>
		/// Read only while the mesh is built, so a change shows at the next arrange.
		/// </summary>
		public bool IsVerticalCrossSectionVisible
		{
			get { return isVerticalCrossSectionVisible; }
			set { isVerticalCrossSectionVisible = value; }
		}

		public bool IsHorizontalCrossSectionVisible
		{
			get { return isHorizontalCrossSectionVisible; }
			set { isHorizontalCrossSectionVisible = value; }
		}

		public double TubeRadius
		{
			get { return tubeRadius; }
			set { tubeRadius = value; InvalidateVisual(); }
		}

		public ObservableCollection<Wellbore> Wellbores
		{
			get { return wellbores; }
		}

		/// <summary>
		/// Every arrange pass regenerates all meshes, so any layout change rebuilds the full scene.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			foreach (UIElement child in this.children)
				child.Arrange(new Rect(new Point(0, 0), finalSize));

			Tesselate();

			return base.ArrangeOverride(finalSize);
		}

		internal void ResetTrackball()
		{
			trackball.Reset(180.0);
		}

		/// <summary>
		/// Order matters: wellheads are centred, trajectories are shifted and cut, then scale is
		/// fixed before CubeMesh, whose grid spacing depends on it, and before each wellbore mesh
		/// is built.
		/// </summary>
		void Tesselate()
		{
			Children.Clear();

			if (wellbores.Count == 0)
				return;

			labelPos = new Point3D[wellbores.Count];

			List<double[]> mds_s = new List<double[]>();
			List<Point3D[]> trajs = new List<Point3D[]>();

			// Example: wellheads at Eastings 100 and 300, Northings 0 and 400 give center X =
			// -200, Z = 200.
			center.X = center.Z = 0;
			foreach (Wellbore wb in wellbores)
			{
				center.X += -wb.Trajectory.Eastings;
				center.Z += wb.Trajectory.Northings;
			}
			center.X /= wellbores.Count;
			center.Z /= wellbores.Count;

			scale = 0;
			foreach (Wellbore wb in wellbores)
			{
				// The deepest item depth is both the length of the fallback vertical line and the
				// limit at which the trajectory is cut.
				double maxDepth = wb.MaxWellboreItemDepth;
				double[] mds;
				Point3D[] traj;
				// With no stations a straight vertical line from 0 down to -maxDepth is used, with
				// measured depths 0 and maxDepth.
				if (wb.Trajectory.Stations.Count > 0)
				{
					traj = wb.Trajectory.Calc3DTrajectory(out mds);
				}
				else
				{
					traj = new Point3D[] { new Point3D(0, 0, 0), new Point3D(0, -maxDepth, 0) };
					mds = new double[] { 0,  maxDepth };
				}
				double tubeLength = 0;
				for (int i = 0; i < traj.Length; i++)
				{
					// Shifts each point by its wellhead's offset from the common centre so several
					// wellbores share one frame.
					Point3D location = new Point3D(-wb.Trajectory.Eastings,0,wb.Trajectory.Northings);
					traj[i] = traj[i] + (location - center);
					if (i > 0)
						tubeLength += (traj[i] - traj[i - 1]).Length;
					scale = Math.Max(scale, Math.Abs(traj[i].X));
					scale = Math.Max(scale, Math.Abs(traj[i].Z));
					scale = Math.Max(scale, Math.Abs(traj[i].Y));
					// Once the summed 3D length passes maxDepth, points up to and including i are
					// kept and the rest dropped; mds is cut the same way so both arrays stay
					// parallel. Example: 500-long segments with maxDepth 1200 pass it at i = 3,
					// keeping four points.
					if (tubeLength > maxDepth)
					{
						Array.Resize(ref traj, i + 1);
						Array.Resize(ref mds, i + 1);
						break;
					}
				}
				mds_s.Add(mds);
				trajs.Add(traj);					
			}

			// The 5% margin keeps the outermost point inside the box before the value is turned
			// into a multiplier.
			scale *= 1.05;
			scale = 1.0 / scale;

			// Must follow the scale computation, since the ground grid step is derived from scale.
			CubeMesh();

			for (int i = 0; i < wellbores.Count; i++)
			{
				if (trajs[i].Length > 0)
				{
					// The label anchor is the deepest kept point, put into scaled space.
					Point3D scaledPoint = trajs[i][trajs[i].Length - 1];
					scaledPoint.X *= scale;
					scaledPoint.Y *= scale;
					scaledPoint.Z *= scale;
					labelPos[i] = scaledPoint;

					Tesselate(wellbores[i], trajs[i], mds_s[i]);
				}
			}
		}

		/// <summary>
		/// Builds one wellbore's tube, lighting, layer markers and, when several wellbores are
		/// shown, name labels; trajectory is centred but unscaled, and mdTraj holds its measured
		/// depth at each point.
		/// </summary>
		internal void Tesselate(Wellbore wellbore, Point3D[] trajectory, double[] mdTraj)
		{
			if (trajectory.Length == 0)
				return;

			// The wellbore's 2D viewport, widened by 4 on every side, serves as both Viewbox and
			// Viewport in absolute units, so texture coordinates are positions in that view's own
			// coordinates.
			Rect viewb = wellbore.Transform.Viewport;
			viewb.Inflate(4, 4);

			// Create brush for diffuse material
			VisualBrush brush = new VisualBrush();
			brush.Visual = wellbore.VerticalView;
			brush.ViewboxUnits = BrushMappingMode.Absolute;
			brush.ViewportUnits = BrushMappingMode.Absolute;
			// The cached brush image is reused until its on-screen scale changes by less than half
			// or more than double.
			RenderOptions.SetCacheInvalidationThresholdMinimum(brush, 0.5);
			RenderOptions.SetCacheInvalidationThresholdMaximum(brush, 2.0);
			RenderOptions.SetCachingHint(brush, CachingHint.Cache);
			RenderOptions.SetEdgeMode(this, EdgeMode.Unspecified);
			brush.Viewbox = viewb;
			brush.Viewport = viewb;

			// The lights point horizontally at right angles to the overall well direction and tilt
			// down by 0.2; a purely vertical well gets Z = 0.5 so the perpendicular is not zero.
			Vector3D direction = trajectory[trajectory.Length - 1] - trajectory[0];
			if (direction.Z == 0 && direction.X == 0)
				direction.Z = 0.5;
			Vector3D left = new Vector3D(-direction.Z, 0, direction.X);
			Vector3D right = new Vector3D(direction.Z, 0, -direction.X);
			left.Normalize();
			left.Y = -0.2;
			right.Normalize();
			right.Y = -0.2;

			Model3DGroup group = new Model3DGroup();
			// The same 0.5 upward shift is applied to the ground box and the layer markers so all
			// parts stay aligned.
			group.Transform = new TranslateTransform3D(0.0, 0.5, 0.0);
			group.Children.Add(new AmbientLight(Color.FromRgb(100, 100, 100)));
			group.Children.Add(new DirectionalLight(Colors.White, left));
			group.Children.Add(new DirectionalLight(Colors.White, right));

			MaterialGroup material = new MaterialGroup();
			material.Children.Add(new DiffuseMaterial(brush));

			GeometryModel3D model = new GeometryModel3D();
			MeshGeometry3D mesh = new MeshGeometry3D();
			// Reference direction for the cross-section: the first segment with horizontal
			// movement, or +Z if the well is vertical throughout.
			Vector3D n = new Vector3D(0.0, 0.0, 1.0);

			for (int i = 1; i < trajectory.Length; i++)
			{
				Vector3D v = trajectory[i] - trajectory[i - 1];
				if (v.Z != 0 || v.X != 0)
				{
					n = v;
					break;
				}
			}

			int curIndex = 0;
			for (int i = 0; i < trajectory.Length; i++)
			{
				// The first point uses straight down. Tilting d by 0.1 in Y gives a nearby
				// non-parallel n; for exactly vertical d the tilt changes nothing and the
				// reference from above is kept. Example: d = (0,-1,0), n = (0,0,1) give v1 =
				// (-1,0,0) and v2 = (0,0,1).
				Vector3D d = (i == 0) ? new Vector3D(0.0, -1.0, 0.0) : trajectory[i] - trajectory[i - 1];
				d.Normalize();
				Vector3D newd = new Vector3D(d.X, d.Y + 0.1, d.Z);
				newd.Normalize();
				if (d != newd)
					n = newd;

				Vector3D v1 = Vector3D.CrossProduct(d, n);
				Vector3D v2 = Vector3D.CrossProduct(v1, d);
				v1.Normalize();
				v2.Normalize();

				Point3D traj = trajectory[i];
				traj.X *= scale;
				traj.Y *= scale;
				traj.Z *= scale;

				// Points at ±v1 and ±v2 span two flat strips crossing on the centreline rather
				// than a round tube.
				Point3D topLeft = traj + (v1 * -tubeRadius);
				Point3D topRight = traj + (v1 * tubeRadius);
				Point3D bottomLeft = traj + (v2 * -tubeRadius);
				Point3D bottomRight = traj + (v2 * tubeRadius);

				// Texture x spans the widened view from left to right, and y is the view row at
				// this point's measured depth, so the strip shows the vertical view at the
				// matching depth.
				Point leftPos = new Point(viewb.Left, wellbore.Transform.ToYWellbore(mdTraj[i]));
				Point rightPos = new Point( viewb.Right, leftPos.Y );

				// Each point adds ten vertices: the first five feed the horizontal strip and the
				// copies at offset 5 feed the vertical strip.
				int nextIndex = mesh.Positions.Count;

				mesh.Positions.Add(traj);
				mesh.Positions.Add(topLeft);
				mesh.Positions.Add(topRight);
				mesh.Positions.Add(bottomRight);
				mesh.Positions.Add(bottomLeft);

				// The centre vertex samples the middle column of the view.
				mesh.TextureCoordinates.Add(new Point((leftPos.X + rightPos.X) / 2, leftPos.Y));
				mesh.TextureCoordinates.Add(leftPos);
				mesh.TextureCoordinates.Add(rightPos);
				mesh.TextureCoordinates.Add(leftPos);
				mesh.TextureCoordinates.Add(rightPos);

				mesh.Positions.Add(traj);
				// Replicate positions to allow for differing normals on front and back side                
				mesh.Positions.Add(topLeft);
				mesh.Positions.Add(topRight);
				mesh.Positions.Add(bottomRight);
				mesh.Positions.Add(bottomLeft);

				mesh.TextureCoordinates.Add(new Point((leftPos.X + rightPos.X) / 2, leftPos.Y));
				mesh.TextureCoordinates.Add(leftPos);
				mesh.TextureCoordinates.Add(rightPos);
				mesh.TextureCoordinates.Add(leftPos);
				mesh.TextureCoordinates.Add(rightPos);

				// Triangles join the previous point's vertices (curIndex) to this point's
				// (nextIndex); the first point adds vertices only.
				if (i > 0)
				{
					// Replicate indices for supporting difference normals for front and back side

					if (isHorizontalCrossSectionVisible)
					{
						// Top (horizontal cross section)
						mesh.TriangleIndices.Add(curIndex);
						mesh.TriangleIndices.Add(curIndex + 1);
						mesh.TriangleIndices.Add(nextIndex + 1);
						mesh.TriangleIndices.Add(curIndex);
						mesh.TriangleIndices.Add(nextIndex + 1);
						mesh.TriangleIndices.Add(nextIndex);
						mesh.TriangleIndices.Add(curIndex);
						mesh.TriangleIndices.Add(nextIndex + 2);
						mesh.TriangleIndices.Add(curIndex + 2);
						mesh.TriangleIndices.Add(curIndex);
						mesh.TriangleIndices.Add(nextIndex);
						mesh.TriangleIndices.Add(nextIndex + 2);
					}

					if (isVerticalCrossSectionVisible)
					{
						// Left (Vertical cross section)
						mesh.TriangleIndices.Add(curIndex + 5);  // Top of left
						mesh.TriangleIndices.Add(curIndex + 4 + 5); // Bottom of left
						mesh.TriangleIndices.Add(nextIndex + 4 + 5); // Bottom of right
						mesh.TriangleIndices.Add(curIndex + 5);  // Top of left
						mesh.TriangleIndices.Add(nextIndex + 4 + 5); // Bottom of right
						mesh.TriangleIndices.Add(nextIndex + 5); // Top of right

						// Right (Vertical cross section)
						mesh.TriangleIndices.Add(curIndex + 5);  // Top of left
						mesh.TriangleIndices.Add(nextIndex + 3 + 5); // Top of right
						mesh.TriangleIndices.Add(curIndex + 3 + 5);  // Bottom of left
						mesh.TriangleIndices.Add(curIndex + 5);  // Top of left
						mesh.TriangleIndices.Add(nextIndex + 5); // Top of right
						mesh.TriangleIndices.Add(nextIndex + 3 + 5); // Bottom of right				
					}
				}

				curIndex = nextIndex;
			}

			// Using the same material on both sides keeps the strips visible from either side.
			model.Geometry = mesh;
			model.Material = material;
			model.BackMaterial = material;
			group.Children.Add(model);
			Children.Add(new ModelVisual3D() { Content = group });

			Model3DGroup reservoirLayerModelGroup = new Model3DGroup();

			// Each layer gets a marker at its top depth and another at its bottom depth.
			foreach (var layer in wellbore.FormationLayers)
			{
				reservoirLayerModelGroup.Children.Add(CreateReservoirLayerGeometry(trajectory, mdTraj, layer.TopDepth, scale, layer.Background));
				reservoirLayerModelGroup.Children.Add(CreateReservoirLayerGeometry(trajectory, mdTraj, layer.BottomDepth, scale, layer.Background));
			}

			if (reservoirLayerModelGroup.Children.Count > 0)
			{
				Children.Add(new ModelVisual3D(){ Transform = new TranslateTransform3D(0.0,0.5,0.0), Content = reservoirLayerModelGroup });
			}

			// Labels are drawn only when several wellbores are shown and this one has a name.
			if (wellbores.Count <= 1 || wellbore.Name == null)
				return;

			// We have more than one wellbore, so label the wellbores with wellbore name

			// Create brush for diffuse material
			DrawingVisual visual = new DrawingVisual();
			VisualBrush textBrush = new VisualBrush();
			textBrush.Visual = visual;

			// Create visual for brush
			Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
			// The name is drawn in red at the origin of a DrawingVisual, which the brush then maps
			// onto the label rectangle.
			FormattedText text = new FormattedText(wellbore.Name, CultureInfo.GetCultureInfo("en-us"),
				FlowDirection.LeftToRight, typeface, FontSize, Brushes.Red);
			using (DrawingContext dc = visual.RenderOpen())
				dc.DrawText(text, new Point(0, 0));

			// Map the text size to the size of the label relative to the viewport
			double invScale = 2.0 / wellbore.Transform.ViewRect.Width;
			double labelWidth = text.Width * invScale;
			double labelHeight = text.Height * invScale;

			DiffuseMaterial labelMaterial = new DiffuseMaterial(textBrush);
			// Labels go at both ends of the trajectory and join the tube's group, so they share
			// its 0.5 shift and lighting.
			GeometryModel3D rectModel = CreateLabelGeometry(trajectory[trajectory.Length - 1], labelWidth, labelHeight);
			rectModel.Material = labelMaterial;
			rectModel.BackMaterial = labelMaterial;
			group.Children.Add(rectModel);

			rectModel = CreateLabelGeometry(trajectory[0], labelWidth, labelHeight);
			rectModel.Material = labelMaterial;
			rectModel.BackMaterial = labelMaterial;
			group.Children.Add(rectModel);
		}

		/// <summary>
		/// Builds a rectangle whose bottom edge is centred on the scaled position and extends
		/// upward by labelHeight, then turns it from facing +Z toward the camera and applies the
		/// trackball rotation and scale about that anchor.
		/// </summary>
		private GeometryModel3D CreateLabelGeometry(Point3D position, double labelWidth, double labelHeight)
		{
			position.X *= scale;
			position.Y *= scale;
			position.Z *= scale;

			// Populate mesh with four corner points
			double halfWidth = labelWidth / 2.0;
			double halfHeight = labelHeight / 2.0;
			MeshGeometry3D rectMesh = new MeshGeometry3D();
			AddRectangleFront(rectMesh,
				position + new Vector3D(-halfWidth, 2 * halfHeight, 0),
				position + new Vector3D(halfWidth, 2 * halfHeight, 0),
				position + new Vector3D(-halfWidth, 0, 0),
				position + new Vector3D(halfWidth, 0, 0));

			// Create geometry with mesh
			GeometryModel3D rectModel = new GeometryModel3D();
			rectModel.Geometry = rectMesh;
			Transform3DGroup group = new Transform3DGroup();

			Vector3D v1 = new Vector3D(0, 0, 1);
			Vector3D v2 = ((ProjectionCamera)Camera).LookDirection;
			v2.X *= -1;
			v2.Y *= -1;
			v2.Z *= -1;
			Vector3D cross = Vector3D.CrossProduct(v1, v2);
			double angle = Vector3D.AngleBetween(v1, v2);
			// AngleBetween yields NaN for degenerate vectors; a zero angle then leaves the label
			// unrotated.
			if (Double.IsNaN(angle))
				angle = 0.0;

			// Rotate around
			AxisAngleRotation3D axisAngle1 = new AxisAngleRotation3D();
			axisAngle1.Axis = cross;
			axisAngle1.Angle = angle;

			// Order of transforms is important
			group.Children.Add(new TranslateTransform3D(new Point3D(0, 0, 0) - position));
			group.Children.Add(new RotateTransform3D(axisAngle1));
			group.Children.Add(trackball.RotateTransform);
			group.Children.Add(trackball.ScaleTransform);
			group.Children.Add(new TranslateTransform3D(position - new Point3D(0, 0, tubeRadius)));

			// Slide backwards on Z so rectangle isn't behind tube
			rectModel.Transform = group;

			return rectModel;
		}

		//
		// Creates a GeometryModel3D to represent a piece of reservoir layer that is perpendicular to the 
		// trajectory at md. This is done by finding the direction at md and then creating a rectangle that 
		// is vertical and perpendicular to this direction.
		//		
		private GeometryModel3D CreateReservoirLayerGeometry(Point3D[] traj, double[] mds, double md, double scaleToUse,
			Brush color)
		{
			// Search for array index in mds so that mds[index] >= md
			int index = 0;
			// Example: mds {0,100,200} with md 150 stops at index 2, and p1 lies 50 along the
			// segment from point 1. Since the search stops at the last index, an md past the end
			// extrapolates along the last segment; an md below mds[0] leaves index 0 and an empty
			// mesh.
			while (index < mds.Length - 1 && mds[index] <= md)
				index++;

			// Populate mesh with four corner points
			MeshGeometry3D mesh = new MeshGeometry3D();
			if (index > 0)
			{
				Vector3D dir = traj[index] - traj[index-1]; // We use >= md, so take previous index for direction
				dir.Normalize();
				// The distance along the segment is md minus the depth at its start, taken in
				// unscaled units before scaling.
				Point3D p1 = traj[index - 1] + (dir * (md - mds[index - 1]));
				p1.X *= scaleToUse;
				p1.Y *= scaleToUse;
				p1.Z *= scaleToUse;

				// Create a perpendicular and vertical rectangle at p1
				Vector3D n = new Vector3D(0.0, 0.0, -1.0);
				Vector3D d = (index == 0) ? new Vector3D(0.0, -1.0, 0.0) : traj[index] - traj[index - 1];
				d.Normalize();
				Vector3D newd = new Vector3D(d.X, d.Y + 0.1, d.Z);
				newd.Normalize();
				if (d != newd)
					n = newd;

				Vector3D v1 = Vector3D.CrossProduct(d, n);
				Vector3D v2 = Vector3D.CrossProduct(v1, d);
				v1.Normalize();
				v2.Normalize();

				// Corners at ±v1±v2 give a square of side 2*tubeRadius centred on p1 and
				// perpendicular to the well direction.
				AddRectangleFront(mesh, p1 + (-v1 + v2) * tubeRadius, p1 + (v1 + v2) * tubeRadius,
					p1 + (-v1 - v2) * tubeRadius, p1 + (v1 - v2) * tubeRadius);
			}

			// Create geometry with mesh
			Brush semiTransparent = color.Clone();
			semiTransparent.Opacity = 0.5;
			DiffuseMaterial material = new DiffuseMaterial(semiTransparent);

			GeometryModel3D model = new GeometryModel3D(mesh, material);
			model.BackMaterial = material;
			return model;
		}

		/// <summary>
		/// Builds a box spanning x and z from -1 to 1 and y from -1 to 0, whose five upper faces
		/// carry a grid texture and whose y = -1 face carries the grid plus a compass image; the
		/// 0.5 shift moves its upper face to the same height as the shifted wellheads.
		/// </summary>
		void CubeMesh()
		{
			// This mesh will form the center cube
			MeshGeometry3D internalMesh = new MeshGeometry3D();

			// Specify eight corner points of cube
			Point3D pTopLNear      = new Point3D(-1, 0, -1); // Top left near
			Point3D pTopRNear      = new Point3D(1, 0, -1);  // Top right near
			Point3D pTopRFar       = new Point3D(1, 0, 1);   // Top right far
			Point3D pTopLFar       = new Point3D(-1, 0, 1);  // Top left far
			Point3D pBottomLNear   = new Point3D(-1, -1, -1); // Bottom left near
			Point3D pBottomRNear   = new Point3D(1, -1, -1);  // Bottom right near
			Point3D pBottomRFar    = new Point3D(1, -1, 1);   // Bottom right far
			Point3D pBottomLFar    = new Point3D(-1, -1, 1);  // Bottom left far

			// Texture points for the faces of the cube
			Point tTopL = new Point(1, 1);
			Point tTopR = new Point(-1, 1);
			Point tBottomL = new Point(-1, -1);
			Point tBottomR = new Point(1, -1);
			Point tLeftR = new Point(-1, -1);
			Point tLeftL = new Point(1, -1);
			Point tRightR = new Point(1, 0);
			Point tRightL = new Point(-1, 0);

			// Populate mesh with ten triangles
			AddRectangle(internalMesh, pTopRNear, pTopLNear, pTopRFar, pTopLFar,
				tTopR, tTopL, tBottomL, tBottomR);
			AddRectangle(internalMesh, pBottomRNear, pBottomLNear, pTopRNear, pTopLNear,
				tRightR, tRightL, tLeftL, tLeftR);
			AddRectangle(internalMesh, pBottomLNear, pBottomLFar, pTopLNear, pTopLFar,
				tRightR, tRightL, tLeftL, tLeftR);
			AddRectangle(internalMesh, pBottomLFar, pBottomRFar, pTopLFar, pTopRFar,
				tRightL, tRightR, tLeftR, tLeftL);
			AddRectangle(internalMesh, pBottomRFar, pBottomRNear, pTopRFar, pTopRNear,
				tRightR, tRightL, tLeftL, tLeftR);

			//
			// Following renderes the ground
			//
			double gridStep = 1000 * scale; // Meters
			GeometryGroup gridGeometry = new GeometryGroup();
			for (double z = 0; z < 1.0; z += gridStep)
			{
				gridGeometry.Children.Add(new LineGeometry(new Point(-1, z), new Point(1, z)));
				gridGeometry.Children.Add(new LineGeometry(new Point(z, -1), new Point(z, 1)));
			}

			for (double z = -gridStep; z > -1; z -= gridStep)
			{
				gridGeometry.Children.Add(new LineGeometry(new Point(-1, z), new Point(1, z)));
				gridGeometry.Children.Add(new LineGeometry(new Point(z, -1), new Point(z, 1)));
			}
			gridGeometry.Children.Add(new RectangleGeometry(new Rect(-1, -1, 2, 2)));

			DiffuseMaterial gridMaterial = new DiffuseMaterial(new DrawingBrush(
				new GeometryDrawing(Brushes.LightGray, new Pen(Brushes.Gray, 0.005), gridGeometry)));

			Model3DGroup model = new Model3DGroup();
			GeometryModel3D geometry = new GeometryModel3D(internalMesh, gridMaterial);
			model.Children.Add(geometry);

			MeshGeometry3D topMesh = new MeshGeometry3D();
			AddRectangle(topMesh, pBottomLNear, pBottomRNear, pBottomLFar, pBottomRFar,
				tTopL, tTopR, tBottomR, tBottomL);
			DrawingGroup labelGroup = new DrawingGroup();
			labelGroup.Children.Add(new GeometryDrawing(Brushes.LightGray, null,
				new RectangleGeometry(new Rect(new Point(-1, -1), new Size(2, 2)))));
			
			labelGroup.Children.Add(new GeometryDrawing(null, new Pen(Brushes.Gray, 0.005), gridGeometry));
			// The assembly's simple name builds the pack URI that loads CompassRose.gif from this
			// assembly's resources.
			string currentAssembly = this.GetType().Assembly.FullName.Split(',')[0];

			BitmapImage bitmapImage = new BitmapImage(new Uri("pack://application:,,,/" + currentAssembly + ";component/Resources/CompassRose.gif"));
			// The compass image is 0.4 wide and centred on the origin of the -1..1 drawing space.
			double dimN = 0.2;
			ImageDrawing imageDrawing = new ImageDrawing(
				bitmapImage, new Rect(new Point(0-dimN, 0-dimN), new Size(2 * dimN, 2 * dimN)));
			labelGroup.Children.Add(imageDrawing);

			DrawingBrush labelBrush = new DrawingBrush(labelGroup);
			// An absolute viewbox and viewport both equal to -1..1 let the face's texture
			// coordinates address the drawing coordinates directly.
			labelBrush.ViewportUnits = BrushMappingMode.Absolute;
			labelBrush.Viewport = new Rect(new Point(-1,-1), new Size(2, 2));
			labelBrush.Viewbox = labelBrush.Viewport;
			labelBrush.ViewboxUnits = BrushMappingMode.Absolute;

			DiffuseMaterial topMaterial = new DiffuseMaterial(labelBrush);

			GeometryModel3D top = new GeometryModel3D(topMesh, topMaterial);
			model.Children.Add(top);

			Children.Add(new ModelVisual3D { Transform = new TranslateTransform3D(0,0.5,0), Content = model });
		}


		//
		//  Create three collections: positions, TriangleIndices and TextureCoordinates
		//
		private static void AddRectangleFront(MeshGeometry3D mesh, Point3D pTopLeft, Point3D pTopRight,
			Point3D pBottomLeft, Point3D pBottomRight)
		{
			AddRectangle(mesh, pTopLeft, pTopRight, pBottomLeft, pBottomRight,
				new Point(0, 0), new Point(1, 0), new Point(0, 1), new Point(1, 1));
		}

		/// <summary>
		/// Swaps left and right corners, which reverses the winding and mirrors the texture.
		/// </summary>
		private static void AddRectangleBack(MeshGeometry3D mesh, Point3D pTopLeft, Point3D pTopRight,
			Point3D pBottomLeft, Point3D pBottomRight)
		{
			AddRectangle(mesh, pTopRight, pTopLeft, pBottomRight, pBottomLeft,
				new Point(0, 0), new Point(1, 0), new Point(0, 1), new Point(1, 1));
		}

		/// <summary>
		/// Appends four fresh vertices with their texture coordinates and two triangles (1,0,3) and
		/// (2,3,0) relative to the first; vertices are not shared with earlier rectangles, so each
		/// face keeps its own texture mapping.
		/// </summary>
		private static void AddRectangle(MeshGeometry3D mesh, Point3D pTopLeft, Point3D pTopRight,
			Point3D pBottomLeft, Point3D pBottomRight, Point tTopLeft, Point tTopRight,
			Point tBottomLeft, Point tBottomRight)
		{
			int index = mesh.Positions.Count; // Index of next triangle
			mesh.Positions.Add(pTopLeft);     // Points of first triangle
			mesh.Positions.Add(pTopRight);
			mesh.Positions.Add(pBottomLeft);
			mesh.Positions.Add(pBottomRight);

			mesh.TextureCoordinates.Add(tTopLeft);     // Points of first triangle
			mesh.TextureCoordinates.Add(tTopRight);
			mesh.TextureCoordinates.Add(tBottomLeft);
			mesh.TextureCoordinates.Add(tBottomRight);

			// The triangle indices are listed 'counter-clockwise' which should mean the back face will not be visible
			mesh.TriangleIndices.Add(index + 1);
			mesh.TriangleIndices.Add(index);
			mesh.TriangleIndices.Add(index + 3);
			mesh.TriangleIndices.Add(index + 2);
			mesh.TriangleIndices.Add(index + 3);
			mesh.TriangleIndices.Add(index);
		}

	}
}
