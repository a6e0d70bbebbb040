/*
 * Lets the user draw a closed polygon over a geographic map and stores the finished ring as the
 * figure's clip polygon. It uses the same mouse state machine as the zoom area drawing but does
 * not zoom or test points. In Creating, presses, moves and releases collect vertices; a
 * double-click closes the ring and hands it to ZoomAndSelect; in Editing, presses go to Sizing or
 * Moving. ZoomAndSelect keeps the polyline's deduplicated screen points in
 * Figure.PolygonClipPoints, then clears the figure's points, removes the polyline from the drawing
 * canvas and ends draw mode.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using System;
using System.Collections.Generic;
using System.Data.Spatial;

using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Charts.ViewPort;

using WindowsPoint = System.Windows.Point;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
  /// <summary>
  /// Implements the grid area filter drawing
  /// </summary>
  public class GridAreaFilter : ChartDrawing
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
    protected override FigureType DrawingType => FigureType.GridAreaFilter;

    #endregion

    #region Constructors

    /// <summary>
    /// GridAreaFilter Constructor
    /// </summary>
    public GridAreaFilter(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info = null)
      : base(viewModel, figure, info)
    {
    }

    #endregion

    #region Mouse Event Handlers

    /// <inheritdoc/>
    public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
    {
      string figureState = Figure.State;

      // In None the figure is inactive and the press stays unhandled.
      if (figureState == FigureStateNone)
      {
        return;
      }

      if (figureState == FigureStateCreating)
      {
        // Only the first press of a new figure sets up the anchor; while DragStarted stays set,
        // later presses return here and vertices are added on release instead.
        if (DragStarted)
        {
          return;
        }

        DragStarted = true;
        startPoint = mousePoint;
        Point pt1 = startPoint;
        Point pt2 = startPoint;
        // The anchor and the rubber-band end both start at the press point.
        MousePoints = new List<Point>() { pt1, pt2 };
        UpdateFigureFromDrawing();
        RenderChartDrawing();

        e.Handled = true;
      }
      else if (figureState == FigureStateCreated)
      {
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
        // A press on a handle switches to Sizing with that handle's index; a press anywhere else
        // switches to Moving.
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
            // Replacing the trailing rubber-band point lets only the open segment follow the
            // cursor.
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
              if (dragRectIndex != -1)
              {
                // The first and last entries are the closing pair of the ring and move together to
                // keep it closed.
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
        // Example: press at A, drag to B and release gives [A, B, B]; the extra B becomes the next
        // rubber-band end.
        MousePoints.RemoveAt(MousePoints.Count - 1);
        MousePoints.Add(point);
        MousePoints.Add(point);
        MousePointsToOfmPoints();
        startPoint = point;

        RenderChartDrawing();
        startPoint = mousePoint;
        e.Handled = true;
      }
      else if (figureState == FigureStateCreated)
      {
        DragStarted = false;
      }
      else if (figureState == FigureStateSizing)
      {
        DragStarted = false;
        // The ring is tidied and closed before it is copied to the figure, and the figure then
        // returns to Editing.
        CleanUpAndConnectMousePolygonPoints();

        UpdateFigureFromDrawing();
        Figure.State = FigureStateEditing;
        RenderChartDrawing();

        e.Handled = true;
      }
      else if (figureState == FigureStateMoving)
      {
        // The final cursor step is applied before the drag flag is cleared.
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
        // The last point is accepted only if it maps to a map position.
        if (MouseToMapPoint(point).HasValue)
        {
          MousePoints.RemoveAt(MousePoints.Count - 1);
          MousePoints.Add(point);

          CleanUpAndConnectMousePolygonPoints();
          UpdateFigureFromDrawing();
        }

        // The drag always ends here and ZoomAndSelect runs even if the last point was rejected.
        DragStarted = false;
        ZoomAndSelect();
        Figure.State = FigureStateEditing;

        RenderChartDrawing();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Stores the drawn area as the clip polygon of the figure
    /// </summary>
    private void ZoomAndSelect()
    {
      // Non-geographic viewers leave the figure unchanged.
      if (!(ChartBehaviorInfo.SeriesViewer is Infragistics.Controls.Maps.XamGeographicMap mymap))
      {
        return;
      }

      // Consecutive duplicates are dropped, including a leading (0,0) because pt starts there.
      // Example: [A, B, B, C, C, A] becomes [A, B, C, A].
      var pl = new List<Point>();
      Point pt = default(Point);
      foreach (var p in polyLine.Points)
      {
        if (p != pt)
        {
          pt = p;
          pl.Add(p);
        }
      }

      // Three distinct vertices plus the repeated first one are required, and the ring must be
      // closed; otherwise nothing is stored or cleared.
      if (pl.Count < 4)
      {
        return;
      }

      if (pl.First() != pl.Last())
      {
        return;
      }

      // The clip polygon keeps the polyline's screen coordinates, closing point included, with no
      // geographic conversion.
      Figure.PolygonClipPoints = pl;

      // After storing, the figure's points, the mouse points and the canvas polyline are cleared,
      // and draw mode ends.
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

    #endregion

    #region Abstract Functions

    /// <inheritdoc />
    protected internal override void StartDrawing()
    {
      if (ChartBehaviorInfo == null)
      {
        return;
      }

      // output line
      var line = GetOrAddPolyLine();
      // The reused polyline is added only once, since WPF rejects adding an element that already
      // has a parent.
      if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
      {
        ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
      }
    }

    /// <inheritdoc />
    public override void RenderChartDrawing()
    {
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
      MousePointsToOfmPoints();
      if (polyLine == null)
      {
        return;
      }

      // sin okay, no conversion from WPF color to C# SDColor automatically, so we need to check before for transparency
      if (polyLine.Stroke != null)
      {
        // The brushes are cast to SolidColorBrush as created by GetOrAddPolyLine. Alpha 0 colors
        // are not copied.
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

      // The thickness is truncated toward zero.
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

      // Shoelace sum over consecutive vertex pairs, halved and made positive. Example: (0,0),
      // (4,0), (0,3) give terms 0, 12, 0 and an area of 6. The passed list grows by the closing
      // vertex.
      return Math.Abs(vertices.Take(vertices.Count - 1)
                              .Select((p, i) => ((p.X * vertices[i + 1].Y) - (p.Y * vertices[i + 1].X)))
                              .Sum() / 2);
    }

    /// <inheritdoc/>
    public override Polyline GetOrAddPolyLine()
    {
      // Creates the single polyline on first use and returns that same instance afterwards, so the
      // canvas add and remove calls act on one object.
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
