/*
 * Keeps an ellipse figure as a closed five-point bounding box in MousePoints and draws it as two
 * polylines: a dashed black rectangle for the box and a filled outline of 60 points sampled around
 * the ellipse. Mouse events drive a state machine on Figure.State. A press while Creating seeds a
 * box, and a press while Editing picks Sizing or Moving depending on whether a handle was hit.
 * Moves rebuild or shift the box, and release commits it. UpdateFigureFromDrawing maps the box to
 * edit points and the outline to OfmPoints, with colours and thickness; UpdateDrawingFromFigure
 * rebuilds the box from those. The shared ellipseLine must exist, via GetOrAddEllipseLine, before
 * any method writes its Points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// Ellipse figure. The MousePoints hold the bounding box points.
    /// </summary>
    public class ChartEllipse : ChartDrawing
    {
        public override bool IsShape { get { return true; } }

        /// <summary>
        /// Holds the sampled ellipse outline. It is created lazily by GetOrAddEllipseLine and stays
        /// null until then, which is why DrawingMouseMove checks it.
        /// </summary>
        protected Polyline ellipseLine { get; set; }

        protected override FigureType DrawingType { get; } = FigureType.Ellipse;

        public ChartEllipse(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
           : base(viewModel, figure, info)
        {
            // Starts empty; a Creating press or OfmPointsToMousePoints fills it with the
            // five-point box.
            this.MousePoints = new List<Point>();
        }

        #region Override
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (this.Figure.State)
            {
                case DrawingViewModelBase.FigureStateNone:
                    break;
                case DrawingViewModelBase.FigureStateCreating:
                    {
                        // Seeds a 100 by 100 box clockwise from the click in screen coordinates,
                        // closed by repeating the first point. For example, a click at (10,20)
                        // gives (10,20),(110,20),(110,120),(10,120),(10,20).
                        Point point1 = mousePoint;
                        Point point2 = new Point(point1.X + 100, point1.Y);
                        Point point3 = new Point(point1.X + 100, point1.Y + 100);
                        Point point4 = new Point(point1.X, point1.Y + 100);
                        this.MousePoints = new List<Point> { point1, point2, point3, point4, point1 };

                        this.DragStarted = false;

                        // Renders, then commits to the figure, which sets Created. The state is
                        // then switched to Editing and the figure is rendered again in that mode.
                        this.RenderChartDrawing();
                        this.UpdateFigureFromDrawing();

                        this.Figure.State = DrawingViewModelBase.FigureStateEditing;
                        this.RenderChartDrawing();
                        break;
                    }

                case DrawingViewModelBase.FigureStateCreated:
                    this.Figure.State = DrawingViewModelBase.FigureStateEditing;
                    this.RenderChartDrawing();
                    break;
                case DrawingViewModelBase.FigureStateEditing:
                    // Ignores a repeated press while a drag is already under way.
                    if (DragStarted) return;
                    DragStarted = true;
                    // startPoint keeps the press position for the drag that follows.
                    this.startPoint = mousePoint;
                    MousePointsToStartPoints();
                    // A non-negative index means a box handle was hit, so the drag resizes;
                    // otherwise it moves the whole figure.
                    this.dragRectIndex = GetRectIndex(e);
                    this.Figure.State = this.dragRectIndex >= 0 ? DrawingViewModelBase.FigureStateSizing : DrawingViewModelBase.FigureStateMoving;
                    this.RenderChartDrawing();
                    break;

                case DrawingViewModelBase.FigureStateSizing:
                    if (DragStarted) return;
                    DragStarted = true;
                    this.startPoint = mousePoint;
                    MousePointsToStartPoints();
                    this.dragRectIndex = GetRectIndex(e);
                    this.RenderChartDrawing();
                    break;
                case DrawingViewModelBase.FigureStateMoving:
                    if (DragStarted) return;
                    DragStarted = true;
                    this.startPoint = mousePoint;
                    MousePointsToStartPoints();
                    this.RenderChartDrawing();
                    break;
            }
        }

        /// <summary>
        /// The cursor update runs on every move, with or without a drag, so hovering the outline in
        /// edit mode shows the move cursor.
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            // change the cursor icon 
            if (ellipseLine != null && ellipseLine.IsMouseOver && IsInEditMode)
            {
                if (ellipseLine.Cursor != Cursors.SizeAll)
                {
                    ellipseLine.Cursor = Cursors.SizeAll;
                }

            }
            else
            {
                if (ellipseLine != null && ellipseLine.Cursor != Cursors.Arrow)
                {
                    ellipseLine.Cursor = Cursors.Arrow;
                }
            }
            // Everything below runs only between a press that set DragStarted and the release.
            if (!DragStarted) return;
            
            switch (this.Figure.State)
            {
                case DrawingViewModelBase.FigureStateNone:
                case DrawingViewModelBase.FigureStateCreating:
                case DrawingViewModelBase.FigureStateCreated:
                    break;
                case DrawingViewModelBase.FigureStateSizing:
                    var newPoint = mousePoint;
                    // An index of -1 means no handle was grabbed, so there is nothing to resize.
                    if (this.dragRectIndex == -1)
                    {
                        return;
                    }
                    // The cases below read and rebuild exactly five points, so any other shape of
                    // list is left alone.
                    if (this.MousePoints.Count !=5) break;
                    // Points 0 and 2 are opposite corners, giving the current extents x1,y1 and
                    // x2,y2.
                    var point1 = this.MousePoints[0];
                    var point2 = this.MousePoints[2];
                    var x1 = point1.X;
                    var x2 = point2.X;
                    var y1 = point1.Y;
                    var y2 = point2.Y;

                    // Each case rebuilds the box with the dragged corner at the mouse and the
                    // opposite corner fixed. For case 2 with box (0,0)-(100,100), a drag to
                    // (150,80) gives (0,0),(150,0),(150,80),(0,80),(0,0).
                    switch (this.dragRectIndex)
                    {
                        case 0:
                            this.MousePoints = new List<Point> { new Point(newPoint.X, newPoint.Y), 
                                new Point(x2, newPoint.Y), new Point(x2, y2), new Point(newPoint.X, y2),
                                new Point(newPoint.X, newPoint.Y) };
                            break;
                        case 1:
                            this.MousePoints = new List<Point> { new Point(x1, newPoint.Y), 
                                new Point(newPoint.X, newPoint.Y), new Point(newPoint.X, y2), new Point(x1, y2),
                                new Point(x1, newPoint.Y) };
                            break;
                        case 2:
                            this.MousePoints = new List<Point> { new Point(x1, y1), 
                                new Point(newPoint.X, y1), new Point(newPoint.X, newPoint.Y), new Point(x1, newPoint.Y),
                                new Point(x1, y1) };
                            break;
                        case 3:
                            this.MousePoints = new List<Point> { new Point(newPoint.X, y1), 
                                new Point(x2, y1), new Point(x2, newPoint.Y), new Point(newPoint.X, newPoint.Y),
                                new Point(newPoint.X, y1) };
                            break;
                        // Index 4 is the closing copy of point 0, so it resizes the same way as
                        // case 0.
                        case 4:
                            this.MousePoints = new List<Point> { new Point(newPoint.X, newPoint.Y), 
                                new Point(x2, newPoint.Y), new Point(x2, y2), new Point(newPoint.X, y2),
                                new Point(newPoint.X, newPoint.Y) };
                            break;
                    }

                    this.MousePoints[this.dragRectIndex] = newPoint;
                    this.RenderChartDrawing();
                    break;
                case DrawingViewModelBase.FigureStateMoving:
                    MoveFigure(e, mousePoint);
                    this.RenderChartDrawing();
                    break;
            }
        }

        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (this.Figure.State)
            {
                case DrawingViewModelBase.FigureStateSizing:
                    this.DragStarted = false;
                    // Commits the resized box and outline to the figure before the state leaves
                    // Sizing.
                    this.UpdateFigureFromDrawing();

                    // firstly change state to created then to editing
                    this.Figure.State = DrawingViewModelBase.FigureStateCreated;
                    this.Figure.State = DrawingViewModelBase.FigureStateEditing;
                    break;
                case DrawingViewModelBase.FigureStateMoving:
                    // Applies the release position as well, so movement after the last move event
                    // is kept.
                    MoveFigure(e, mousePoint);
                    this.DragStarted = false;

                    this.UpdateFigureFromDrawing();
                    // A move ends in Created, while a resize goes back to Editing.
                    this.Figure.State = DrawingViewModelBase.FigureStateCreated;
                    break;
            }
            // Cleared in every state, so a release outside Sizing or Moving also ends any drag.
            DragStarted = false;
        }

        /// <summary>
        /// A double click has no effect in any state.
        /// </summary>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (this.Figure.State)
            {
                case DrawingViewModelBase.FigureStateNone:
                case DrawingViewModelBase.FigureStateCreating:
                case DrawingViewModelBase.FigureStateCreated:
                case DrawingViewModelBase.FigureStateSizing:
                case DrawingViewModelBase.FigureStateMoving:
                    break;
            }
        }

        /// <summary>
        /// StartDrawing first makes sure both polylines are on the canvas. DrawPolyLine draws the
        /// box, and DrawEllipse resamples the outline from the same MousePoints.
        /// </summary>
        public override void RenderChartDrawing()
        {
            this.StartDrawing();
            this.DrawPolyLine();
            this.DrawEllipse();
        }

        
        public override void UpdateFigureFromDrawing()
        {
            // Also creates ellipseLine if needed, so the Stroke and Fill reads below have an
            // element to read.
            this.MousePointsToOfmPoints();
            //Try setting color, to avoid alpha value is 0.
            if (this.ellipseLine.Stroke != null)
            {
                // Both brushes are read as SolidColorBrush. A fully transparent colour is not
                // copied, so the figure keeps its stored colour.
                if (((SolidColorBrush)this.ellipseLine.Stroke).Color.A != 0)  //Get Color
                {
                    this.Figure.LineColor = ((SolidColorBrush)this.ellipseLine.Stroke).Color.ToOfmColor();
                }                                           
            }
            if (this.ellipseLine.Fill != null)
            {
                if (((SolidColorBrush)this.ellipseLine.Fill).Color.A != 0)  //Get Color
                {
                    this.Figure.ShapeColor = ((SolidColorBrush)this.ellipseLine.Fill).Color.ToOfmColor();
                }
            }

            // Thickness is truncated to an int, so 2.7 is stored as 2.
            this.Figure.LineThickness = (int)this.ellipseLine.StrokeThickness;

            // Every commit leaves the figure Created; callers that want Editing set it afterwards.
            this.Figure.State = DrawingViewModelBase.FigureStateCreated;
        }

        public override void UpdateDrawingFromFigure()
        {
            // The ellipse line must exist first because OfmPointsToMousePoints writes its Points.
            var poly = GetOrAddEllipseLine();
            this.OfmPointsToMousePoints();
            poly.Stroke = this.Figure.LineColor.ToBrush();
            poly.Fill = this.Figure.ShapeColor.ToBrush();
            poly.StrokeThickness = this.Figure.LineThickness;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add polyline into DrawCanvas, avoid multiply added.
        /// </summary>
        internal protected override void StartDrawing()
        {
            // Without behaviour info there is no canvas to add to.
            if (this.ChartBehaviorInfo == null) return;
            var polyline = this.GetOrAddPolyLine();
            // Checked first because WPF throws when an element that already has a parent is added
            // again.
            if (!this.ChartBehaviorInfo.DrawingCanvas.Children.Contains(polyline))
            {
                this.ChartBehaviorInfo.DrawingCanvas.Children.Add(polyline);
            }
            var ellipseline = this.GetOrAddEllipseLine();
            if (!this.ChartBehaviorInfo.DrawingCanvas.Children.Contains(ellipseline))
            {
                this.ChartBehaviorInfo.DrawingCanvas.Children.Add(ellipseline);
            }

        }

        internal protected override void OfmPointsToMousePoints()
        {
            // Runs on both paths below, so the outline is refreshed from the stored map points
            // either way.
            var points1 = this.OfmPointsToEllipsePoints();
            // With more than four edit points stored, the box is taken from them directly.
            if (this.Figure.EditPoints.Count > 4)
            {
                this.EditPointsToMousePoints();
                return;
            }
            // With fewer than three mapped points, no box can be derived and MousePoints stays
            // unchanged.
            if (points1.Count <= 2)
                return;
            // The box is the outline's extent. For an outline spanning x 10 to 110 and y 20 to 70,
            // it becomes (10,20),(110,20),(110,70),(10,70),(10,20).
            var minX = points1.Min(p => p.X);
            var minY = points1.Min(p => p.Y);

            var maxX = points1.Max(p => p.X);
            var maxY = points1.Max(p => p.Y);
            var points2 = new List<Point> { new Point(minX, minY), new Point(maxX, minY), 
                new Point(maxX, maxY), new Point(minX, maxY), new Point(minX, minY) };

            this.MousePoints = points2;
            // Stores the derived box as edit points, so the next load takes the direct path.
            this.MousePointsToEditPoints();
        }

        /// <summary>
        /// Bounding box to edit points, ellipse outline to figure points
        /// </summary>
        protected override void MousePointsToOfmPoints()
        {
            // The box becomes the edit points and the outline becomes the figure points, both in
            // map coordinates.
            MousePointsToEditPoints();
            EllipsePointsToOfmPoints(GetOrAddEllipseLine());
        }

        #endregion

        
        #region Private Method

        /// <summary>
        /// Maps each stored point to screen coordinates and drops any for which MapToMousePoint
        /// gives no value, so the outline can have fewer vertices than the figure.
        /// </summary>
        private List<Point> OfmPointsToEllipsePoints()
        {
            var points = new List<Point>();
            foreach (Velroren.Production.Ofm.Common.Models.OfmPoint p1 in this.Figure.OfmPoints.ToList())
            {
                var p2 = this.MapToMousePoint(new Point(p1.X, p1.Y));
                if (p2.HasValue)
                {
                    points.Add(p2.Value);
                }
            }
            var secRings = new PointCollection();
            foreach (var p in points)
            {
                secRings.Add(p);
            }
            this.ellipseLine.Points = secRings;
            return points;
        }

        /// <summary>
        /// Maps the outline back to map coordinates, dropping unmappable points, and replaces
        /// Figure.OfmPoints as a whole.
        /// </summary>
        private void EllipsePointsToOfmPoints(Polyline ellipseline)
        {
            OfmList<Velroren.Production.Ofm.Common.Models.OfmPoint> points = new OfmList<Velroren.Production.Ofm.Common.Models.OfmPoint>();
            foreach (Point p1 in ellipseline.Points)
            {
                var p2 = this.MouseToMapPoint(p1);
                if (p2.HasValue)
                {
                    points.Add(new Velroren.Production.Ofm.Common.Models.OfmPoint { X = p2.Value.X, Y = p2.Value.Y });
                }
            }
            this.Figure.OfmPoints = points;
        }

        /// <summary>
        /// calculate ellipse points from bounding box
        /// </summary>
        /// <param name="editPoints"></param>
        /// <returns></returns>
        public static List<Point> GetEllipsePoints(List<Point> editPoints)
        {
            List<Point> points = new List<Point>();
            // An empty list gives an empty outline.
            if (editPoints.Count < 1)
            {
                return points;
            }
            // a is the half-width from points 0 and 1, b the half-height from points 1 and 2, and
            // the centre is (widthInner, heightInner). For box (0,0),(100,0),(100,60) this gives
            // a=50, b=30 and centre (50,30), so 0 degrees maps to (100,30) and 90 degrees to
            // (50,60).
            double a = (editPoints[1].X - editPoints[0].X) / 2;
            double b = (editPoints[2].Y - editPoints[1].Y) / 2;
            double widthInner = a + editPoints[0].X;
            double heightInner = b + editPoints[1].Y;
            // Steps of 6 degrees give 60 points, from 0 to 354 degrees. A box dragged inside out
            // makes a or b negative, which traces the same ellipse in mirrored order.
            for (int i = 0; i < 360; i = i + 6)
            {
                double x = widthInner + a * Math.Cos(i * Math.PI / 180);
                double y = heightInner + b * Math.Sin(i * Math.PI / 180);
                var point = new Point(x, y);
                points.Add(point);
            }
            return points;
        }

        /// <summary>
        /// calculate ellipse points from bounding box
        /// </summary>
        /// <param name="editPoints"></param>
        /// <returns></returns>
        public static OfmList<OfmPoint> GetEllipsePoints(OfmList<OfmPoint> editPoints)
        {
            // Same construction as the Point overload, applied to map coordinates; each element is
            // cast to OfmPoint.
            OfmList <OfmPoint> points = new OfmList< OfmPoint>();
            if (editPoints.Count<1)
            {
                return points;
            }
            double a = (((OfmPoint)editPoints[1]).X - ((OfmPoint)editPoints[0]).X) / 2;
            double b = (((OfmPoint)editPoints[2]).Y - ((OfmPoint)editPoints[1]).Y) / 2;
            double widthInner = a + ((OfmPoint)editPoints[0]).X;
            double heightInner = b + ((OfmPoint)editPoints[1]).Y;
            for (int i = 0; i < 360; i = i + 6)
            {
                double x = widthInner + a * Math.Cos(i * Math.PI / 180);
                double y = heightInner + b * Math.Sin(i * Math.PI / 180);
                points.Add(new OfmPoint { X = x, Y = y });
            }
            return points;
        }

        public void DrawEllipse()
        {
            var secRings = new PointCollection();
            // The outline is always recomputed from the current box, so it follows every resize or
            // move.
            var ellipsePoints = GetEllipsePoints(this.MousePoints);
            foreach (var p in ellipsePoints)
            {
                secRings.Add(p);
            }
            this.ellipseLine.Points = secRings;
            // The Tag carries a ChartDrawingInfo for this figure and drawing, and z-index 3 sets
            // its stacking on the canvas.
            this.ellipseLine.Tag = new ChartDrawingInfo(this.Figure, this);
            Panel.SetZIndex(this.ellipseLine, 3);
            this.ChartBehaviorInfo.DrawingCanvas.InvalidateVisual();
        }
        #endregion

        #region Helper Func

        public Polyline GetOrAddEllipseLine()
        {
            // Default look until UpdateDrawingFromFigure applies the figure's style: red stroke,
            // red fill at alpha 128, thickness 2.
            return this.ellipseLine ?? (this.ellipseLine = new Polyline { Points = new PointCollection(), Stroke = Brushes.Red, Fill = new SolidColorBrush(Colors.Red.ToAlpha(128)), StrokeThickness = 2 });
        }

        public override Polyline GetOrAddPolyLine()
        {
            // Built once and reused. The box outline is black, unfilled and dashed two on, two
            // off, in units of the stroke thickness.
            if (this.polyLine != null) return this.polyLine;
            var polyLine = this.polyLine = new Polyline { Points = new PointCollection() };
            polyLine.Stroke = Brushes.Black;
            polyLine.Fill = null;
            polyLine.StrokeThickness = 2;
            polyLine.StrokeDashArray = new DoubleCollection { 2, 2 };
            return polyLine;
        }
        #endregion
    }
}
