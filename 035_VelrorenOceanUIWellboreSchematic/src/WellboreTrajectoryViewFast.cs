using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Velroren.Ocean.UI.WellboreSchematic
{
  /// <summary>
  /// Faster 2D view based.
  /// </summary>
  internal class WellboreTrajectoryViewFast : Viewport3D
  {
    /// <summary>
    /// The view holds no state of its own beyond this brush and its own tooltip; the mesh is rebuilt from the
    /// wellbore's transform on every render.
    /// </summary>
    private readonly Wellbore wellbore;
    private readonly VisualBrush visualBrush = new VisualBrush();
    private readonly ToolTip viewToolTip = new ToolTip();

    /// <summary>
    /// Initializes a new instance of the <see cref="WellboreTrajectoryViewFast"/> class.
    /// </summary>
    internal WellboreTrajectoryViewFast(Wellbore wb)
    {
      wellbore = wb;
      ToolTip = viewToolTip;

      // The vertical view is used as the texture, with absolute viewbox and viewport so texture
      // coordinates are the same view pixels as the untransformed triangle points.
      visualBrush = new VisualBrush();
      visualBrush.Visual = wellbore.VerticalView;
      visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
      visualBrush.ViewportUnits = BrushMappingMode.Absolute;

      // Cache is reused while the brush scale stays between half and double, so small zoom changes
      // do not re-rasterize the vertical view.
      RenderOptions.SetCacheInvalidationThresholdMinimum(visualBrush, 0.5);
      RenderOptions.SetCacheInvalidationThresholdMaximum(visualBrush, 2.0);
      RenderOptions.SetCachingHint(visualBrush, CachingHint.Cache);
      RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);

      ClipToBounds = false;
    }

    /// <summary>
    /// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
    /// </summary>
    /// <param name="drawingContext">
    /// The drawing instructions to use.
    /// </param>
    protected override void OnRender(DrawingContext drawingContext)
    {
      // Tessellation runs on every render, so any layout pass rebuilds the whole mesh.
      Tesselate();
      base.OnRender(drawingContext);
    }

    /// <summary>
    /// Tesselate the 2D trajectory shape to a 3D mesh that is filled with
    /// the 2D trajectory view as a texture, transformed by the correct
    /// inclination transform.
    /// </summary>
    private void Tesselate()
    {
      // Children are cleared before the trajectory-view check so that turning the trajectory view
      // off removes the old mesh.
      this.Children.Clear();

      if (!wellbore.IsTrajectoryView)
      {
        return;
      }

      // Calculate ViewRect and tesselate trajectory
      Rect viewRect = wellbore.Transform.Viewport;
      // The horizontal inflate is wide so annotations outside the viewport still fall inside the
      // texture area.
      double offsetX = 1000;
      Thickness viewMargin = wellbore.Margin;
      viewRect.Inflate(offsetX, viewMargin.Top);

      // Viewbox and viewport are equal, giving a 1:1 map from view pixels to texture coordinates.
      visualBrush.Viewbox = viewRect;
      visualBrush.Viewport = viewRect;

      if (wellbore.IsSideTrack)
      {
        wellbore.Transform.TesselateSidetrack(wellbore.Anchor, 10);
      }
      else
      {
        wellbore.Transform.Tesselate(wellbore.Trajectory, 10);
      }

      // With false, merged runs become two triangles that keep their own points, so every entry
      // still carries a three-point Points array for the loop below.
      wellbore.Transform.OptimizeTesselation(false);

      // Create camera and model groups
      OrthographicCamera camera = new OrthographicCamera();
      // The camera is centred on the view rect with width equal to its width, so one 3D unit
      // equals one view pixel.
      camera.Position = new Point3D(wellbore.Transform.ViewRect.Width / 2.0, wellbore.Transform.ViewRect.Height / 2.0, 0.5);
      camera.LookDirection = new Vector3D(0, 0, -1);
      camera.Width = wellbore.Transform.ViewRect.Width;

      this.Camera = camera;

      Model3DGroup modelGroup = new Model3DGroup();
      modelGroup.Children.Add(new DirectionalLight(Colors.White, new Vector3D(0, 0, -1)));

      DiffuseMaterial material = new DiffuseMaterial(visualBrush);

      GeometryModel3D model = new GeometryModel3D();

      // Create textured mesh with all the vertically transformed triangles
      MeshGeometry3D mesh = new MeshGeometry3D();
      // Every vertex gets its own index, so the mesh never shares vertices; the count is three
      // times the triangle count.
      int index = 0;
      foreach (WellboreTransform.Transform2DTriangle tran in wellbore.Transform.TransformTriangles2D)
      {
        Point[] points = tran.Points;
        Transform transform = tran.Transform;

        // Triangle points
        foreach (Point p in points)
        {
          AddToMesh(mesh, p, transform, ref index);
        }
      }

      // Add "notes" that should not be inclination transformed (annotations)
      foreach (BaseWellboreItem item in this.wellbore.AnnotationItems)
      {
        // Only items reaching outside the viewport get their own quad; items inside are already
        // covered by the trajectory triangles.
        if ((item.Location.X + item.Bounds.Width) > wellbore.Transform.Viewport.Right ||
            item.Location.X < wellbore.Transform.Viewport.Left)
        {
          // The whole item uses the single transform at its top Y, so it is moved and rotated but
          // not bent.
          Transform transform = wellbore.Transform.GetTrajectoryViewTransform(item.Location.Y, out double incl);

          // Triangle points
          Rect rect = VisualTreeHelper.GetDescendantBounds(item);
          rect.X += item.Location.X;
          rect.Y += item.Location.Y;

          // Two triangles with the same winding as the trajectory triangles, so both face the
          // camera.
          AddToMesh(mesh, rect.TopLeft, transform, ref index);
          AddToMesh(mesh, rect.BottomLeft, transform, ref index);
          AddToMesh(mesh, rect.TopRight, transform, ref index);
          AddToMesh(mesh, rect.TopRight, transform, ref index);
          AddToMesh(mesh, rect.BottomLeft, transform, ref index);
          AddToMesh(mesh, rect.BottomRight, transform, ref index);
        }
      }

      // Add "notes" that should not be inclination transformed (Brush Group)
      foreach (BaseWellboreItem item in this.wellbore.BrushGroupItems)
      {
        if ((item.Location.X + item.Bounds.Width) > wellbore.Transform.Viewport.Right ||
            item.Location.X < wellbore.Transform.Viewport.Left)
        {
          Transform transform = wellbore.Transform.GetTrajectoryViewTransform(item.Location.Y, out double incl);

          // Triangle points
          Rect rect = VisualTreeHelper.GetDescendantBounds(item);
          rect.X += item.Location.X;
          rect.Y += item.Location.Y;

          AddToMesh(mesh, rect.TopLeft, transform, ref index);
          AddToMesh(mesh, rect.BottomLeft, transform, ref index);
          AddToMesh(mesh, rect.TopRight, transform, ref index);
          AddToMesh(mesh, rect.TopRight, transform, ref index);
          AddToMesh(mesh, rect.BottomLeft, transform, ref index);
          AddToMesh(mesh, rect.BottomRight, transform, ref index);
        }
      }

      // Create 3d model and add it to screen
      model.Geometry = mesh;
      model.Material = material;

      modelGroup.Children.Add(model);

      this.Children.Add(
          new ModelVisual3D
          {
            Content = modelGroup
          });
    }

    private void AddToMesh(MeshGeometry3D mesh, Point p, Transform t, ref int j)
    {
      // The untransformed point is the texture coordinate, and the transformed point is the vertex
      // position.
      mesh.TextureCoordinates.Add(p);
      Point p1 = t.Transform(p);
      // Y is flipped because 3D Y points up while view Y points down; a point at y = 0 in a
      // 500-high view lands at 500.
      mesh.Positions.Add(new Point3D(p1.X, wellbore.Transform.ViewRect.Height - p1.Y, 0));
      mesh.TriangleIndices.Add(j++);
    }

    /// <summary>
    /// Called before the MouseMove event occurs.
    /// </summary>
    /// <param name="e">The event data for the event. This value is never null.</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // The hit test uses coordinates relative to the wellbore, not this view, so the item is
      // found in the untransformed layout.
      var item = wellbore.HitTest(e.GetPosition(wellbore));
      var itemTip = item as FrameworkElement;
      if (item != null)
      {
        if (itemTip != null && itemTip.ToolTip != null)
        {
          // A ToolTip instance is used as it is; any other content is wrapped in this view's own
          // ToolTip.
          if (itemTip.ToolTip is ToolTip)
            this.ToolTip = itemTip.ToolTip;
          else
          {
            this.ToolTip = viewToolTip;
            viewToolTip.Content = itemTip.ToolTip;
          }
          ToolTipService.SetInitialShowDelay(this, 1000);
          ToolTipService.SetShowDuration(this, 5000);
          ToolTipService.SetPlacement(this, System.Windows.Controls.Primitives.PlacementMode.Mouse);
          ((ToolTip)this.ToolTip).IsOpen = true;
        }
      }
      else
        ((ToolTip)this.ToolTip).IsOpen = false;

      base.OnMouseMove(e);
    }
  }
}
