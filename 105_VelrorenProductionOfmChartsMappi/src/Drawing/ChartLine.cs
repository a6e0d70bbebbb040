/*
 * Implements a straight line drawing that the user stretches out with the mouse. A press in
 * Creating puts two points at the press location; while the button is held, the last point follows
 * the mouse, and the release fixes it and leaves the line in Editing. After that, presses in
 * Editing pick a vertex to drag (Sizing) or the whole line (Moving), with the same state flow as
 * the box. On release, the points and stroke settings are written back to the Figure. Unlike the
 * box, this UpdateFigureFromDrawing leaves the figure state alone, so every handler sets the state
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// Holds an open polyline whose points come from the press and release positions; no closing
    /// point is added.
    /// </summary>
    public class ChartLine : ChartDrawing
    {
        /// <summary>
        /// Returns false, so the line is not treated as a shape, unlike ChartBox and ChartPolygon.
        /// </summary>
        public override bool IsShape => false;

        protected override FigureType DrawingType { get; } = FigureType.Line;

        public ChartLine(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
            : base(viewModel, figure, info)
        {
        }


        /// <summary>
        /// Starts creation, selection or a drag, depending on the current state.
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
                        // Ignores a press while a creation drag is already running, so the anchor
                        // point is not reset.
                        if (DragStarted)
                        {
                            break;
                        }
                        DragStarted = true;
                        startPoint = mousePoint;
                        var point2 = startPoint;
                        var point3 = startPoint;
                        // Both points start at the press location; the second one is replaced on
                        // each move, so the line follows the cursor.
                        MousePoints = new List<Point>() {point2, point3};
                        // This version of UpdateFigureFromDrawing does not change the state, so
                        // the figure stays in Creating and the following moves extend the line.
                        UpdateFigureFromDrawing();
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateCreated:
                    {
                        // A press on a finished line only switches it to Editing, without starting
                        // a drag.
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
                        // A non-negative handle index picks one vertex to drag; otherwise the
                        // whole line is moved.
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
                        if (DragStarted) { break; }
                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        dragRectIndex = GetRectIndex(e);
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateMoving:
                    {
                        if (DragStarted) { break; }

                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        RenderChartDrawing();
                        break;
                    }
            }
        }

        /// <summary>
        /// Updates the cursor on every move, and changes the geometry only while a drag is active.
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            SetPolylineCursor();
            // 若鼠标在移动过程中已经按下, 则当作正在绘制图像进行相应处理
            if (DragStarted)
            {
                var figState = this.Figure.State;
                switch (figState)
                {
                    case FigureStateNone:
                        {
                            break;

                        }

                    // The inner DragStarted check always passes here, because this switch is only
                    // reached inside the outer check.
                    case FigureStateCreating:
                        {
                            if (!DragStarted)
                            {
                                break;
                            }
                            var point = mousePoint;
                            // Replaces the trailing point with the cursor position, so the list
                            // keeps the same length while the line is being drawn.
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
                    // Moves only the grabbed vertex to the cursor; the other points keep their
                    // place.
                    case FigureStateSizing:
                        {


                            var point = mousePoint;
                            // Index -1 means no vertex was hit, so the move falls through to the
                            // break and changes nothing.
                            if (dragRectIndex != -1)
                            {
                                MousePoints[dragRectIndex] = point;
                                RenderChartDrawing();
                                return;
                            }
                            break;
                        }
                    case FigureStateMoving:
                        {
                            // Shifts every point by the drag offset from the start point and
                            // redraws.
                            MoveFigure(e, mousePoint);
                            RenderChartDrawing();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Finishes creation or a drag; some branches clear DragStarted and some do not.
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
                        // Fixes the end point at the release position and saves the points before
                        // leaving Creating.
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(point);
                        MousePointsToOfmPoints();
                        // The release point becomes the new start point, ready for a later drag.
                        this.startPoint = point;
                        // The state is assigned twice and ends as Editing, so the new line can be
                        // resized or moved without first re-selecting it.
                        this.Figure.State = FigureStateCreated;
                        this.Figure.State = FigureStateEditing;
                        RenderChartDrawing();
                        DragStarted = false;
                        break;
                    }
                case FigureStateCreated:
                    {
                        // Clears a drag flag that may be left over while the line is in Created.
                        DragStarted = false;
                        break;
                    }
                case FigureStateSizing:
                    {
                        DragStarted = false;
                        // CleanUpLinePoints runs before the points are saved, so the Figure gets
                        // the cleaned list rather than the raw dragged one.
                        CleanUpLinePoints();
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateEditing;
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateMoving:
                    {
                        // Applies the release offset, saves, and returns the line to Created.
                        MoveFigure(e, mousePoint);
                        DragStarted = false;
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateCreated;
                        RenderChartDrawing();
                        break;
                    }
            }
        }
      
        /// <summary>
        /// No branch changes anything, so a double-click has no effect on a line.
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
        /// Loads the stored points and applies stroke colour, thickness and dash style; no fill is
        /// set for a line.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
            OfmPointsToMousePoints();
            var polyline = GetOrAddPolyLine();
            polyline.Stroke = this.Figure.LineColor.ToBrush();
            polyline.StrokeThickness = this.Figure.LineThickness;
            var type = this.Figure.LineType.ParseEnum(OfmLineType.Solid);
            polyLine.StrokeDashArray = DoubleCollection.Parse(type.ToDashArray());
        }

        /// <summary>
        /// Saves points and style like the box version but does not touch the state; it skips the
        /// style part when there is no polyline yet.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
            MousePointsToOfmPoints();
            if (polyLine != null)
            {
                if (polyLine.Stroke != null)
                {
                    // Transparent brushes (alpha 0) are skipped, so they never replace a stored
                    // colour.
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
                // The double thickness is truncated to an int.
                this.Figure.LineThickness = (int)polyLine.StrokeThickness;
            }
        }

        /// <summary>
        /// Makes sure the polyline is on the canvas, then draws the current points.
        /// </summary>
        public override void RenderChartDrawing()
        {
            StartDrawing();
            DrawPolyLine();
        }
    }
}
