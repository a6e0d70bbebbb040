using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
  /// <summary>
  /// Transformation between two coordinate spaces: Radial x Depth (world) and viewport.
  /// </summary>
  public class WellboreTransform
  {
    /// <summary>
    /// When the top of the wellbore is not inclined, we don't want the
    /// separation on the trajectory view from the main wellbore.
    /// The received value is the amount in pixels to have more information
    /// in trajectory view on top and bottom of the section.
    /// </summary>
    private const int xTrajectoryViewInflate = 20;
    /// <summary>
    /// The inflate is 20 pixels at the top and 30 at the bottom, applied around the viewport before
    /// tessellation.
    /// </summary>
    private const int xTrajectoryViewInflateBottom = 30;

    /// <summary>
    /// The full viewport for rendering radial x depth.
    /// </summary>
    private Rect rcVP;

    /// <summary> The size of a drawing area where images are 'stretched' and clipped.</summary>
    private Rect rcView;

    /// <summary> Defines world co-ordinate space Left (radial offset).</summary>
    private double xWmin;

    /// <summary> Defines world co-ordinate space Right (radial offset). </summary>
    private double xWmax;

    /// <summary> Defines world co-ordinate space y Top (view depth). </summary>
    private double yWmin;

    /// <summary> Defines world co-ordinate space y Bottom (view depth). </summary>
    private double yWmax;

    /// <summary>
    /// Defines world co-ordinate space y Top (depth). It's the "master" depth that should
    /// be used for calculation. If that value changes, YWmin should be updated.
    /// </summary>
    private double depthWmin;

    /// <summary>
    /// Defines world co-ordinate space y Bottom (depth). It's the "master" depth that should
    /// be used for calculation. If that value changes, YWmax should be updated.
    /// </summary>
    private double depthWmax;

    /// <summary>
    /// Mapping of main depths to view depths.
    /// </summary>
    private DepthMappingCollection depthMapping;
    /// <summary>
    /// This is null until the first tessellation; the lookup methods check for that.
    /// </summary>
    private List<Transform2DTriangle> transform2DTriangles;

    /// <summary>
    /// Occurs when transformation has changed.
    /// </summary>
    public event EventHandler Changed;

    /// <summary>
    /// Initializes a new instance of the <see cref="WellboreTransform"/> class.
    /// </summary>
    internal WellboreTransform()
    {
      this.rcView = new Rect(0, 0, 500, 500);
    }


    /// <summary> Gets or sets the full viewport for rendering radial x depth. </summary>
    public Rect Viewport
    {
      get
      {
        return this.rcVP;
      }

      internal set
      {
        this.rcVP = value;
      }
    }

    /// <summary>
    /// Gets or sets the depth mapping collection used by this transform.
    /// Other transfer functions depend on this one to calculate.
    /// </summary>
    internal DepthMappingCollection DepthMapping
    {
      get
      {
        return this.depthMapping;
      }

      set
      {
        this.depthMapping = value;
        // The view depths are derived from the master depths, so changing the mapping must
        // recompute them.
        this.yWmin = ConvertToViewDepth(this.depthWmin);
        this.yWmax = ConvertToViewDepth(this.depthWmax);
      }
    }

    /// <summary> Gets or sets the size of the drawing area where images are 'stretched' and clipped.</summary>
    public Rect ViewRect
    {
      get
      {
        return this.rcView;
      }

      set
      {
        this.rcView = value;
      }
    }

    /// <summary> Gets the 2D triangles describing the trajectory projections. </summary>
    internal List<Transform2DTriangle> TransformTriangles2D
    {
      get
      {
        return transform2DTriangles;
      }
    }

    /// <summary>
    /// Converts view depth to wellbore depth
    /// </summary>
    /// <param name="viewDepth"> The view depth.</param>
    /// <returns> The converted depth. </returns>
    internal double ConvertToDepth(double viewDepth)
    {
      // With fewer than two entries there is no segment to interpolate, so depth and view depth
      // are the same.
      if (depthMapping == null || depthMapping.Count < 2)
      {
        return viewDepth;
      }

      int index = 0;

      // This finds the first entry above viewDepth. It assumes entries are sorted by ViewDepth.
      while (index < depthMapping.Count && viewDepth >= depthMapping[index].ViewDepth)
      {
        index++;
      }

      // Values below the first entry or above the last are extrapolated from the first or last
      // segment instead of being clamped.
      if (index == 0)
      {
        index++;
      }

      if (index == depthMapping.Count)
      {
        index--;
      }

      double depthDiff = depthMapping[index].ViewDepth - depthMapping[index - 1].ViewDepth;
      // A zero-length segment has no slope, so its upper entry's depth is returned.
      if (depthDiff == 0)
      {
        return depthMapping[index].Depth;
      }

      double depthDivision =
          (depthMapping[index].Depth - depthMapping[index - 1].Depth) / depthDiff;

      // Linear interpolation: between (view 0, depth 100) and (view 50, depth 300), view 25 gives
      // 100 + 4*25 = 200.
      return depthMapping[index - 1].Depth +
              (depthDivision * (viewDepth - depthMapping[index - 1].ViewDepth));
    }

    /// <summary>
    /// Converts a depth to the filtered coordinate space.
    /// </summary>
    /// <param name="actualDepth"> The actual depth.</param>
    /// <returns> The converted depth. </returns>
    internal double ConvertToViewDepth(double actualDepth)
    {
      if (depthMapping == null || depthMapping.Count < 2)
      {
        return actualDepth;
      }

      int index = 0;

      // This is the mirror of ConvertToDepth and expects the entries sorted by Depth.
      while (index < depthMapping.Count && actualDepth >= depthMapping[index].Depth)
      {
        index++;
      }

      if (index == 0)
      {
        index++;
      }

      if (index == depthMapping.Count)
      {
        index--;
      }

      double depthDiff = depthMapping[index].Depth - depthMapping[index - 1].Depth;

      if (depthDiff == 0)
      {
        return depthMapping[index].ViewDepth;
      }

      double depthDivision =
          (depthMapping[index].ViewDepth - depthMapping[index - 1].ViewDepth) / depthDiff;

      return depthMapping[index - 1].ViewDepth +
              (depthDivision * (actualDepth - depthMapping[index - 1].Depth));
    }

    /// <summary>
    /// Sets the world coordinates for radial offset and depth
    /// </summary>
    /// <param name="dXWmin"> The Left radial offset</param>
    /// <param name="dYWmin"> The Top depth</param>
    /// <param name="dXWmax"> The Right radial offset </param>
    /// <param name="dYWmax"> The Bottom depth.</param>
    internal void SetWorldCoords(double dXWmin, double dYWmin, double dXWmax, double dYWmax)
    {
      this.xWmin = dXWmin;
      this.xWmax = dXWmax;
      this.depthWmin = dYWmin;
      this.depthWmax = dYWmax;
      // The view depths must be recomputed whenever the world range or the mapping changes.
      this.yWmin = ConvertToViewDepth(depthWmin);
      this.yWmax = ConvertToViewDepth(depthWmax);
    }

    /// <summary> Gets the world Left coordinate (minimum radial offset). </summary>
    internal double RadialMin
    {
      get
      {
        return this.xWmin;
      }
    }

    /// <summary> Gets the world Right coordinate (maximum radial offset). </summary>
    internal double RadialMax
    {
      get
      {
        return this.xWmax;
      }
    }

    /// <summary> Gets the world Top coordinate (minimum depth). </summary>
    internal double DepthMin
    {
      get
      {
        return this.depthWmin;
      }
    }

    /// <summary> Gets the world Bottom coordinate (maximum depth). </summary>
    internal double DepthMax
    {
      get
      {
        return this.depthWmax;
      }
    }

    /// <summary>
    /// Transforms an x coordinate from viewport to wellbore radial offset.
    /// </summary>
    /// <param name="x"> The x coordinate to transform. </param>
    /// <returns>
    /// The radial offset.
    /// </returns>
    public double ToRadialOffset(double x)
    {
      double width = this.rcVP.Width;
      double actualX = x - this.rcVP.Left;
      // A zero-width viewport maps every x to 0 rather than dividing by zero.
      if (width != 0)
      {
        return actualX / width * (this.xWmax - this.xWmin) + this.xWmin;
      }

      return 0;
    }

    /// <summary>
    /// X distance relative to the origin (zero radial offset).
    /// </summary>
    /// <param name="xDistance"> The x distance, in viewport units.</param>
    /// <returns> The radial distance. </returns>
    public double ToRadialDistance(double xDistance)
    {
      // Taking the difference from x = 0 removes xWmin; with a viewport of width 100 over -5..5, a
      // distance of 10 gives 1.
      double originRadialOffset = ToRadialOffset(0);
      return Math.Abs(ToRadialOffset(xDistance) - originRadialOffset);
    }

    /// <summary>
    /// Transforms a y coordinate from viewport to depth.
    /// </summary>
    /// <param name="y"> The y coordinate to transform. </param>
    /// <returns>
    /// The depth.
    /// </returns>
    public double ToDepth(double y)
    {
      double height = this.rcVP.Height;
      double actualY = y - this.rcVP.Top;
      if (height != 0)
      {
        double viewDepth = actualY / height * (this.yWmax - this.yWmin) + this.yWmin;
        return ConvertToDepth(viewDepth);
      }

      // A zero-height viewport returns y unchanged, with no depth conversion.
      return y;
    }

    /// <summary>
    /// Transforms a radial offset to X coordiantes in window.
    /// </summary>
    /// <param name="radialOffset"> The radial offset. </param>
    /// <returns> The X coordinate in window space.</returns>
    public double ToXWellbore(double radialOffset)
    {
      // There is no guard here; equal xWmin and xWmax give an infinite or NaN result.
      return (radialOffset - this.xWmin) / (this.xWmax - this.xWmin) * this.rcVP.Width + this.rcVP.Left;
    }

    /// <summary>
    /// Transforms a radial distance to diference in X in window coordinates.
    /// </summary>
    /// <param name="radialDistance"> The radial offset. </param>
    /// <returns> The difference to the X coordinate in window space.</returns>
    public double ToDeltaXWellbore(double radialDistance)
    {
      return (radialDistance) / (this.xWmax - this.xWmin) * this.rcVP.Width;
    }

    /// <summary>
    /// Transforms a depthinto a Y coordinate in window space.
    /// </summary>
    /// <param name="depth"> The depth. </param>
    /// <returns>The Y coordinate in window space.</returns>
    public double ToYWellbore(double depth)
    {
      depth = ConvertToViewDepth(depth);
      double xWDiv = this.yWmax - this.yWmin;
      double result = 0;

      // An empty or inverted view depth range maps every depth to 0.
      if (xWDiv > 0)
      {
        result = (depth - this.yWmin) / xWDiv * this.rcVP.Height + this.rcVP.Top;
      }

      return result;
    }

    /// <summary>
    /// Converts a world point (radial offset, depth) to wellbore view coordinates.
    /// </summary>
    /// <param name="pointWorld"> The world point. </param>
    /// <returns>The point in the wellbore view.</returns>
    public Point ToWellbore(Point pointWorld)
    {
      return new Point(this.ToXWellbore(pointWorld.X), this.ToYWellbore(pointWorld.Y));
    }

    /// <summary>
    /// Converts a point in the wellbore view to world coordinates (radial offset, depth).
    /// </summary>
    /// <param name="pointWellbore"> The point in the wellbore view. </param>
    /// <returns>The world point.</returns>
    public Point ToWorld(Point pointWellbore)
    {
      return new Point(this.ToRadialOffset(pointWellbore.X), this.ToDepth(pointWellbore.Y));
    }

    #region Tesselation

    /// <summary>
    /// Tesselate the trajectory. Creates a mesh containing all visible triangles from this trajectory
    /// transformed with the inclination for the inverse view.
    /// </summary>
    /// <param name="step">The step to create triangle meshes, where bounding rects are translated and rotated per such 'thickness'.</param>
    /// <param name="trajectory">The trajectory to tesselate</param>
    internal void Tesselate(Trajectory trajectory, double step)
    {
      TesselateInternal(trajectory, null, step);
    }

    internal void TesselateSidetrack(SideTrack anchor, double step)
    {
      // Need a 2d conversion of the vertical trajectory first
      TesselateInternal(anchor.ViewTrajectory, anchor, step);
    }

    /// <summary>
    /// Remove triangles that have the same inclination from the top level of the 3D view.
    /// </summary>
    internal void OptimizeTesselation(bool allowRectangles)
    {
      // Organize triangles in triangle pairs (match transformed with untransformed)

      // Group a set of triangles with the same transform, and remove the extra info.
      // Add the geometry with a combined rect.

      int c = transform2DTriangles.Count / 4;
      bool[] hasTransform = new bool[c];
      for (int i = 0; i < hasTransform.Length; i++)
      {
        bool containsTransform = true;
        for (int j = 0; containsTransform && j < 4; j++)
        {
          // Each group of four consecutive triangles, as AddTriangles writes them, counts as
          // transformed only if all four have a transform.
          containsTransform &= transform2DTriangles[i * 4 + j].Transform != null;
        }

        hasTransform[i] = containsTransform;
      }

      int index = 0;
      while (index < transform2DTriangles.Count)
      {
        // hasTransform is indexed by the original group of four even after removals below, so the
        // test drifts once triangles are removed.
        if (hasTransform[index / 4])
        {
          if ((index + 4) >= transform2DTriangles.Count || (hasTransform[(index + 4) / 4]
              && transform2DTriangles[index].Inclination == transform2DTriangles[index + 4].Inclination))
          {
            // Merging starts only where the inclination continues from the previous triangle, so
            // bends are never flattened.
            if (index == 0 || transform2DTriangles[index].Inclination == transform2DTriangles[index - 1].Inclination)
            {
              Rect rec = transform2DTriangles[index].Geometry.Bounds;

              // Add all next triangles to the geometry. Stop and start new geometry when
              // finds a triangle with a Transform or different inclination.
              if (allowRectangles)
              {
                while (index < (transform2DTriangles.Count - 1) &&
                    hasTransform[(index + 1) / 4] &&
                    transform2DTriangles[index].Inclination == transform2DTriangles[index + 1].Inclination)
                {
                  rec = Rect.Union(rec, transform2DTriangles[index + 1].Geometry.Bounds);
                  transform2DTriangles.RemoveAt(index + 1);
                }
              }
              else
              {
                // In triangle mode the first triangle is kept, and the rest of the run is merged
                // into the one after it, so the pair at index - 1 and index can become two halves
                // of the union rect.
                index++;
                while (index < (transform2DTriangles.Count - 1) &&
                    hasTransform[(index + 1) / 4] &&
                    transform2DTriangles[index].Inclination == transform2DTriangles[index + 1].Inclination)
                {
                  rec = Rect.Union(rec, transform2DTriangles[index + 1].Geometry.Bounds);
                  transform2DTriangles.RemoveAt(index + 1);
                }
              }

              if (allowRectangles)
              {
                // Rectangle mode drops Points, so these entries are unusable by the mesh builder,
                // which reads Points.
                transform2DTriangles[index].Geometry = new RectangleGeometry(rec);
                transform2DTriangles[index].Points = null;
              }
              else
              {
                transform2DTriangles[index - 1].Points = new Point[] { rec.TopLeft, rec.BottomLeft, rec.TopRight };
                transform2DTriangles[index - 1].Geometry = CreateTriangleGeometry(transform2DTriangles[index - 1].Points);
                transform2DTriangles[index].Points = new Point[] { rec.TopRight, rec.BottomLeft, rec.BottomRight };
                transform2DTriangles[index].Geometry = CreateTriangleGeometry(transform2DTriangles[index].Points);
              }

              // Go to next triangle pair
              index++;
              continue;
            }
          }
        }

        // Go to next triangle pair
        index += 4;
      }

      // Remove back faces without a transform
      index = 0;
      // Triangles whose transform was singular are dropped, so every remaining entry has a
      // non-null Transform, which the lookup methods rely on.
      while (index < transform2DTriangles.Count)
      {
        if (transform2DTriangles[index].Transform == null)
        {
          transform2DTriangles.RemoveAt(index);
        }
        else
        {
          index++;
        }
      }
    }

    private void TesselateInternal(Trajectory traj, SideTrack anchor, double step)
    {
      // The list is replaced, not cleared, so earlier references keep the old triangles.
      transform2DTriangles = new List<Transform2DTriangle>();

      // Inflate a little the view rect so that the trajectory view
      // has more info on top and bottom
      Rect viewRect = Viewport;
      viewRect.Inflate(xTrajectoryViewInflate, xTrajectoryViewInflateBottom);

      // Create list of triangles in non-inclined position
      Matrix matrix = Matrix.Identity;

      double xAxis = this.ToXWellbore(0);
      double yTop = viewRect.Top;
      // Despite its name, this starts as the depth at the top of the inflated view; the walk goes
      // downward from there.
      double mdBottom = this.ToDepth(viewRect.Top);

      // Rotates by inclination
      Point rotateOrigin = viewRect.TopRight;
      double currentAngle = traj.GetInclinationFromMD(mdBottom);

      if (anchor != null)
      {
        double anchorAngle = anchor.OffsetAngle;

        // A sidetrack starts from where the anchor point sits in the parent wellbore's trajectory
        // view.
        rotateOrigin = anchor.Wellbore.Transform.ToTrajectoryViewFromWellbore(anchor.AnchorPoint);
        matrix.Translate(rotateOrigin.X - xAxis, rotateOrigin.Y);
        matrix.RotateAt(-anchorAngle, rotateOrigin.X, rotateOrigin.Y);

        // First tesselate the bending section.
        double radius = anchor.MaxBendingRadius;
        double y = ToYWellbore(anchor.SideTrackKickoffDepth);

        LineGeometry trajectoryTop = new LineGeometry(new Point(xAxis, y - radius), new Point(xAxis + 1, y - radius));
        LineGeometry rotatedTrajectory = new LineGeometry(new Point(xAxis, y + radius), new Point(xAxis + 1, y + radius));
        rotatedTrajectory.Transform = new RotateTransform(-anchor.KickoffAngle, xAxis, y);

        // Since rotate is not possible, we need to find the basic matrix that
        // transforms the trajectory to the top
        Point p = DrawingHelper.CalculateLineIntersection(trajectoryTop, rotatedTrajectory);

        // Tesselation
        int slices = (int)Math.Ceiling((2 * radius + 0.1) / step);
        double l = (2 * radius / slices);
        double angle = anchor.KickoffAngle / slices;

        double incl = 0;

        // Height until the bending section (top)
        double yUpper = ToYWellbore(anchor.SideTrackAnchorDepth);
        double height = y - radius - yUpper;
        // The straight part between the anchor and the start of the bend is added only if its
        // height is positive.
        if (!DoubleUtil.LessThanOrClose(height, 0))
        {
          // This piece of rect that is not bent
          // The y axis for the transform 0 is on the beginning of the
          // triangle division.
          AddTriangles(matrix, matrix,
              new Rect(viewRect.Left, yUpper, viewRect.Width, height), default(Point), anchorAngle, 0);
        }

        for (int i = 0; i < slices; i++)
        {
          Rect triangles = new Rect(viewRect.Left, y - radius + i * l, viewRect.Width, l);

          // We cannot draw beyond the kickoff angle, so we must divide
          // this triangle more.

          // First try to see if a triangle X crosses KickoffAngle
          if (triangles.Right > p.X && triangles.Left < p.X)
          {
            triangles.Width = (p.X - viewRect.Left);
          }

          // If triangle X crosses another vertical line, then we need to
          // divide it.
          if (triangles.Right > p.X && triangles.Left < p.X)
          {
            triangles.X = p.X;
            triangles.Width = (viewRect.Right - triangles.X);
          }

          Matrix topTransform = matrix;
          // Each slice's top edge is turned by the inclination reached so far and its bottom edge
          // by one more step, both about the intersection point.
          topTransform.RotateAtPrepend(-incl, p.X, p.Y);
          topTransform.TranslatePrepend(0, -(triangles.Top - p.Y));

          Matrix bottomTransform = matrix;
          bottomTransform.RotateAtPrepend(-incl - angle, p.X, p.Y);
          bottomTransform.TranslatePrepend(0, -(triangles.Bottom - p.Y));

          AddTriangles(topTransform, bottomTransform, triangles, default(Point), incl + anchorAngle, angle);

          incl += angle;
        }

        // After the bend, the main walk restarts below it, with the inclination set to the kickoff
        // plus offset angle.
        yTop = this.ToYWellbore(anchor.SideTrackKickoffDepth) + radius;
        mdBottom = this.ToDepth(yTop);
        rotateOrigin = anchor.Wellbore.Transform.ToTrajectoryViewFromWellbore(anchor.KickoffPoint);

        matrix = Matrix.Identity;
        matrix.Translate(rotateOrigin.X - xAxis, rotateOrigin.Y - radius - height);

        currentAngle = anchor.KickoffAngle + anchor.OffsetAngle;
      }

      if (currentAngle > 0)
      {
        matrix.RotateAt(-currentAngle, rotateOrigin.X, rotateOrigin.Y);
      }

      int dIndex = 0;
      int tDepth = 0;
      int tDepthCount = traj.Stations.Count;

      // Stations above the start depth are skipped; the index stops at the last station so it
      // never runs past the end.
      while (tDepth + 1 < tDepthCount && traj.Stations[tDepth].MD < mdBottom)
      {
        tDepth++;
      }

      bool noDepthMapping = (depthMapping == null) || (depthMapping.Count == 0);

      while (!noDepthMapping && dIndex < depthMapping.Count
          && depthMapping[dIndex].Depth < mdBottom)
      {
        dIndex++;
      }

      noDepthMapping = noDepthMapping || dIndex == depthMapping.Count;

      bool finished = false;
      // The loop ends when the next candidate depth stops advancing, meaning stations, mapping and
      // start depth are all used up.
      double previousDepthTest = double.NegativeInfinity;
      while (!finished)
      {
        double depthTraj = (tDepthCount == 0) ? this.ToDepth(viewRect.Bottom) : traj.Stations[tDepth].MD;
        double depth2 = noDepthMapping ? depthTraj : depthMapping[dIndex].Depth;
        double tMin = Math.Min(mdBottom, Math.Min(depthTraj, depth2));

        if (previousDepthTest == tMin)
        {
          finished = true;
        }
        previousDepthTest = tMin;

        if (tMin == depthTraj) // New inclination
        {
          if (tDepth + 1 < tDepthCount)
            tDepth++;
        }

        if (tMin == mdBottom)
        {
          // The start depth is used as a breakpoint only once.
          mdBottom = double.MaxValue;
        }

        double newAngle = traj.GetInclinationFromMD(tMin);
        if (!noDepthMapping && tMin == depth2)
        {
          if (depthMapping[dIndex].IsNoBending)
          {
            // A no-bending mapping entry keeps the current angle, so a compressed depth range adds
            // no rotation.
            newAngle = currentAngle;
          }

          if (dIndex + 1 < depthMapping.Count)
          {
            dIndex++;
          }
        }

        double yBottom = ToYWellbore(tMin);
        if (yBottom > viewRect.Bottom || finished)
        {
          yBottom = viewRect.Bottom;
          finished = true;
        }

        double diffAngle = newAngle - currentAngle;
        double diffHeight = yBottom - yTop;
        // Short spans are merged into the next one unless they end at a mapping entry or at the
        // view bottom.
        if (diffHeight > step || tMin == depth2 || finished)
        {
          // The divisions grow with how far the view width swings; for a width of 400, a 30-degree
          // change and a step of 10, that is ceil(200.1/10) = 21.
          int divisions = (int)Math.Ceiling(
              (viewRect.Width * Math.Abs(Math.Sin(diffAngle * Math.PI / 180)) + 0.1) / step);

          double divAngle = diffAngle / divisions;
          double fatia = diffHeight / divisions;

          // A zero or negative height produces no division, which stops an inverted span from
          // adding triangles.
          for (int i = 0; i < divisions && fatia > 0; i++)
          {
            // The extra half pixel overlaps neighbouring strips to hide seams between them.
            Rect division = new Rect(viewRect.Left, yTop + (i * fatia), viewRect.Width, fatia + 0.5);

            // Based on sign of diffAngle, we need to
            // adjust the rotate axis not to lose too much width
            Point p = (divAngle < 0) ? division.TopLeft : division.TopRight;

            if (divAngle != 0)
            {
              // The pivot is moved toward the axis, but no further than the strip height allows
              // for the angle, which limits how much width the turn loses.
              double maximumRound = division.Height / Math.Abs(Math.Sin(divAngle * Math.PI / 180)) - 2;
              p.X = (divAngle <= 0) ? Math.Min(xAxis, division.Left + maximumRound) :
                                      Math.Max(xAxis, division.Right - maximumRound);
            }

            Matrix topTransform = matrix;
            Matrix bottomTransform = matrix;
            bottomTransform.RotateAtPrepend(-divAngle, p.X, p.Y);
            // Rotate the base transform to the current trajectory for the next loop iteration
            AddTriangles(topTransform, bottomTransform, division, default(Point), currentAngle, divAngle);
            currentAngle += divAngle;
            // Each strip's bottom transform becomes the next strip's top, so neighbouring strips
            // meet without gaps.
            matrix = bottomTransform;
          }

          yTop = yBottom;
        }
      }
    }

    /// <summary>
    /// Create a warped matrix.
    /// </summary>
    /// <param name="current">The current matrix.</param>
    /// <param name="p1">The first point of the quad in untransformed image.</param>
    /// <param name="p2">The second point of the quad in untransformed image.</param>
    /// <param name="p2Warp">The second point that represents the location that p2 will warp after the translate.</param>
    /// <returns>The resulting matrix.</returns>
    private static Matrix CalculateWarpMatrix(Matrix current, Point p1, Point p2, Point p2Warp)
    {
      double deltaWarp = p2Warp.Y - p1.Y;
      double yScale = deltaWarp / (p2.Y - p1.Y);
      double skew = Math.Atan2(p2Warp.X - p2.X, deltaWarp) * 180 / Math.PI;

      current.TranslatePrepend(p1.X, p1.Y);
      current.SkewPrepend(skew, 0);
      current.TranslatePrepend(-p1.X, -p1.Y);
      current.ScaleAtPrepend(1, yScale, p1.X, p1.Y);

      return current;
    }

    #endregion Tesselation

    /// <summary>
    /// Transformation used to transform points in trajectory view to
    /// the equivalent in the wellbore.
    /// </summary>
    /// <param name="y">Y in trajectory and wellbore view</param>
    /// <returns>Transformation from the trajectory view to the wellbore.</returns>
    internal Transform GetTrajectoryViewTransform(double y, out double inclination)
    {
      TransformGroup transform = new TransformGroup();

      Point p = new Point(ToXWellbore(0), y);
      Point p2 = ToTrajectoryViewFromWellbore(p);

      Vector v = p2 - p;

      // The angle is negated to match the rotation sign used by the tessellation.
      inclination = -GetInclinationAtYWellbore(y);

      // First step: translate from origin (0,0)
      transform.Children.Add(new TranslateTransform(v.X, v.Y));

      // Second step: rotate for the angle for this
      transform.Children.Add(new RotateTransform(inclination, p2.X, p2.Y));

      return transform;
    }

    private static StreamGeometry CreateTriangleGeometry(Point[] points)
    {
      StreamGeometry geometry = new StreamGeometry();
      using (StreamGeometryContext ctx = geometry.Open())
      {
        ctx.BeginFigure(points[0], true, true);
        ctx.LineTo(points[1], true, true);
        ctx.LineTo(points[2], true, true);
      }

      geometry.Freeze();
      return geometry;
    }

    private void AddTriangles(Matrix topTransform, Matrix bottomTransform, Rect division,
        Point rotateOrigin, double currentIncl, double inclStep)
    {
      // A Y of exactly 0 means no origin was given, and the top centre of the strip is used.
      if (rotateOrigin.Y == 0)
      {
        rotateOrigin = new Point((division.Left + division.Right) / 2, division.Top);
      }

      // Each triangle is tagged with the inclination at the bottom of its strip.
      currentIncl += inclStep;

      // The order and winding depend on the turn direction, but each strip always yields four
      // triangles, which OptimizeTesselation relies on.
      if (inclStep < 0)
      {
        AddTriangle(rotateOrigin, division.BottomRight, division.TopRight,
            topTransform, bottomTransform, topTransform, currentIncl);

        AddTriangle(rotateOrigin, division.TopLeft, division.BottomLeft,
            topTransform, topTransform, bottomTransform, currentIncl);

        AddTriangle(rotateOrigin, new Point(rotateOrigin.X, division.Bottom), division.BottomRight,
            topTransform, bottomTransform, bottomTransform, currentIncl);

        AddTriangle(rotateOrigin, division.BottomLeft, division.BottomRight,
            topTransform, bottomTransform, bottomTransform, currentIncl);
      }
      else
      {
        AddTriangle(rotateOrigin, division.TopLeft, division.BottomLeft,
            topTransform, topTransform, bottomTransform, currentIncl);

        AddTriangle(rotateOrigin, division.BottomRight, division.TopRight,
            topTransform, bottomTransform, topTransform, currentIncl);

        AddTriangle(rotateOrigin, division.BottomLeft, new Point(rotateOrigin.X, division.Bottom),
            topTransform, bottomTransform, bottomTransform, currentIncl);

        AddTriangle(rotateOrigin, new Point(rotateOrigin.X, division.Bottom), division.BottomRight,
            topTransform, bottomTransform, bottomTransform, currentIncl);
      }
    }

    private void AddTriangle(Point p1, Point p2, Point p3, Matrix m1, Matrix m2, Matrix m3, double currentIncl)
    {
      StreamGeometry geometry = new StreamGeometry();
      using (StreamGeometryContext ctx = geometry.Open())
      {
        ctx.BeginFigure(p1, true, true);
        ctx.LineTo(p2, true, true);
        ctx.LineTo(p3, true, true);
      }

      geometry.Freeze();

      Matrix transform = DrawingHelper.CalculateTriangleTransform(p1, p2, p3,
          m1.Transform(p1), m2.Transform(p2), m3.Transform(p3));

      Transform2DTriangle t2d = new Transform2DTriangle();

      // A singular mapping leaves Transform null, and that triangle is removed later by
      // OptimizeTesselation.
      if (transform.HasInverse)
      {
        Transform transformT = new MatrixTransform(transform);
        transformT.Freeze();
        t2d.Transform = transformT;
      }
      t2d.Points = new Point[] { p1, p2, p3 };
      t2d.Geometry = geometry;
      t2d.Inclination = currentIncl;

      transform2DTriangles.Add(t2d);
    }

    /// <summary>
    /// Transform a point from the trajectory view to the wellbore.
    /// </summary>
    /// <param name="point">A point on the trajectory view.</param>
    /// <returns>The transformed point in the wellbore</returns>
    internal Point ToWellboreFromTrajectoryView(Point point)
    {
      if (transform2DTriangles != null)
      {
        foreach (Transform2DTriangle t in transform2DTriangles)
        {
          // This assumes every triangle has a Transform, which holds only after
          // OptimizeTesselation has run.
          Point result = t.Transform.Inverse.Transform(point);
          if (t.Geometry.FillContains(result))
          {
            return result;
          }
        }
      }

      // A point outside every triangle is returned unchanged.
      return point;
    }

    /// <summary>
    /// Transform a point from the wellbore to the trajectory view.
    /// </summary>
    /// <param name="point">A point on the wellbore.</param>
    /// <returns>The transformed point in the trajectory view.</returns>
    internal Point ToTrajectoryViewFromWellbore(Point point)
    {
      Transform2DTriangle t2 = FindTransform2DTriangle(point);
      if (t2 == null)
      {
        return point;
      }

      return t2.Transform.Transform(point);
    }

    /// <summary>
    /// Get the current incline at a depth.
    /// </summary>
    /// <param name="y">Y in the wellbore view</param>
    /// <returns>The trajectory inclination at this point</returns>
    internal double GetInclinationAtYWellbore(double y)
    {
      Transform2DTriangle t = FindTransform2DTriangle(new Point(this.ToXWellbore(0), y));
      if (t == null)
      {
        return 0;
      }

      return t.Inclination;
    }

    /// <summary>
    /// Finds the 2D transformation triangle that contains a given point.
    /// This point lies on the wellbore view.
    /// </summary>
    /// <param name="point">The point in the wellbore view</param>
    /// <returns>The transform triangle that contains this point.</returns>
    internal Transform2DTriangle FindTransform2DTriangle(Point point)
    {
      if (transform2DTriangles != null)
      {
        // X is clamped to the tessellated band, so points far to the side still find the triangle
        // at their depth.
        point.X = Math.Max(Viewport.Left - xTrajectoryViewInflate, point.X);
        point.X = Math.Min(Viewport.Right + xTrajectoryViewInflate, point.X);
        foreach (Transform2DTriangle tTriangle in transform2DTriangles)
        {
          if (tTriangle.Geometry.FillContains(point))
          {
            return tTriangle;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Notifies listeners that this transform has changed.
    /// </summary>
    internal void NotifyChanged()
    {
      if (Changed == null)
      {
        return;
      }

      Changed(this, new EventArgs());
    }

    /// <summary>
    /// Points are in untransformed view pixels; Transform maps them into the trajectory view.
    /// </summary>
    internal class Transform2DTriangle
    {
      public Geometry Geometry;
      public Point[] Points;
      public Transform Transform;
      public double Inclination;
    }
  }
}
