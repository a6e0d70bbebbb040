/*
 * Implements a polygon that is built one vertex per click and closed by a double-click. The first
 * press in Creating starts a rubber-band point that follows the mouse; each release fixes that
 * point and appends a new one, and DragStarted stays set, so later presses are ignored until the
 * double-click ends creation. When editing, dragging a vertex moves it, and dragging the first or
 * last vertex moves both, which keeps the ring closed. Moves shift all points. Releases and the
 * double-click call CleanUpAndConnectMousePolygonPoints before the points are written back to the
 * Figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// Holds the polygon as an ordered list of mouse points; once closed, its first and last
    /// entries are kept at the same position.
    /// </summary>
    public class ChartPolygon : ChartDrawing
    {
        /// <summary>
        /// Returns true to mark the polygon as a shape, like the box.
        /// </summary>
        public override bool IsShape => true;

        protected override FigureType DrawingType { get; } = FigureType.Polygon;

        public ChartPolygon(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
            : base(viewModel, figure, info)
        {
        }

        /// <summary>
        /// Decides per state whether a press starts creation, selects the polygon or begins a drag.
        /// </summary>
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            var figState = this.Figure.State;
            switch (figState)
            {
                case FigureStateNone:
                    {
                        break;
                    }
                case FigureStateCreating:
                    {
                        // After the first vertex DragStarted stays true for the whole creation, so
                        // this guard ignores every later press until the double-click.
                        if (DragStarted)
                        {
                            break;
                        }
                        DragStarted = true;
                        startPoint = mousePoint;
                        var point2 = startPoint;
                        var point3 = startPoint;
                        // Holds the first vertex plus a trailing point that follows the mouse.
                        MousePoints = new List<Point>() { point2, point3 };
                        UpdateFigureFromDrawing();
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateCreated:
                    {
                        // A press on a finished polygon only selects it for editing.
                        this.Figure.State = FigureStateEditing;
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateEditing:
                    {
                        if (DragStarted)
                        {
                            break;
                        }
                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        // A hit handle gives its point index and starts a vertex drag; a miss
                        // starts a move of the whole polygon.
                        dragRectIndex = GetRectIndex(e);

                        if (dragRectIndex >= 0)
                        {
                            this.Figure.State = FigureStateSizing;
                        }
                        else
                        {
                            this.Figure.State = FigureStateMoving;
                        }

                        RenderChartDrawing();
                        break;
                    }
                case FigureStateSizing:
                    {
                        // Starts a drag again only if a press arrives in Sizing with no drag
                        // active.
                        if (DragStarted)
                        {
                            break;
                        }
                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        dragRectIndex = GetRectIndex(e);
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateMoving:
                    {
                        // Starts a drag again only if a press arrives in Moving with no drag
                        // active.
                        if (DragStarted)
                        {
                            break;
                        }
                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        RenderChartDrawing();
                        break;
                    }
            }

        }

        /// <summary>
        /// Updates the cursor on every move and changes the points only while a drag is active.
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            SetPolylineCursor();
            if (DragStarted)
            {
                var figState = this.Figure.State;
                switch (figState)
                {
                    case FigureStateNone:
                        {
                            break;

                        }
                    case FigureStateCreating:
                        {
                            if (!DragStarted)
                            {
                                break;
                            }
                            var point = mousePoint;
                            // Replaces the trailing point with the cursor, so the open edge
                            // follows the mouse while earlier vertices stay put.
                            MousePoints.RemoveAt(MousePoints.Count - 1);
                            MousePoints.Add(point);
                            UpdateMousePoints();
                            MousePointsToOfmPoints();
                            RenderChartDrawing();
                            break;
                        }
                    case FigureStateCreated:
                        {

                            break;
                        }
                    case FigureStateSizing:
                        {
                            var point = mousePoint;
                            // Both bounds are checked, so a stale or out-of-range handle index
                            // leaves the points unchanged.
                            if (dragRectIndex != -1 && dragRectIndex < MousePoints.Count)
                            {
                                // The first and last points are the same corner of the closed
                                // ring, so both move together. Example: with five points, dragging
                                // index 4 moves indices 0 and 4.
                                if (dragRectIndex == 0 || dragRectIndex == MousePoints.Count - 1)
                                {
                                    MousePoints[0] = point;
                                    MousePoints[MousePoints.Count - 1] = point;
                                }
                                else
                                {
                                    MousePoints[dragRectIndex] = point;
                                }

                                RenderChartDrawing();
                                return;
                            }
                            break;
                        }
                    case FigureStateMoving:
                        {
                            // Shifts all points by the offset from the drag start and redraws.
                            MoveFigure(e, mousePoint);
                            RenderChartDrawing();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Fixes a vertex during creation, or ends a drag by saving the geometry.
        /// </summary>
        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            var figState = this.Figure.State;
            switch (figState)
            {
                case FigureStateNone:
                    {
                        break;
                    }
                case FigureStateCreating:
                    {
                        var point = mousePoint;
                        // Fixes the vertex at the release point and appends a new trailing point
                        // there. Trace: press A gives [A,A]; move to B gives [A,B]; release at B
                        // gives [A,B,B]; move to C gives [A,B,C].
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(point);
                        MousePoints.Add(point);
                        MousePointsToOfmPoints();
                        this.startPoint = point;
                        // DragStarted is not cleared, so creation continues and the next move
                        // drags the new trailing point.
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateCreated:
                    {
                        // Clears any leftover drag flag while the polygon is in Created.
                        DragStarted = false;
                        break;
                    }
                case FigureStateSizing:
                    {
                        DragStarted = false;
                        // The ring is tidied and reconnected before saving; the last state
                        // assigned is Editing, so further vertex edits can follow at once.
                        CleanUpAndConnectMousePolygonPoints();
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateCreated;
                        this.Figure.State = FigureStateEditing;
                        break;
                    }
                case FigureStateMoving:
                    {
                        // Applies the release offset, then tidies and saves the moved ring, and
                        // returns to Created.
                        MoveFigure(e, mousePoint);
                        DragStarted = false;
                        CleanUpAndConnectMousePolygonPoints();
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateCreated;
                        break;
                    }
            }
        }
       
        /// <summary>
        /// A double-click ends polygon creation; it has no effect in any other state.
        /// </summary>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            var figState = this.Figure.State;
            switch (figState)
            {
                case FigureStateNone:
                    {
                        break;
                    }
                case FigureStateCreating:
                    {
                        var point = mousePoint;
                        // The last vertex is replaced and the ring closed only when
                        // MouseToMapPoint returns a value for the click position; otherwise the
                        // points stay as they are.
                        if (MouseToMapPoint(point) != null)
                        {
                            MousePoints.RemoveAt(MousePoints.Count - 1);
                            MousePoints.Add(point);
                            CleanUpAndConnectMousePolygonPoints();
                            UpdateFigureFromDrawing();
                            RenderChartDrawing();
                        }
                        // Creation ends in either case: the drag flag is cleared and the polygon
                        // becomes Created, so later presses are handled as selection.
                        DragStarted = false;
                        this.Figure.State = FigureStateCreated;
                        break;
                    }
                case FigureStateCreated:
                    {
                        break;
                    }
                case FigureStateSizing:
                    {
                        break;
                    }
                case FigureStateMoving:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds the polyline to the canvas once; it returns early when no behaviour is attached.
        /// </summary>
        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null) return;
            var line = GetOrAddPolyLine();
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
            }
        }

        /// <summary>
        /// Loads the stored points and applies stroke, fill, thickness and dash style to the
        /// polyline.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
            OfmPointsToMousePoints();
            var polyline = GetOrAddPolyLine();
            polyline.Stroke = this.Figure.LineColor.ToBrush();
            polyline.Fill = this.Figure.ShapeColor.ToBrush();
            polyline.StrokeThickness = this.Figure.LineThickness;

            // LineType is parsed with OfmLineType.Solid given to ParseEnum, then turned into a
            // dash string.
            var type = this.Figure.LineType.ParseEnum(OfmLineType.Solid);

            polyLine.StrokeDashArray = DoubleCollection.Parse(type.ToDashArray());
        }

        /// <summary>
        /// Saves the points, and saves the style only when a polyline exists; the state is left
        /// unchanged, so the callers set it.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
            MousePointsToOfmPoints();
            if (polyLine != null)
            {
                if (polyLine.Stroke != null)
                {
                    // Transparent stroke or fill brushes (alpha 0) are skipped, so they never
                    // replace the stored colours.
                    if (((SolidColorBrush)polyLine.Stroke).Color.A != 0)
                    {
                        this.Figure.LineColor = ((SolidColorBrush)polyLine.Stroke).Color.ToOfmColor();
                    }
                }
                if (polyLine.Fill != null)
                {
                    if (((SolidColorBrush)polyLine.Fill).Color.A != 0)
                    {
                        this.Figure.ShapeColor = ((SolidColorBrush)polyLine.Fill).Color.ToOfmColor();
                    }
                }
                // StrokeThickness is truncated to an int, so 1.9 becomes 1.
                this.Figure.LineThickness = (int)polyLine.StrokeThickness;
            }
        }

        /// <summary>
        /// Places the polyline on the canvas if needed, then draws the current ring.
        /// </summary>
        public override void RenderChartDrawing()
        {
            StartDrawing();
            DrawPolyLine();
        }
    }
}
