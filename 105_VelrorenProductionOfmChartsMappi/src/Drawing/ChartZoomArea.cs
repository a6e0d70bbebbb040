/*
 * Lets the user draw a closed polygon on a geographic map with the mouse, zooms the map to it, and
 * tests the mapping points against it. The mouse handlers run a state machine on Figure.State. In
 * Creating, each release fixes a vertex and each move drags a rubber-band end; a double-click
 * closes the ring and calls ZoomAndSelect; in Editing, a press moves the figure to Sizing or
 * Moving until release. Screen vertices live in MousePoints and in the shared polyLine.
 * ZoomAndSelect turns the polyline into a WGS84 DbGeography polygon through GeoPointsToArea, asks
 * the view model to zoom to it, sorts mapping points against it, then clears the figure and takes
 * the polyline off the canvas. The other helpers copy polyline styling to Figure, compute a planar
 * area, and resolve selectable items to workspace entities.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
  using System;
  using System.Collections.Generic;
  using System.Data.Spatial;
  using System.Globalization;
  using System.Linq;
  using System.Text;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Shapes;

  using Behaviors;

  using Charts.Common.Extensions;
  using Charts.ViewPort;

  using Interface;

  using Model;

  using Velroren.Production.Ofm.Api;
  using Velroren.Production.Ofm.Api.PlugIn;
  using Velroren.Production.Ofm.Common.Extensions;
  using Velroren.Production.Ofm.Common.Models;

  using ViewModel;
  using Utility;
  using Velroren.Production.Ofm.Common.Utilities;


  /// <summary>
  /// Implements the ChartFigureZoomArea
  /// </summary>
  public class ChartZoomArea : ChartDrawing
  {
    /// <summary>
    /// The Spatial reference identifier (SRID) of the coordinate system for Google Maps (WGS84) points and other spatial data.
    /// </summary>
    public const int SridGoogleMaps = 4326;

    /// <summary>
    /// The Spatial reference identifier (SRID) of the coordinate system for Web coordinate system (X & Y in meters) used by Tile Maps, Bing Maps and projected based Google Map points and other spatial data.
    /// </summary>
    public const int SridCustomMap = 3857;

    #region Override Functions of Abstract Functions

    /// <inheritdoc/>
    public override bool IsShape => true;

    /// <inheritdoc/>
    protected override FigureType DrawingType => FigureType.ZoomFilter;

    #endregion

    #region Constructors

    /// <summary>
    /// ChartFigureZoomArea Constructor
    /// </summary>
    public ChartZoomArea(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
      : base(viewModel, figure, info)
    {
    }

    #endregion

    #region Mouse Event Handlers

    /// <inheritdoc/>
    public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
    {
      // Each press is dispatched on Figure.State; in None the figure is inactive, so the press is
      // left unhandled for other handlers.
      string figureState = Figure.State;

      if (figureState == FigureStateNone)
      {
        return;
      }

      if (figureState == FigureStateCreating)
      {
        // In this file DragStarted is only cleared on a double-click or on a release in another
        // state, so only the first press of a new figure reaches the setup below; later vertices
        // are added by DrawingMouseUp.
        if (DragStarted)
        {
          return;
        }

        DragStarted = true;
        startPoint = mousePoint;
        Point pt1 = startPoint;
        Point pt2 = startPoint;
        // Two copies of the press point: the first is the fixed anchor and the second is the
        // rubber-band end that DrawingMouseMove keeps replacing.
        MousePoints = new List<Point>() { pt1, pt2 };
        UpdateFigureFromDrawing();
        RenderChartDrawing();

        e.Handled = true;
      }
      else if (figureState == FigureStateCreated)
      {
        // A press on a finished figure only switches it to Editing; the next press starts a size
        // or move drag.
        Figure.State = FigureStateEditing;
        RenderChartDrawing();

        e.Handled = true;
      }
      else if (figureState == FigureStateEditing)
      {
        if (DragStarted)
        {
          return;
        }

        DragStarted = true;
        startPoint = mousePoint;
        MousePointsToStartPoints();
        // GetRectIndex gives the index of the grabbed vertex handle, or a negative value when the
        // press is elsewhere; a handle press goes to Sizing with that index, any other press moves
        // the whole shape.
        dragRectIndex = GetRectIndex(e);
        Figure.State = dragRectIndex >= 0 ? FigureStateSizing : FigureStateMoving;
        RenderChartDrawing();
        e.Handled = true;
      }
      else if (figureState == FigureStateSizing)
      {
        if (DragStarted)
        {
          return;
        }

        // A press while already Sizing or Moving restarts the drag from the new press point
        // without changing state.
        DragStarted = true;
        startPoint = mousePoint;
        MousePointsToStartPoints();
        dragRectIndex = GetRectIndex(e);
        RenderChartDrawing();
        e.Handled = true;
      }
      else if (figureState == FigureStateMoving)
      {
        if (DragStarted)
        {
          return;
        }

        DragStarted = true;
        startPoint = mousePoint;
        MousePointsToStartPoints();
        RenderChartDrawing();
        e.Handled = true;
      }
    }

    /// <inheritdoc/>
    public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
    {
      // The cursor is updated on every move, even when no drag is active.
      SetPolylineCursor();

      if (DragStarted)
      {
        switch (Figure.State)
        {
          case FigureStateCreating:
            if (!DragStarted)
            {
              break;
            }

            Point point = mousePoint;
            // The last point is the rubber-band end, so replacing it makes only the open segment
            // follow the cursor while fixed vertices stay put.
            MousePoints.RemoveAt(MousePoints.Count - 1);
            MousePoints.Add(point);
            UpdateMousePoints();
            MousePointsToOfmPoints();
            RenderChartDrawing();
            e.Handled = true;
            break;
          case FigureStateSizing:
            {
              Point pt = mousePoint;
              // An index of -1 means no handle was grabbed; nothing changes, but the move is still
              // marked handled.
              if (dragRectIndex != -1)
              {
                // The first and last entries are the same vertex of the closed ring, so both move
                // together; moving only one would open the polygon.
                if (dragRectIndex == 0
                    || dragRectIndex == MousePoints.Count - 1)
                {
                  MousePoints[0] = pt;
                  MousePoints[MousePoints.Count - 1] = pt;
                }
                else
                {
                  MousePoints[dragRectIndex] = pt;
                }

                RenderChartDrawing();
              }

              e.Handled = true;
              break;
            }
          case FigureStateMoving:
            // MoveFigure shifts the whole shape for the current cursor position, and the drawing
            // is redrawn at each step.
            MoveFigure(e, mousePoint);
            RenderChartDrawing();
            e.Handled = true;
            break;
          case FigureStateNone:
            break;
          default:
            break;
        }

        e.Handled = true;
      }
    }

    /// <inheritdoc/>
    public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
    {
      string figureState = Figure.State;

      if (figureState == FigureStateNone)
      {
        return;
      }

      if (figureState == FigureStateCreating)
      {
        Point point = mousePoint;
        // A release fixes the current vertex: the rubber-band end is replaced by the release point
        // and a second copy is appended as the new rubber-band end. Example: press at A, drag to
        // B, release gives [A, B, B], and the next move replaces the last B.
        MousePoints.RemoveAt(MousePoints.Count - 1);
        MousePoints.Add(point);
        MousePoints.Add(point);
        MousePointsToOfmPoints();
        startPoint = point;

        RenderChartDrawing();
        startPoint = mousePoint;
      }
      else if (figureState == FigureStateCreated)
      {
        // A release on a finished figure only ends the drag flag.
        DragStarted = false;
      }
      else if (figureState == FigureStateSizing)
      {
        DragStarted = false;
        // The point list is tidied and closed by CleanUpAndConnectMousePolygonPoints before the
        // figure is updated, and the figure returns to Editing for the next press.
        CleanUpAndConnectMousePolygonPoints();

        UpdateFigureFromDrawing();
        Figure.State = FigureStateEditing;
        RenderChartDrawing();

        e.Handled = true;
      }
      else if (figureState == FigureStateMoving)
      {
        // The release position is applied once more so the last cursor step is not lost before the
        // drag ends.
        MoveFigure(e, mousePoint);
        DragStarted = false;

        CleanUpAndConnectMousePolygonPoints();

        UpdateFigureFromDrawing();
        Figure.State = FigureStateEditing;
        RenderChartDrawing();

        e.Handled = true;
      }
    }

    /// <inheritdoc/>
    public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
    {
      string figureState = Figure.State;

      if (figureState == FigureStateNone)
      {
        return;
      }

      if (figureState == FigureStateCreating)
      {
        var point = mousePoint;
        // The closing point is taken only when MouseToMapPoint yields a map position; otherwise
        // the points are neither replaced nor cleaned up here.
        if (MouseToMapPoint(point).HasValue)
        {
          MousePoints.RemoveAt(MousePoints.Count - 1);
          MousePoints.Add(point);

          CleanUpAndConnectMousePolygonPoints();
          UpdateFigureFromDrawing();
        }

        // Creation ends here either way: the drag flag is cleared and ZoomAndSelect runs whether
        // or not the last point was taken.
        DragStarted = false;
        ZoomAndSelect();
        Figure.State = FigureStateEditing;

        RenderChartDrawing();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Zooms to the area and selects and filter points if allowed
    /// </summary>
    private void ZoomAndSelect()
    {
      // Only a geographic map can turn screen points into geographic ones, so any other series
      // viewer leaves the drawing untouched.
      if (!(ChartBehaviorInfo.SeriesViewer is Infragistics.Controls.Maps.XamGeographicMap theMap))
      {
        return;
      }

      // Consecutive duplicates left by release pairs are dropped. pt starts at the default (0,0),
      // so a leading point exactly at (0,0) is dropped too. Example: [A, B, B, C, C, A] becomes
      // [A, B, C, A].
      var t = new List<Point>();
      Point pt = default(Point);
      foreach (var p in polyLine.Points)
      {
        if (p != pt)
        {
          pt = p;
          t.Add(p);
        }
      }

      // At least three distinct vertices plus the repeated first one are needed, and the ring must
      // be closed; otherwise the method returns before zooming or clearing anything.
      if (t.Count < 4)
      {
        return;
      }

      if (t.First() != t.Last())
      {
        return;
      }

      // Convert to Area
      var polygon = GeoPointsToArea(t, theMap);

      // Zoom to area
      if (ViewModel.ZoomToFit(polygon))
      {
        // select points!
        SelectPoints(polygon);
      }
      else
      {
        // When ZoomToFit returns false, the draw mode's drag is cancelled and the figure becomes
        // inactive instead of selecting points.
        if (ViewModel?.DrawMode != null)
        {
          ViewModel.DrawMode.DragStarted = false;
        }

        Figure.State = FigureStateNone;

      }

      // In both outcomes the figure's points, the mouse points and the polyline on the canvas are
      // cleared, and draw mode is reset to null.
      Figure.EditPoints = new OfmList<OfmPoint>();
      Figure.OfmPoints = new OfmList<OfmPoint>();
      MousePoints = new List<Point>();

      var line = GetOrAddPolyLine();
      if (ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
      {
        ChartBehaviorInfo.DrawingCanvas.Children.Remove(line);
      }
      ChartBehaviorInfo?.DrawingCanvas?.InvalidateVisual();

      ViewModel.DrawMode = null;
    }

    /// <summary>
    /// Select points for the given polygon
    /// </summary>
    private void SelectPoints(DbGeography polygon)
    {
      // Only a mapping view model holds the point list to test.
      if (!(ViewModel is MappingViewModel iViewModel))
      {
        return;
      }

      // Okay, have the area and zoomed, now sort all data into inside and outside this area
      var PointsInArea = new List<GeoPoint>();
      var PointsOutOfArea = new List<GeoPoint>();

      foreach (var point in iViewModel.Layers.MappingData.PointList)
      {
        // Points with a NaN coordinate, or a coordinate equal to -99999, are skipped.
        if (double.IsNaN(point.Y) || double.IsNaN(point.X)
                                  || MathUtility.IsEqual(-99999d, point.Y)
                                  || MathUtility.IsEqual(-99999d, point.X))
        {
          continue;
        }

        // If the polygon is null (GeoPointsToArea could not parse it), every point is skipped.
        if (polygon == null)
        {
          continue;
        }

        // Better to do this than to "Filter" the entire list with SQL and then do comparison
        var dbPoint = DbGeography.FromText("POINT(" + point.X.ToString(CultureInfo.InvariantCulture) + " " + point.Y.ToString(CultureInfo.InvariantCulture) + ")");

        // The point is written as WKT with X before Y in invariant culture, so the decimal
        // separator is always a dot; a failure in Intersects counts as no intersection.
        bool flag;
        try
        {
          flag = dbPoint.Intersects(polygon);
        }
        catch (Exception)
        {
          flag = false;
        }

        // The reverse is true when left-handed winding order comes into play, than we need to the opposite to make true the expected result
        if (polygon.IsLeftHanded())
        {
          // For a left-handed ring, an intersecting point is counted inside.
          if (!flag)
          {
            PointsOutOfArea.Add(point);
          }
          else
          {
            PointsInArea.Add(point);
          }

        }
        else
        {
          // For any other ring the result is read the other way round, so a non-intersecting point
          // is counted inside.
          if (flag)
          {
            PointsOutOfArea.Add(point);
          }
          else
          {
            PointsInArea.Add(point);
          }
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// This removes or adds item to the current filter
    /// </summary>
    private void SelectItemsForCurrentFilter(IEnumerable<object> items)
    {
      // Every item must implement ISelectableEntity or the cast throws. Each item is looked up by
      // entity name and category value name within the current filter, unresolved names are
      // dropped, and the rest go to SetEntitiesToCurrentFilter in one call.
      var addItems = new List<Entity>();
      var myCurrentFilterEntity = WorkspaceService.GetCurrentFilter();
      foreach (var item in items)
      {
        var selectableEntity = (ISelectableEntity)item;
        var addItem = WorkspaceService.GetEntityFromName(myCurrentFilterEntity, selectableEntity.EntityName, selectableEntity.CategoryValueName);
        if (addItem != null)
        {
          addItems.Add(addItem);
        }
      }

      WorkspaceService.SetEntitiesToCurrentFilter(addItems);
    }

    /// <summary>
    /// This removes or adds item to the current interaction entity
    /// </summary>
    private void SelectItemsForInteraction(IEnumerable<object> addItems)
    {
      var itemsToAdd = new List<Entity>();
      var myCurrentFilterEntity = WorkspaceService.GetCurrentFilter();
      foreach (var item in addItems)
      {
        var selectableEntity = (ISelectableEntity)item;
        var addItem = WorkspaceService.GetEntityFromName(myCurrentFilterEntity, selectableEntity.EntityName, selectableEntity.CategoryValueName);
        if (addItem != null)
        {
          itemsToAdd.Add(addItem);
        }
      }

      var listOfIDsToAdd = new List<Entity>();
      var listOfIDsToRemove = new List<Entity>();
      // This acts as a toggle: resolved entities already part of the current entity are removed,
      // and all others are added. Additions are applied before removals.
      foreach (var entity in itemsToAdd)
      {
        if (WorkspaceService.IsEntityPartOfCurrentEntity(entity))
        {
          listOfIDsToRemove.Add(entity);
        }
        else
        {
          listOfIDsToAdd.Add(entity);
        }
      }

      WorkspaceService.AddEntitiesToCurrentEntity(listOfIDsToAdd);
      WorkspaceService.RemoveEntitiesFromCurrentEntity(listOfIDsToRemove);
    }

    /// <summary>
    /// This Remove item to the current interaction entity
    /// </summary>
    private void RemoveItemsForInteraction(IEnumerable<object> removeItems)
    {
      var itemsToRemove = new List<Entity>();
      var myCurrentFilterEntity = WorkspaceService.GetCurrentFilter();
      foreach (var item in removeItems)
      {
        var selectableEntity = (ISelectableEntity)item;
        var removeItem = WorkspaceService.GetEntityFromName(myCurrentFilterEntity, selectableEntity.EntityName, selectableEntity.CategoryValueName);
        if (removeItem != null)
        {
          itemsToRemove.Add(removeItem);
        }
      }

      // Resolved entities are copied into a second list, which is handed to
      // RemoveEntitiesFromCurrentEntity.
      var entitiesToRemove = new List<Entity>();
      foreach (var entity in itemsToRemove)
      {
        entitiesToRemove.Add(entity);
      }

      WorkspaceService.RemoveEntitiesFromCurrentEntity(entitiesToRemove);
    }

    /// <summary>
    /// Converts a set of screen points representing a closed polygon to a Geographic Polygon
    /// </summary>
    /// <remarks>
    /// this takes the geoPoints, also known as mousePoints, Counter-Clock Wisely
    /// </remarks>
    private static DbGeography GeoPointsToArea(List<Point> geoPoints, Infragistics.Controls.Maps.XamGeographicMap geoMap)
    {
      // cnt records whether a vertex has been written, so a comma goes before every vertex except
      // the first.
      var cnt = 0;

      var sb = new StringBuilder();
      sb.Append("POLYGON((");
      foreach (var actualPoint in geoPoints)
      {
        if (actualPoint.IsNotValid())
        {
          continue;//skip this point and move to next one available on the list
        }

        // The map converts each screen point to a geographic point, and its X is written before
        // its Y. Example: points mapping to (10,20), (11,20), (11,21), (10,20) give "POLYGON((10
        // 20,11 20,11 21,10 20))".
        var point = geoMap.GetGeographicPoint(actualPoint);

        if (cnt == 0)
        {
          sb.Append(point.X.ToString(CultureInfo.InvariantCulture) + " " + point.Y.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
          sb.Append("," + point.X.ToString(CultureInfo.InvariantCulture) + " " + point.Y.ToString(CultureInfo.InvariantCulture));
        }

        cnt++;
      }

      sb.Append("))");

      try
      {
        // The text is parsed with SRID 4326. Any parse failure returns null instead of throwing,
        // and SelectPoints then skips every point.
        return DbGeography.PolygonFromText(sb.ToString(), SridGoogleMaps);
      }
      catch (Exception)
      {
        return null;
      }

    }

    #endregion

    #region Abstract Functions

    /// <inheritdoc />
    protected internal override void StartDrawing()
    {
      // Without behavior info there is no canvas to draw on.
      if (ChartBehaviorInfo == null)
      {
        return;
      }

      // output line
      var line = GetOrAddPolyLine();
      // The same polyline object is reused, so it is added only once; WPF throws when an element
      // that already has a parent is added again.
      if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
      {
        ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
      }
    }

    /// <inheritdoc />
    public override void RenderChartDrawing()
    {
      // The polyline is made sure to be on the canvas before DrawPolyLine updates it.
      StartDrawing();
      DrawPolyLine();
    }

    /// <inheritdoc />
    public override void UpdateDrawingFromFigure()
    {
    }

    /// <inheritdoc />
    public override void UpdateFigureFromDrawing()
    {
      // Points are synced even when no polyline exists yet.
      MousePointsToOfmPoints();
      if (polyLine == null)
      {
        return;
      }

      // sin okay, no conversion from WPF color to C# SDColor automatically, so we need to check before for transparency
      if (polyLine.Stroke != null)
      {
        // Both brushes are cast to SolidColorBrush, which is what GetOrAddPolyLine creates; any
        // other brush type would make the cast throw. A fully transparent color (alpha 0) is not
        // copied, so the figure keeps its earlier color.
        var stroke = ((SolidColorBrush)polyLine.Stroke).Color;
        if (stroke.A != 0)
        {
          Figure.LineColor = stroke.ToOfmColor();
        }
      }

      if (polyLine.Fill != null)
      {
        var fill = ((SolidColorBrush)polyLine.Fill).Color;
        if (fill.A != 0)
        {
          Figure.ShapeColor = fill.ToOfmColor();
        }
      }

      // The thickness is truncated, so 2.7 would become 2.
      Figure.LineThickness = (int)polyLine.StrokeThickness;
    }

    #endregion

    /// <summary>
    /// Computes the area with the shoelace formula from the vertex coordinates
    /// </summary>
    public double NonGeoArea(List<Point> vertices)
    {
      // Close the polygon by repeating the first vertex
      vertices.Add(vertices[0]);

      // Take(Count - 1) pairs each vertex with the next one, including the appended closing
      // vertex, and Abs makes the result the same for either winding. Example: (0,0), (2,0),
      // (2,2), (0,2) give terms 0, 4, 4, 0, a sum of 8 and an area of 4. The caller's list keeps
      // the extra closing vertex, and an empty list throws on vertices[0].
      return Math.Abs(vertices.Take(vertices.Count - 1)
                              .Select((p, i) => ((p.X * vertices[i + 1].Y) - (p.Y * vertices[i + 1].X)))
                              .Sum() / 2);
    }

    /// <inheritdoc/>
    public override Polyline GetOrAddPolyLine()
    {
      // Lazily creates the single polyline held in polyLine: red stroke of thickness 2 and a
      // yellow fill passed through ToAlpha(127). Later calls return the same object, which
      // StartDrawing and ZoomAndSelect rely on to add it to the canvas and remove it again.
      return polyLine ?? (polyLine = new Polyline
      {
        Points = new PointCollection(),
        Stroke = Brushes.Red,
        Fill = new SolidColorBrush(Colors.Yellow.ToAlpha(127)),
        StrokeThickness = 2
      });
    }
  }
}
