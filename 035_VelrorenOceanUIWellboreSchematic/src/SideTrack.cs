/*
 * Draws a sidetrack marker on a wellbore schematic and links it to a second Wellbore that holds
 * the lateral's own tubular strings. In the vertical view, CalculateDrawing first runs
 * SetCasingClip and then builds a bent pipe with two walls and a slanted arrow. In the trajectory
 * view it draws no shape of its own. There, SetCasingClip gives each non-tubing casing string of
 * the lateral a clip polygon that cuts it where it crosses the parent casing, and it narrows
 * maxBendingRadius along the way. The mouse handlers hit-test the arrow geometry left by the last
 * drawing pass, so clicks and the hand cursor only work after a vertical-view render. Depth
 * properties fall back to defaults derived from the lateral wellbore when their sentinel values
 * (-1 or 0) are left in place.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Geo = System.Windows.Media.Geometry;
using System.Windows.Input;

namespace Velroren.Ocean.UI.WellboreSchematic
{
  /// <summary>
  /// Represents a UI element to visually represent a mechanical side track lateral pipe.
  /// </summary>
  /// <remarks>
  /// The element is rendered as a pipe with an arrow head in the lower half cross section
  /// and a nipple in the upper half.  The arrow indicates the drilling direction after the 
  /// appropriate perforations have been made.  
  /// <para></para>
  /// DependencyProperties: <see cref="FillBrushProperty" />, <see cref="ArrowBrushProperty" />.
  /// </remarks>
  public class SideTrack : BaseDownholeItem
  {
    /// <summary>
    /// Display name read once from resources in the static constructor and given to every new
    /// instance as its Name.
    /// </summary>
    static private string perfName;

    /// <summary>
    /// Fixed vertical drop, in pixels, between the left and right ends of each pipe wall in
    /// CalculateDrawing. It also sets the slope of the arrow. CalculateDrawing shadows this name
    /// with a local, so that code reaches the constant as SideTrack.bendOffset.
    /// </summary>
    private const int bendOffset = 5; // length of SideTrack bend
    /// <summary>
    /// Pixels added to the radial wall width in CalculateBounds, so the bent end has room beyond
    /// the pipe wall.
    /// </summary>
    private const int sideOffset = 10; // extra width of the SideTrack bounds

    private Geo pipeGeometry;
    private Geo arrowGeometry;
    /// <summary>
    /// Starts at the 40-pixel gap between AnchorPoint and KickoffPoint on each SetCasingClip call.
    /// It is then lowered to the vertical distance of the nearer clip hook point from the anchor.
    /// </summary>
    private double maxBendingRadius;
    private Wellbore sideTrackWellbore;

    private double kickoffAngle = 45d;
    private double finalAngle = 90d;
    /// <summary>
    /// A value of -1 means unset, and the FinalBendDepth getter then computes a default instead of
    /// returning it.
    /// </summary>
    private double finalBendDepth = -1d;

    /// <summary>
    /// Cursor and tooltip captured on mouse enter, so OnMouseMove and OnMouseLeave can restore them
    /// after the arrow hover state.
    /// </summary>
    private Cursor originalCursor;
    private Object originalToolTip;
    private string toolTipText = WellboreResourceManager.GetInstance().GetString("SideTrackToolTip");

    private double sideTrackAnchorDepth;
    private Trajectory viewTrajectory;

    #region DependencyProperty

    /// <summary>
    /// Idetifies the <see cref="SideTrack.FillBrush">SideTrack.FillBrush</see> dependency property.
    /// </summary>
    static private readonly DependencyProperty FillBrushProperty;

    /// <summary>
    /// Identifies the 
    /// <see cref="SideTrack.ArrowBrush">SideTrack.ArrowBrush</see> dependency property.
    /// </summary>
    static private readonly DependencyProperty ArrowBrushProperty;

    [CategoryAttribute("Appearance"),
    DescriptionAttribute("Gets or sets the tubular fill color of this item.")]
    public Brush FillBrush
    {
      get { return (Brush)GetValue(FillBrushProperty); }
      set { SetValue(FillBrushProperty, value); }
    }

    [CategoryAttribute("Appearance"),
    DescriptionAttribute("Gets or sets the arrow fill color of this item.")]
    public Brush ArrowBrush
    {
      get { return (Brush)GetValue(ArrowBrushProperty); }
      set { SetValue(ArrowBrushProperty, value); }
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Defines the default value for the 
    /// <see cref="DependencyProperty.DefaultStyleKey">DependencyProperty.DefaultStyleKey</see> property.
    /// </summary>
    static SideTrack()
    {
      perfName = WellboreResourceManager.GetInstance().GetString("SideTrackName");

      DefaultStyleKeyProperty.OverrideMetadata(typeof(SideTrack),
          new FrameworkPropertyMetadata(typeof(SideTrack)));

      FillBrushProperty = DependencyProperty.Register("FillBrush", typeof(Brush),
          typeof(SideTrack), new FrameworkPropertyMetadata { AffectsRender = true });

      ArrowBrushProperty = DependencyProperty.Register("ArrowBrush", typeof(Brush),
          typeof(SideTrack), new FrameworkPropertyMetadata { AffectsRender = true });
    }

    /// <summary>
    /// Initialize the overall width and height of the <b>SideTrack</b>.
    /// </summary>
    public SideTrack()
    {
      // Keeping the aspect ratio at 2:3 ties the item's width to its height, so the marker scales
      // evenly.
      Name = perfName;
      IsKeepAspectRatio = true;
      AspectRatio = 2.0 / 3;
      IsExcludeFromDepthMapping = false;
    }
    #endregion

    #region Internal Properties

    public Wellbore SideTrackWellbore
    {
      get { return sideTrackWellbore; }
      set
      {
        // The setter links both ways: the lateral wellbore's Anchor points back to this item, so
        // each side can find the other. A null assignment clears the field and skips the back
        // link.
        sideTrackWellbore = value;
        if (sideTrackWellbore == null) return; // handle null assignment
        sideTrackWellbore.Anchor = this;
      }
    }

    public double FinalAngle
    {
      set { finalAngle = value; }
      get { return finalAngle; }
    }

    public double FinalBendDepth
    {
      set { finalBendDepth = value; }
      get
      {
        // With the -1 sentinel, the default is the depth at the vertical middle of the lateral
        // wellbore's viewport. This needs sideTrackWellbore to be set.
        if (finalBendDepth == -1)
        {
          return sideTrackWellbore.Transform.ToDepth(sideTrackWellbore.Transform.Viewport.Height / 2);
        }
        return finalBendDepth;
      }
    }

    internal double OffsetAngle
    {
      get
      {
        // Uses the inclination of the parent wellbore's survey triangle at this item's Location,
        // so the lateral tilts relative to the parent hole. It returns 0 when no triangle covers
        // that point.
        WellboreTransform.Transform2DTriangle surveyTriangle =
          Wellbore.Transform.FindTransform2DTriangle(Location);
        if (surveyTriangle == null) return 0;

        return surveyTriangle.Inclination;
      }
    }

    /// <summary>
    /// Gets or sets a set of Trajectory used specifically for drawing the teepee/ossage view
    /// while preserving the original MainWellbore Trajectory.
    /// </summary>
    public Trajectory ViewTrajectory
    {
      get
      {
        // While no trajectory has been assigned, a new three-station trajectory is built on each
        // read and is not stored. The first two stations share the inclination OffsetAngle +
        // KickoffAngle, which gives a straight tangent from the anchor to the final bend. The last
        // station uses FinalAngle alone, with no offset. Example: offset 10 and kickoff 45 give
        // 55, 55 and then 90 degrees. The result is null when either wellbore is missing.
        if (viewTrajectory == null && Wellbore != null && sideTrackWellbore != null)
        {
          double angle = this.OffsetAngle;
          Trajectory trajectory = new Trajectory();
          trajectory.Stations.Add(
            new TrajectoryStation { MD = this.SideTrackAnchorDepth, Inclination = angle + this.KickoffAngle });
          trajectory.Stations.Add(
            new TrajectoryStation { MD = this.FinalBendDepth, Inclination = angle + this.KickoffAngle });
          trajectory.Stations.Add(
            new TrajectoryStation
            {
              MD = sideTrackWellbore.MaxWellboreItemDepth,
              Inclination = this.FinalAngle
            });
          return trajectory;
        }

        return viewTrajectory;
      }

      set { viewTrajectory = value; }
    }

    public double SideTrackAnchorDepth
    {
      set { sideTrackAnchorDepth = value; }
      get
      {
        // Zero means unset: the lateral's shallowest item depth then stands in as the anchor
        // depth.
        if (sideTrackAnchorDepth == 0 && sideTrackWellbore != null)
        {
          return sideTrackWellbore.MinWellboreItemDepth;
        }
        return sideTrackAnchorDepth;
      }
    }

    internal double SideTrackKickoffDepth
    {
      get
      {
        // Converts the anchor depth to a Y position in the lateral's transform, moves it down by
        // KickoffPoint.Y - AnchorPoint.Y (always 40 pixels), and converts back. So the kickoff
        // sits 40 screen pixels below the anchor, whatever the depth scale.
        return sideTrackWellbore.Transform.ToDepth(
          sideTrackWellbore.Transform.ToYWellbore(this.SideTrackAnchorDepth) +
          this.KickoffPoint.Y -
          this.AnchorPoint.Y);
      }
    }

    public double KickoffAngle
    {
      get
      {
        return kickoffAngle;
      }
      set
      {
        kickoffAngle = value;
      }
    }

    internal Point AnchorPoint
    {
      get
      {
        Point locationPoint = Location;
        // X is the parent wellbore's centerline (radius 0) and Y is the item's top edge.
        // KickoffPoint uses the same X and a Y 40 pixels lower.
        Point result = new Point(Wellbore.Transform.ToXWellbore(0), locationPoint.Y);
        return result;
      }
    }

    internal Point KickoffPoint
    {
      get
      {
        Point locationPoint = Location;
        Point result = new Point(Wellbore.Transform.ToXWellbore(0), locationPoint.Y + 40);
        return result;
      }
    }

    /// <summary>
    /// Returns the maximum bending radius required to keep the side track 
    /// from interferring with the wellbore
    /// </summary>
    internal double MaxBendingRadius
    {
      get { return maxBendingRadius; }
    }

    internal double MaxOffsetHeight
    {
      // Three times the fixed 40-pixel anchor-to-kickoff gap, so 120 pixels.
      get { return 3 * (KickoffPoint.Y - AnchorPoint.Y); }
    }

    #endregion

    /// <summary>
    /// On SideTrack, TryDocking snaps the pipe to the the tubular. When a tubular is found,
    /// and the left edge of the pipe is overlapping the inner diameter of the tubular,
    /// the pipe is 'docked' to the tubular by way of taking on the inner diameter.
    /// </summary>
    protected internal override void TryDocking()
    {
      // The hit test uses this item's current Location. Only a Tubular under that point counts as
      // a docking target.
      BaseWellboreItem tubular =
        Wellbore.GetWellboreItemForPoint(Location);
      if (tubular != null && tubular is Tubular)
      {
        double depth = 0;

        // The depth comes from the drag test point, not from Location, so the tubular string is
        // picked where the user is dragging.
        depth = Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y);
        DockToTubularString(tubular.TubularString, depth);

        // Raising the ZIndex one level above the tubular keeps the marker drawn on top of the pipe
        // it docks to.
        ZIndex = tubular.ZIndex + 1;

        BaseTubularItem result, overlapItem;
        // Copies OD and ID from the tubular item found at this item's top depth. With no item
        // found, the sizes set by earlier docking stay as they were.
        if (TubularString.TubularItems.GetItemAtDepth(TopDepth,
          out result, out overlapItem))
        {
          if (result != null)
          {
            OD = result.OD;
            ID = result.ID;
          }
        }
      }
      else
      {
        // Zeroing both diameters when nothing can be docked makes the radial width in
        // CalculateBounds only the sideOffset padding.
        ID = 0;
        OD = 0;
      }
    }

    protected override Size MeasureOverride(Size availableSize)
    {
      Size result = base.MeasureOverride(availableSize);

      if (Wellbore.IsTrajectoryView)
      {
        // In the trajectory view, the height follows the viewport width and the kickoff angle.
        // Example: width 100 and a 45-degree kickoff give 100 × (1 + 0.707) ≈ 170.7.
        result.Height = Wellbore.Transform.Viewport.Width *
                        (1 + Math.Cos(KickoffAngle * Math.PI / 180));
      }

      return result;
    }

    /// <summary>
    /// Gets the Bounds, TopBounds, BottomBounds, and LeftBounds property values.
    /// </summary>
    protected override void CalculateBounds()
    {
      base.CalculateBounds();

      // The width is the radial wall thickness in pixels plus sideOffset. A zero-length item gets
      // a tenth of the view height. Otherwise it keeps the height that the base calculation
      // produced.
      Rect result = new Rect
      {
        Width = Wellbore.Transform.ToDeltaXWellbore(OuterRadius - InnerRadius) +
          sideOffset,
        Height = Length == 0
          ? Wellbore.Transform.ViewRect.Height /
            10
          : Bounds.Height
      };
      // The same rectangle serves as Bounds, LeftBounds and RightBounds, so the item has one
      // symmetric footprint.
      Bounds = LeftBounds = RightBounds = result;
    }

    /// <summary>
    /// Gets the Location property value.
    /// </summary>
    protected override void CalculateLocation()
    {
      base.CalculateLocation();

      // X is placed at the inner radius. For a zero-length item, Y is set so that the bounds are
      // centered on TopDepth. Otherwise the base Y is kept.
      Location = new System.Windows.Point(
        Wellbore.Transform.ToXWellbore(InnerRadius),
        Length == 0
          ? Wellbore.Transform.ToYWellbore(TopDepth) -
            Bounds.Height / 2
          : Location.Y);
    }

    /// <summary>
    /// Processes the rendering position. 
    /// </summary>
    /// <param name="drawingContext">
    /// <see cref="System.Windows.Media.DrawingContext">DrawingContext</see> used to 
    /// capture rendering. 
    /// </param>
    protected override void OnRender(DrawingContext drawingContext)
    {
      SnapsToDevicePixels = false;

      // the SideTrack's perforation arrow is not included in its bounds rectangle
      // so it won't draw correctly unless blank guidelines are added
      double arrowHeight = Math.Min(2, Bounds.Height / 15);
      double verticalCenter = (Bounds.Top + Bounds.Bottom) / 2;
      // Offsetting each guideline by half the border thickness lines the border strokes up with
      // device pixels. Without a border the offset is zero.
      double thicknessBias = BorderPen == null ? 0 : BorderPen.Thickness / 2;

      // The two middle Y guidelines match the arrow shaft edges, which CalculateDrawing places at
      // verticalCenter ± arrowHeight.
      drawingContext.PushGuidelineSet(
        new GuidelineSet
          {
            GuidelinesY =
              {
                Bounds.Top - thicknessBias,
                Bounds.Bottom - thicknessBias,
                verticalCenter - arrowHeight -
                thicknessBias,
                verticalCenter + arrowHeight -
                thicknessBias
              },
            GuidelinesX = { Bounds.Left + thicknessBias, Bounds.Right + thicknessBias }
          });

      base.OnRender(drawingContext);
    }

    private Point CalculateClipPoint(double stemRadius, double sidetrackRadius, Point anchor)
    {
      // create a clipping line at the casing inner diameter
      LineGeometry casingInnerRadiusLine = new LineGeometry(
        new Point(anchor.X + stemRadius, 0), new Point(anchor.X + stemRadius, 1)
      );
      // Only the first line is rotated, by kickoffAngle around the anchor. The second line stays
      // vertical, so their crossing gives the point where the tilted radius offset meets the
      // vertical radius offset.
      casingInnerRadiusLine.Transform = new RotateTransform(kickoffAngle, anchor.X, anchor.Y);

      LineGeometry sidetrackInnerRadiusLine = new LineGeometry(
        new Point(anchor.X + sidetrackRadius, 0), new Point(anchor.X + sidetrackRadius, 1)
      );

      // Both lines are built from points at Y 0 and 1 only, so the intersection helper has to
      // treat them as infinite lines for the crossing to fall near the anchor.
      return DrawingHelper.CalculateLineIntersection(casingInnerRadiusLine, sidetrackInnerRadiusLine);
    }

    private void SetCasingClip()
    {
      // find the casing inner diameter and sidetrack outner diameter
      // and calculate the intersection points
      // create a clipping geometry based on the lower intersection point.
      maxBendingRadius = KickoffPoint.Y - AnchorPoint.Y;
      // The bending radius is reset before this early return, so an unlinked marker still reports
      // the 40-pixel default.
      if (sideTrackWellbore == null)
        return;
      foreach (TubularString tubularString in SideTrackWellbore.TubularStrings)
      {
        // Tubing strings and empty strings are left without a clip. Every other string gets one,
        // and that clip is null outside the trajectory view.
        if (tubularString.TubularType == TubularType.Tubing)
          continue;
        if (tubularString.TubularItems.Count == 0)
          continue;

        Geo clipGeometry = null;
        if (Wellbore.IsTrajectoryView && sideTrackWellbore != null)
        {
          BaseWellboreItem stemTubularItem = tubularString.TubularItems.FirstItem;
          BaseWellboreItem myTubularItem = this.TubularString.GetOuterTubularStringAtDepth(TopDepth).TubularItems.FirstItem;
          // An open-hole string of the lateral is cut against the parent's open-hole string
          // instead of the nearest casing. The loop walks outward until it finds one, and keeps
          // the casing item if none exists.
          if (tubularString.TubularType == TubularType.OpenHole)
          {
            TubularString outerString = myTubularItem.TubularString;
            while (outerString != null && outerString.TubularType != TubularType.OpenHole)
              outerString = outerString.GetOuterTubularStringAtDepth(TopDepth);
            if (outerString != null)
              myTubularItem = outerString.TubularItems.FirstItem;
          }

          Point anchor = new Point(
            sideTrackWellbore.Transform.ToXWellbore(0),
            sideTrackWellbore.Transform.ToYWellbore(SideTrackKickoffDepth));
          Rect allBounds = sideTrackWellbore.Transform.Viewport;
          // Growing the viewport by 100 pixels on each side and 200 above and below lets the clip
          // polygon reach past every visible edge.
          allBounds.Inflate(100, 200);

          StreamGeometry casingClip = new StreamGeometry();

          // find the my tubular inner and outer radius
          double myInnerRadius = Wellbore.Transform.ToDeltaXWellbore(myTubularItem.InnerRadius);
          double myOuterRadius = Wellbore.Transform.ToDeltaXWellbore(myTubularItem.OuterRadius);
          double myBorderThickness = BorderThickness / 2;
          double myBorderThicknessBias = BorderThickness / 2;
          // A negative kickoff angle tilts the lateral the other way, so the parent radii and the
          // bias are mirrored to stay on the matching side.
          if (kickoffAngle < 0)
          {
            myInnerRadius = myInnerRadius * -1;
            myOuterRadius = myOuterRadius * -1;
            myBorderThicknessBias = myBorderThicknessBias * -1;
          }

          // find the stem tubular inner and outer radius
          double stemInnerRadius = sideTrackWellbore.Transform.ToDeltaXWellbore(stemTubularItem.InnerRadius);
          double stemOuterRadius = sideTrackWellbore.Transform.ToDeltaXWellbore(stemTubularItem.OuterRadius);

          using (StreamGeometryContext context = casingClip.Open())
          {
            Point hookPoint;
            // The polygon runs around the right-hand wall edges, drops to the bottom corners of
            // the inflated viewport, and comes back up along the mirrored left-hand edges. So the
            // part of the lateral below the parent casing stays visible.
            context.BeginFigure(hookPoint =
                                CalculateClipPoint(myInnerRadius - myBorderThicknessBias, stemInnerRadius - myBorderThickness,
                                                   anchor), true, true);
            // The hook point's vertical distance from the anchor caps maxBendingRadius. This keeps
            // a bend from reaching past the spot where the lateral leaves the casing.
            double hookHeight = Math.Abs(hookPoint.Y - anchor.Y);
            if (hookHeight < maxBendingRadius)
            {
              maxBendingRadius = hookHeight;
            }

            context.LineTo(CalculateClipPoint(myInnerRadius + myBorderThicknessBias, stemInnerRadius + myBorderThickness,
                                              anchor), true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius - myBorderThicknessBias, stemOuterRadius - myBorderThickness,
                                              anchor), true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius + myBorderThicknessBias, stemOuterRadius + myBorderThickness,
                                              anchor), true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius + myBorderThicknessBias, allBounds.Right - anchor.X,
                                              anchor),
                           true, false);
            context.LineTo(allBounds.BottomRight, true, false);
            context.LineTo(allBounds.BottomLeft, true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius + myBorderThicknessBias, allBounds.Left - anchor.X, anchor), true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius + myBorderThicknessBias, -stemOuterRadius - myBorderThickness, anchor), true, false);
            context.LineTo(CalculateClipPoint(myOuterRadius - myBorderThicknessBias, -stemOuterRadius + myBorderThickness, anchor), true, false);
            context.LineTo(CalculateClipPoint(myInnerRadius + myBorderThicknessBias, -stemInnerRadius - myBorderThickness, anchor), true, false);

            Point bottomHookPoint;
            double bottomHookHeight;
            context.LineTo(bottomHookPoint = CalculateClipPoint(myInnerRadius - myBorderThicknessBias,
              -stemInnerRadius + myBorderThickness, anchor), true, false);
            // The mirrored hook is checked the same way, so maxBendingRadius ends at the smaller
            // of the two heights and the 40-pixel start.
            bottomHookHeight = Math.Abs(bottomHookPoint.Y - anchor.Y);
            if (bottomHookHeight < maxBendingRadius)
            {
              maxBendingRadius = bottomHookHeight;
            }
          }
          clipGeometry = casingClip;
        }
        // readjust the displayed lateral pipe external materials if 
        // the side track well is a subset to the main wellbore 
        foreach (UIElement external in tubularString.ExternalMaterials)
        {
          // External materials of the string get the same clip, so the cement and fill around the
          // lateral are cut along the same line.
          external.Clip = clipGeometry;
        }

        tubularString.Clip = clipGeometry;
      }
    }

    /// <summary>
    /// Describes the the <see cref="SideTrack"/> rendering process.
    /// </summary>
    /// <remarks>
    /// Labeled vertices on diagram show which StreamGeometry method is invoked at the indicated points.
    /// <code>
    /// <![CDATA[
    ///         ---------.
    ///         |        | -----------.
    ///         |   1    |      2     |
    ///  arrow  |         ------------' 
    /// ------->|  hidden render
    /// ------->|  visible render
    ///  3      |         ------------.
    ///         |        | -----------' 
    ///         |   4    |      5     |
    ///         ----------'
    /// ]]>
    /// </code>
    /// </remarks>
    protected override Drawing CalculateDrawing()
    {
      // The clip pass has to run before drawing, because it refreshes maxBendingRadius and the
      // string clips for this layout.
      SetCasingClip();
      DrawingGroup drawingGroup = new DrawingGroup();

      // This local wall thickness is the radial width in pixels, capped at 4. The class constant
      // of the same name stays the separate 5-pixel drop at the right end.
      double bendOffset = Math.Min(4, Wellbore.Transform.ToDeltaXWellbore(OuterRadius - InnerRadius));
      Rect state = new Rect(Bounds.Size);

      StreamGeometry stemGeometry = new StreamGeometry();
      // Only the vertical view gets shapes. Any other view returns an empty group, and
      // arrowGeometry then keeps whatever the last vertical render left.
      if (Wellbore.View == WellboreView.Vertical)
      {
        using (StreamGeometryContext geometryContext = stemGeometry.Open())
        {
          geometryContext.BeginFigure(new Point(state.Left, state.Top), true, true);       // #1
          geometryContext.LineTo(new Point(state.Left + bendOffset, state.Top), true, true);  // #2
          // The right edge is lowered by SideTrack.bendOffset, which gives the stem its downward
          // kink. Example: with a 20-pixel width, the right end sits 5 pixels below the left.
          geometryContext.LineTo(new Point(state.Right, state.Top + SideTrack.bendOffset), true, true);    // #3
          geometryContext.LineTo(new Point(state.Right, state.Bottom + SideTrack.bendOffset), true, true); // #4
          geometryContext.LineTo(new Point(state.Left + bendOffset, state.Bottom), true, true); // #5
          geometryContext.LineTo(new Point(state.Left, state.Bottom), true, true);        // #6
        }
        // The stem is filled and stroked with FillBrush. The wall outlines drawn next then show on
        // top of a solid body.
        drawingGroup.Children.Add(new GeometryDrawing(FillBrush,
          new Pen(FillBrush, BorderThickness), stemGeometry));

        pipeGeometry = new StreamGeometry();
        using (StreamGeometryContext geometryContext = ((StreamGeometry)pipeGeometry).Open())
        {
          geometryContext.BeginFigure(new Point(state.Left, state.Top), 
            true, true);               // #1 
          geometryContext.LineTo(new Point(state.Left + bendOffset, state.Top),
            true, true);      // #2
          geometryContext.LineTo(new Point(state.Right, state.Top + SideTrack.bendOffset),
            true, true);       // #3
          geometryContext.LineTo(new Point(
              state.Right, state.Top + SideTrack.bendOffset + bendOffset), 
              true, true);    // #4
          geometryContext.LineTo(new Point(
            state.Left + bendOffset, state.Top + bendOffset),
            true, true);  // #5
          geometryContext.LineTo(new Point(state.Left, state.Top + bendOffset),
            true, true);      // #6

          // The second figure mirrors the first along the bottom edge. Each strip is as thick as
          // the local bendOffset, so the two walls keep the same thickness.
          geometryContext.BeginFigure(new Point(state.Left, state.Bottom - bendOffset),
            true, true);        // #7
          geometryContext.LineTo(
            new Point(state.Left + bendOffset, state.Bottom - bendOffset), 
            true, true);   // #8
          geometryContext.LineTo(
            new Point(state.Right, state.Bottom + SideTrack.bendOffset - bendOffset), 
            true, true);    // #9
          geometryContext.LineTo(new Point(
            state.Right, state.Bottom + SideTrack.bendOffset), true, true);     // #10
          geometryContext.LineTo(
            new Point(state.Left + bendOffset, state.Bottom), true, true);   // #11
          geometryContext.LineTo(new Point(state.Left, state.Bottom), 
            true, true);        // #12
        }
        drawingGroup.Children.Add(new GeometryDrawing(Background, BorderPen, pipeGeometry));

        double arrowHeight = Math.Min(2, Bounds.Height / 15);
        // The arrow is drawn only when Bounds.Height is over 15. Example: height 30 gives min(2,
        // 2) = 2, so shaft edges sit ±2 from the center, the shaft runs 8 pixels, the head spans
        // ±6 and the tip reaches 16.
        if (arrowHeight > 1)
        {
          double verticalCenter = (state.Top + state.Bottom) / 2;

          // the SideTrack's perforation arrow is not included in its bounds rectangle
          // so it won't draw correctly unless blank guidelines are added (see OnRender)
          arrowGeometry = new StreamGeometry();

          using (StreamGeometryContext geometryContext = ((StreamGeometry)arrowGeometry).Open())
          {
            geometryContext.BeginFigure(new Point(
              state.Left, verticalCenter - arrowHeight), true, true);          // #1
            geometryContext.LineTo(new Point(
              state.Left + 4 * arrowHeight, verticalCenter - arrowHeight), 
              true, true);    // #2
            geometryContext.LineTo(new Point(state.Left + 4 * arrowHeight, 
              verticalCenter - 3 * arrowHeight), true, true);   // #3
            geometryContext.LineTo(new Point(state.Left + 8 * arrowHeight, 
              verticalCenter), true, true);    // #4
            geometryContext.LineTo(new Point(state.Left + 4 * arrowHeight, verticalCenter + 
              3 * arrowHeight), true, true);   // #5
            geometryContext.LineTo(new Point(state.Left + 4 * arrowHeight, 
              verticalCenter + arrowHeight), true, true);    // #6
            geometryContext.LineTo(new Point(state.Left, verticalCenter + arrowHeight), 
              true, true);        // #7
          }

          // add a slight slope to the arrow (it looks better)
          arrowGeometry.Transform =
            new RotateTransform(
              Math.Atan2(SideTrack.bendOffset, state.Width) * 180.0 / Math.PI,
              state.Left,
              verticalCenter);

          drawingGroup.Children.Add(new GeometryDrawing(
            ArrowBrush, BorderPen, arrowGeometry));
        }
      }
      return drawingGroup;
    }

    protected override void OnMouseDown(MouseButtonEventArgs e)
    {
      // The hit test uses the bounding box of the arrow after tubular-string offsets, not its
      // exact outline. Clicks near the tip corners therefore also navigate.
      if(arrowGeometry != null)
        if (ApplyTubularStringOffsets(
          (Geo) arrowGeometry).Bounds.Contains(e.GetPosition(this)))
        {
          if (sideTrackWellbore != null)
          {
            // A click on the arrow opens the linked lateral wellbore and marks the event handled.
            // Without a linked wellbore the click passes through.
            Wellbore.RaiseNavigationEvent(sideTrackWellbore);
            e.Handled = true;
          }
        }

      base.OnMouseDown(e);
    }

    protected override void OnMouseEnter(MouseEventArgs e)
    {
      // The values are saved on each enter, so the restore in OnMouseMove and OnMouseLeave brings
      // back what was set before the hover began.
      originalCursor = Cursor;
      originalToolTip = ToolTip;

      base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
      Cursor = originalCursor;
      ToolTip = originalToolTip;

      base.OnMouseLeave(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      // The same offset-adjusted arrow bounds as in OnMouseDown decide hover. The hand cursor and
      // tooltip then appear exactly where a click would navigate.
      if (arrowGeometry != null && ApplyTubularStringOffsets(
          (Geo) arrowGeometry).Bounds.Contains(e.GetPosition(this)))
      {
        Cursor = Cursors.Hand;
        ToolTip = toolTipText;
      }
      else
      {
        Cursor = originalCursor;
        ToolTip = originalToolTip;
      }

      base.OnMouseMove(e);
    }
  }
};
