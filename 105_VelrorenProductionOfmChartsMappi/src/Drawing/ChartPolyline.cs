/*
 * Turns mouse presses, moves, releases and double-clicks on the chart canvas into a line with
 * several vertices, driven by the figure's state. While creating, the first press stores two
 * copies of the start point. Each move rewrites the last point as a trailing segment, each release
 * fixes it and appends a new trailing point, and a double-click commits the figure as created.
 * Once created, one press enters editing, and the next press starts either a vertex drag (sizing)
 * or a drag of the whole line (moving), which release writes back to the figure.
 * RenderChartDrawing puts the WPF polyline on the drawing canvas and redraws it, while the two
 * Update methods copy points and stroke settings between the figure and the drawing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// An open line whose vertices are kept in MousePoints and copied to the figure's points by
    /// MousePointsToOfmPoints.
    /// </summary>
    public class ChartPolyline : ChartDrawing
    {
        public override bool IsShape
        {
            get { return false; }
        }

        protected override FigureType DrawingType { get; } = FigureType.Polyline;

        public ChartPolyline(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info) :
            base(viewModel, figure, info)
        {
        }

        /// <summary>
        /// Starts a drag for the current state. The DragStarted guard makes presses during a drag
        /// do nothing, which is why later vertices during creation come from DrawingMouseUp rather
        /// than from here.
        /// </summary>
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                    break;

                case FigureStateCreating:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    // Two copies of the start point: the first is the fixed vertex and the second
                    // is the trailing point that moves follow, so a press at (10,10) gives
                    // {(10,10),(10,10)}.
                    MousePoints = new List<Point> { startPoint, startPoint };
                    UpdateFigureFromDrawing();
                    RenderChartDrawing();
                    break;

                case FigureStateCreated:
                    // A press on a created figure only switches it to editing; a drag needs a
                    // second press.
                    Figure.State = FigureStateEditing;
                    RenderChartDrawing();
                    break;

                case FigureStateEditing:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    dragRectIndex = GetRectIndex(e);
                    // A non-negative index from GetRectIndex selects sizing and is later used as
                    // the index into MousePoints of the vertex to drag; -1 selects moving.
                    Figure.State = dragRectIndex >= 0 ? FigureStateSizing : FigureStateMoving;
                    RenderChartDrawing();
                    break;

                case FigureStateSizing:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    dragRectIndex = GetRectIndex(e);
                    RenderChartDrawing();
                    break;

                case FigureStateMoving:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    RenderChartDrawing();
                    break;
            }
        }

        /// <summary>
        /// The cursor is updated on every move, but the figure changes only while a drag is under
        /// way.
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            SetPolylineCursor();

            if (!DragStarted)
            {
                return;
            }

            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                case FigureStateCreating:
                    if (DragStarted)
                    {
                        var point = mousePoint;
                        // Replaces the trailing point with the pointer so the last segment follows
                        // the mouse; for example {A, A} becomes {A, P}.
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(point);
                        UpdateMousePoints();
                        MousePointsToOfmPoints();
                        RenderChartDrawing();
                    }

                    break;

                case FigureStateCreated:
                    break;

                case FigureStateEditing:
                    break;

                case FigureStateSizing:
                    var endPoint = mousePoint;
                    if (dragRectIndex != -1)
                    {
                        // Only the grabbed vertex follows the pointer; the figure's stored points
                        // are not updated until release.
                        MousePoints[dragRectIndex] = endPoint;
                        RenderChartDrawing();
                    }

                    break;

                case FigureStateMoving:
                    MoveFigure(e, mousePoint);
                    RenderChartDrawing();
                    break;
            }
        }

        /// <summary>
        /// Release fixes a vertex while creating, and ends size or move drags by writing the
        /// drawing back to the figure.
        /// </summary>
        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                    break;

                case FigureStateCreating:
                    var point = mousePoint;
                    // The trailing point is fixed where the button is released, and a fresh
                    // trailing point is appended at the same place, so {A, P} becomes {A, B, B}
                    // for a release at B. DragStarted stays true, so later moves keep stretching
                    // the new segment.
                    MousePoints.RemoveAt(MousePoints.Count - 1);
                    MousePoints.Add(point);
                    MousePoints.Add(point);
                    MousePointsToOfmPoints();
                    startPoint = point;
                    RenderChartDrawing();
                    break;

                case FigureStateCreated:
                    DragStarted = false;
                    break;

                case FigureStateEditing:
                    break;

                case FigureStateSizing:
                    DragStarted = false;
                    UpdateFigureFromDrawing();

                    // The state ends as editing, so the next press starts another size or move
                    // drag at once.
                    Figure.State = FigureStateCreated;
                    Figure.State = FigureStateEditing;
                    break;

                case FigureStateMoving:
                    MoveFigure(e, mousePoint);
                    DragStarted = false;
                    UpdateFigureFromDrawing();

                    // After a move the figure returns to created, so the next press must first
                    // re-enter editing.
                    Figure.State = FigureStateCreated;
                    break;
            }
        }

        /// <summary>
        /// A double-click ends creation. The trailing point is replaced by the click position only
        /// when MouseToMapPoint returns a point, and the figure becomes created either way.
        /// </summary>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                    break;

                case FigureStateCreating:
                    var point = mousePoint;
                    var mapPoint = MouseToMapPoint(point);
                    if (mapPoint != null)
                    {
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(point);

                        UpdateFigureFromDrawing();
                        RenderChartDrawing();
                    }

                    // Clearing DragStarted stops later moves from stretching the line and lets
                    // presses in later states start new drags.
                    DragStarted = false;

                    Figure.State = FigureStateCreated;
                    break;

                case FigureStateCreated:
                case FigureStateEditing:
                case FigureStateSizing:
                case FigureStateMoving:
                    break;
            }
        }

        public override void RenderChartDrawing()
        {
            StartDrawing();
            DrawPolyLine();
        }

        /// <summary>
        /// Adds the polyline to the drawing canvas only when it is not already a child, so repeated
        /// renders reuse one element. Without behavior info it does nothing.
        /// </summary>
        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null)
            {
                return;
            }

            var polyline = GetOrAddPolyLine();
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(polyline))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(polyline);
            }
        }

        /// <summary>
        /// Rebuilds the mouse points from the figure and applies its stroke colour and thickness.
        /// The dash pattern comes from the line type, which falls back to a solid line when it does
        /// not parse.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
            OfmPointsToMousePoints();

            var polyline = GetOrAddPolyLine();
            polyline.Stroke = Figure.LineColor.ToBrush();
            polyline.StrokeThickness = Figure.LineThickness;
            var lineType = Figure.LineType.ParseEnum(OfmLineType.SolidLine);
            polyLine.StrokeDashArray = DoubleCollection.Parse(lineType.ToDashArray());
        }

        /// <summary>
        /// Writes the vertices back first. Stroke and fill colours are copied only when they are
        /// not fully transparent (alpha 0), otherwise the figure keeps its colours. The thickness
        /// is truncated, so 2.7 is stored as 2.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
            MousePointsToOfmPoints();
            if (polyLine == null)
            {
                return;
            }

            if (polyLine.Stroke != null && ((SolidColorBrush)polyLine.Stroke).Color.A != 0)
            {
                Figure.LineColor = ((SolidColorBrush)polyLine.Stroke).Color.ToOfmColor();
            }

            if (polyLine.Fill != null && ((SolidColorBrush)polyLine.Fill).Color.A != 0)
            {
                Figure.ShapeColor = ((SolidColorBrush)polyLine.Fill).Color.ToOfmColor();
            }

            Figure.LineThickness = (int)polyLine.StrokeThickness;
        }
    }
}
