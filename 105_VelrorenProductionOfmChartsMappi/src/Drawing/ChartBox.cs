/*
 * Implements a rectangle drawing on the chart canvas, driven by the mouse handlers through the
 * figure's State. A first press in the Creating state drops a fixed 100 by 100 box and leaves the
 * figure in Editing. In Editing, a later press either grabs a corner handle (Sizing) or the body
 * (Moving), and mouse moves reshape or shift the five stored points. On release, the points and
 * the polyline's colours and thickness are written back to the Figure through
 * UpdateFigureFromDrawing. Rendering always makes sure the shared polyline is on the behaviour's
 * canvas before DrawPolyLine draws it.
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
    /// Holds a closed rectangle as five mouse points: the four corners, starting at the top-left
    /// and going right, down and left, then the start point repeated so the polyline closes on
    /// itself.
    /// </summary>
    public class ChartBox : ChartDrawing
    {
        /// <summary>
        /// Returns true to mark the box as a shape; ChartLine returns false.
        /// </summary>
        public override bool IsShape => true;

        protected override FigureType DrawingType { get; } = FigureType.Box;

        public ChartBox(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
            : base(viewModel, figure, info)
        {
        }

        /// <summary>
        /// Moves the figure between states on a press; only the Editing, Sizing and Moving branches
        /// start a drag, and each of them ignores a press while DragStarted is already true.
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
                        // Example: a press at (10,20) gives corners (10,20), (110,20), (110,120)
                        // and (10,120), and the list closes back at (10,20).
                        var startPoint = mousePoint;
                        Point rightTopPoint = new Point(startPoint.X + 100, startPoint.Y);
                        Point rightBottomPoint = new Point((startPoint.X + 100), startPoint.Y + 100);
                        Point leftBottomPoint = new Point(startPoint.X, startPoint.Y + 100);
                        MousePoints = new List<Point>
                        {
                            startPoint,
                            rightTopPoint,
                            rightBottomPoint,
                            leftBottomPoint,
                            startPoint
                        };

                        // Creation is finished by this single press, so no drag stays active; the
                        // next press then reaches the Editing branch and can start one.
                        DragStarted = false;
                        // UpdateFigureFromDrawing ends by setting the state to Created, so the
                        // Editing assignment must come after it for the next press to move or
                        // resize the box.
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateEditing;
                        RenderChartDrawing();
                        break;
                    }
                // The first press on a finished box only switches it to Editing; moving or
                // resizing needs a second press.
                case FigureStateCreated:
                    {
                        this.Figure.State = FigureStateEditing;
                        RenderChartDrawing();
                        break;
                    }
                case FigureStateEditing:
                    {
                        // Repeated press events during one drag must not reset the drag origin or
                        // the grabbed handle.
                        if (DragStarted) { break; }
                        DragStarted = true;
                        startPoint = mousePoint;
                        MousePointsToStartPoints();
                        // A non-negative index from GetRectIndex means a corner handle was hit and
                        // the press starts a resize; -1 or any other negative value starts a move
                        // of the whole box.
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
                // Starts a drag again when a press arrives in Sizing with no drag active, taking a
                // fresh handle index; the state itself is not changed.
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
                // Same as the Sizing branch but without a handle lookup, since a move shifts every
                // point.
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
        /// Reshapes or shifts the box only while a drag is active; in all other states a move only
        /// updates the cursor.
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            // Runs before the DragStarted check, so the cursor is updated on every move, even
            // without a drag.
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
                            break;
                        }
                    case FigureStateCreated:
                        {
                            break;
                        }
                    case FigureStateSizing:
                        {
                            var point = mousePoint;
                            // With index -1 no handle is held, so the move falls through to the
                            // break and nothing changes.
                            if (dragRectIndex != -1)
                            {
                                // The rebuild reads points 0 and 2 as opposite corners, which
                                // needs the full five-point ring.
                                if (MousePoints.Count != 5)
                                {
                                    break;
                                }

                                // Point 0 supplies minx and miny and point 2 supplies maxx and
                                // maxy; the corner opposite the dragged handle is taken from these
                                // and stays fixed.
                                var first = MousePoints[0];
                                var third = MousePoints[2];
                                var minx = first.X;
                                var maxx = third.X;
                                var miny = first.Y;
                                var maxy = third.Y;

                                // Each case rebuilds all five points with the dragged corner at
                                // the mouse. Example: for box (10,20) to (110,120) with handle 2
                                // dragged to (150,160), the list becomes (10,20), (150,20),
                                // (150,160), (10,160), (10,20).
                                switch (dragRectIndex)
                                {
                                    //NW
                                    case 0:
                                        MousePoints = new List<Point>()
                                        {
                                            new Point(point.X, point.Y),
                                            new Point(maxx ,point.Y),
                                            new Point(maxx, maxy),
                                            new Point(point.X, maxy),
                                            new Point(point.X, point.Y)
                                        };
                                        MousePointsToOfmPoints();
                                        break;
                                    //NE
                                    case 1:
                                        MousePoints = new List<Point>
                                        {
                                            new Point(minx,point.Y),
                                            new Point(point.X,point.Y),
                                            new Point(point.X, maxy),
                                            new Point(minx ,maxy),
                                            new Point(minx,point.Y)
                                        };
                                        MousePointsToOfmPoints();
                                        break;
                                    //SE
                                    case 2:
                                        MousePoints = new List<Point>
                                        {
                                            new Point(minx,miny),
                                            new Point(point.X,miny),
                                            new Point(point.X ,point.Y),
                                            new Point(minx ,point.Y),
                                            new Point(minx,miny)
                                        };
                                        MousePointsToOfmPoints();
                                        break;
                                    //SW
                                    case 3:
                                        MousePoints = new List<Point>
                                        {
                                            new Point(point.X, miny),
                                            new Point(maxx ,miny),
                                            new Point(maxx, point.Y),
                                            new Point(point.X, point.Y),
                                            new Point(point.X, miny)
                                        };
                                        MousePointsToOfmPoints();
                                        break;
                                    // Index 4 is the closing copy of point 0, so it is rebuilt
                                    // exactly like the NW corner.
                                    case 4:
                                        MousePoints = new List<Point>
                                        {
                                            new Point(point.X, point.Y),
                                            new Point(maxx ,point.Y),
                                            new Point(maxx, maxy),
                                            new Point(point.X, maxy),
                                            new Point(point.X, point.Y)
                                        }; ;
                                        MousePointsToOfmPoints();
                                        break;
                                }

                                // In every case the rebuilt list already holds the mouse point at
                                // this index, so this write keeps the same value.
                                MousePoints[dragRectIndex] = point;
                                RenderChartDrawing();
                                // Returns straight after rendering; the Sizing branch has no
                                // further work.
                                return;
                            }

                            break;
                        }
                    case FigureStateMoving:
                        {
                            // MoveFigure shifts the points from the drag start to the current
                            // mouse position before they are redrawn.
                            MoveFigure(e, mousePoint);
                            RenderChartDrawing();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Ends a drag by writing the final geometry back to the Figure.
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
                        break;
                    }
                case FigureStateCreated:
                    {
                        break;
                    }
                case FigureStateSizing:
                    {
                        DragStarted = false;
                        // Copies the resized points and the polyline style into the Figure; that
                        // call sets Created, and the last assignment below sets Editing so the box
                        // can be resized again at once.
                        UpdateFigureFromDrawing();
                        this.Figure.State = FigureStateCreated;
                        this.Figure.State = FigureStateEditing;
                        break;
                    }
                case FigureStateMoving:
                    {
                        // Applies the release position before saving, so the stored points match
                        // where the mouse was let go.
                        MoveFigure(e, mousePoint);
                        DragStarted = false;
                        UpdateFigureFromDrawing();
                        // A moved box goes back to Created, so the next press only re-enters
                        // Editing.
                        this.Figure.State = FigureStateCreated;
                        break;
                    }
            }
            // Runs for every state, so no drag survives a release, including one in a state with
            // no branch here.
            DragStarted = false;

        }
        /// <summary>
        /// No branch changes anything, so a double-click has no effect on a box.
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
        /// StartDrawing has to run first so the polyline is on the canvas when DrawPolyLine draws
        /// the current points.
        /// </summary>
        public override void RenderChartDrawing()
        {
            StartDrawing();
            DrawPolyLine();
        }

        /// <summary>
        /// Copies the points and the polyline's stroke, fill and thickness into the Figure, then
        /// marks it Created.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
            MousePointsToOfmPoints();
            // A brush whose alpha is 0 is skipped, so a fully transparent stroke or fill never
            // overwrites the colour already stored in the Figure.
            if (polyLine.Stroke != null)
            {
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

            // StrokeThickness is a double and is truncated, so 2.7 is stored as 2.
            this.Figure.LineThickness = (int)polyLine.StrokeThickness;

            this.Figure.State = FigureStateCreated;
        }

        /// <summary>
        /// Goes the other way from UpdateFigureFromDrawing: it loads the stored points and applies
        /// the Figure's colours, thickness and dash style to the polyline.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
            OfmPointsToMousePoints();
            var polyline = GetOrAddPolyLine();
            polyline.Stroke = this.Figure.LineColor.ToBrush();
            polyline.Fill = this.Figure.ShapeColor.ToBrush();
            polyline.StrokeThickness = this.Figure.LineThickness;
            // LineType is parsed with OfmLineType.Solid given to ParseEnum, then turned into a
            // dash string that DoubleCollection.Parse reads.
            var type = this.Figure.LineType.ParseEnum(OfmLineType.Solid);
            polyLine.StrokeDashArray = DoubleCollection.Parse(type.ToDashArray());
        }

        /// <summary>
        /// Does nothing when no behaviour is attached, because the canvas comes from
        /// ChartBehaviorInfo.
        /// </summary>
        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null) return;
            var line = GetOrAddPolyLine();
            // WPF rejects adding an element that already has a parent, so the polyline is added
            // only when it is not already among the canvas children.
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
            }
        }
    }
}
