// Written for this build: the first commit's drawing figures derive from this class but no part
// holds it. Only the members that they and their callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// A figure drawn on the map with the mouse. It keeps the figure, the view model it belongs to
    /// and the behaviour whose canvas it draws on; its points on that canvas (MousePoints) follow
    /// the mouse while the figure is created, sized or moved, and are stored in the figure as map
    /// coordinates. The figure moves through the states None, Creating, Created, Editing, Sizing
    /// and Moving.
    /// </summary>
    public abstract class ChartDrawing : IChartDrawing
    {
        protected const string FigureStateNone = DrawingViewModelBase.FigureStateNone;
        protected const string FigureStateCreating = DrawingViewModelBase.FigureStateCreating;
        protected const string FigureStateCreated = DrawingViewModelBase.FigureStateCreated;
        protected const string FigureStateEditing = DrawingViewModelBase.FigureStateEditing;
        protected const string FigureStateSizing = DrawingViewModelBase.FigureStateSizing;
        protected const string FigureStateMoving = DrawingViewModelBase.FigureStateMoving;

        /// <summary>How near (in pixels) the mouse must be to a point to take hold of it.</summary>
        private const double HandleSize = 6;

        /// <summary>The line the figure is drawn with.</summary>
        protected Polyline polyLine;

        /// <summary>The label a measuring figure shows its result in.</summary>
        protected Label label;

        /// <summary>Where the mouse went down for the current drag.</summary>
        protected Point startPoint;

        /// <summary>The index of the point being dragged, or -1.</summary>
        protected int dragRectIndex = -1;

        /// <summary>The points as they were when the drag started.</summary>
        private List<Point> startPoints = new List<Point>();

        protected ChartDrawing(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
        {
            ViewModel = viewModel;
            Figure = figure;
            ChartBehaviorInfo = info;
            if (figure.State == FigureStateNone)
            {
                figure.State = FigureStateCreating;
                figure.Type = DrawingType.ToString();
            }
        }

        public IDrawingViewModel ViewModel { get; }

        protected static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        public Figure Figure { get; }

        /// <summary>The behaviour whose canvas the figure is drawn on (null before one takes it).</summary>
        public MouseDrawingBehavior ChartBehaviorInfo { get; set; }

        /// <summary>True while a mouse button is held for the figure.</summary>
        public bool DragStarted { get; set; }

        /// <summary>The figure's points on the drawing canvas.</summary>
        public List<Point> MousePoints { get; set; } = new List<Point>();

        /// <summary>True while the figure is being edited (its handles can be taken).</summary>
        public bool IsInEditMode => Figure.State == FigureStateEditing || Figure.State == FigureStateSizing || Figure.State == FigureStateMoving;

        public abstract bool IsShape { get; }

        protected abstract FigureType DrawingType { get; }

        public abstract void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint);

        public abstract void DrawingMouseMove(MouseEventArgs e, Point mousePoint);

        public abstract void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint);

        public abstract void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint);

        public abstract void RenderChartDrawing();

        public abstract void UpdateFigureFromDrawing();

        public abstract void UpdateDrawingFromFigure();

        /// <summary>The line the figure is drawn with, made on first use.</summary>
        public virtual Polyline GetOrAddPolyLine()
        {
            return polyLine ?? (polyLine = new Polyline { Points = new PointCollection() });
        }

        /// <summary>Puts the figure's line on the drawing canvas.</summary>
        protected internal virtual void StartDrawing()
        {
            var line = GetOrAddPolyLine();
            if (ChartBehaviorInfo?.DrawingCanvas != null && !ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
            }
        }

        /// <summary>Ends the drawing: the figure is created and no drag goes on.</summary>
        public virtual void Complete()
        {
            DragStarted = false;
            UpdateFigureFromDrawing();
            Figure.State = FigureStateCreated;
        }

        /// <summary>Takes the figure's line and label off the canvas and forgets its points.</summary>
        public void ClearDrawing()
        {
            var canvas = ChartBehaviorInfo?.DrawingCanvas;
            if (canvas != null)
            {
                canvas.Children.Remove(polyLine);
                canvas.Children.Remove(label);
            }

            MousePoints = new List<Point>();
            polyLine?.Points.Clear();
        }

        /// <summary>The line follows the points.</summary>
        protected void DrawPolyLine()
        {
            GetOrAddPolyLine().Points = new PointCollection(MousePoints);
        }

        /// <summary>The index of the point under the mouse, or -1.</summary>
        protected int GetRectIndex(MouseEventArgs e)
        {
            if (ChartBehaviorInfo?.DrawingCanvas == null)
            {
                return -1;
            }

            var position = e.GetPosition(ChartBehaviorInfo.DrawingCanvas);
            return MousePoints.FindIndex(p => Math.Abs(p.X - position.X) <= HandleSize && Math.Abs(p.Y - position.Y) <= HandleSize);
        }

        /// <summary>Keeps the points as the drag starts, so a move offsets them from there.</summary>
        protected void MousePointsToStartPoints()
        {
            startPoints = new List<Point>(MousePoints);
        }

        /// <summary>Moves every point by the way the mouse went since the drag started.</summary>
        protected void MoveFigure(MouseEventArgs e, Point mousePoint)
        {
            var offset = mousePoint - startPoint;
            MousePoints = startPoints.Select(p => p + offset).ToList();
        }

        /// <summary>A moving cursor over a figure being edited, else the arrow.</summary>
        protected void SetPolylineCursor()
        {
            if (polyLine != null)
            {
                polyLine.Cursor = IsInEditMode ? Cursors.SizeAll : Cursors.Arrow;
            }
        }

        /// <summary>The line follows the points as they change while the figure is created.</summary>
        protected void UpdateMousePoints()
        {
            DrawPolyLine();
        }

        /// <summary>Drops a point that repeats the one before it.</summary>
        protected void CleanUpLinePoints()
        {
            MousePoints = MousePoints.Where((p, i) => i == 0 || p != MousePoints[i - 1]).ToList();
        }

        /// <summary>Drops repeated points and closes the ring (its last point is its first).</summary>
        protected void CleanUpAndConnectMousePolygonPoints()
        {
            CleanUpLinePoints();
            if (MousePoints.Count > 1 && MousePoints[0] == MousePoints[MousePoints.Count - 1])
            {
                MousePoints.RemoveAt(MousePoints.Count - 1);
            }

            if (MousePoints.Count > 0)
            {
                MousePoints.Add(MousePoints[0]);
            }
        }

        /// <summary>The figure's stored points as points of the drawing canvas.</summary>
        protected internal virtual void OfmPointsToMousePoints()
        {
            MousePoints = ToMousePoints(Figure.OfmPoints);
        }

        /// <summary>The drawn points stored in the figure.</summary>
        protected virtual void MousePointsToOfmPoints()
        {
            Figure.OfmPoints = ToOfmPoints(MousePoints);
        }

        /// <summary>The figure's edit points (its bounding box) as points of the drawing canvas.</summary>
        protected void EditPointsToMousePoints()
        {
            MousePoints = ToMousePoints(Figure.EditPoints);
        }

        /// <summary>The drawn points stored as the figure's edit points.</summary>
        protected void MousePointsToEditPoints()
        {
            Figure.EditPoints = ToOfmPoints(MousePoints);
        }

        /// <summary>The map coordinates (longitude, latitude) at a point of the canvas, or null off the map.</summary>
        protected Point? MouseToMapPoint(Point point)
        {
            var map = ChartBehaviorInfo?.SeriesViewer as XamGeographicMap;
            return map == null ? (Point?)null : map.GetGeographicPoint(point);
        }

        /// <summary>The point of the canvas at map coordinates, or null off the map.</summary>
        protected Point? MapToMousePoint(Point point)
        {
            var map = ChartBehaviorInfo?.SeriesViewer as XamGeographicMap;
            if (map == null || map.ActualWindowRect.Width <= 0 || map.ActualWindowRect.Height <= 0)
            {
                return null;
            }

            var window = map.ActualWindowRect;
            var world = map.GetWindowPoint(point);
            return new Point((world.X - window.Left) / window.Width * map.ActualWidth, (world.Y - window.Top) / window.Height * map.ActualHeight);
        }

        private List<Point> ToMousePoints(OfmList<OfmPoint> points)
        {
            return points.OfType<OfmPoint>()
                .Select(p => MapToMousePoint(new Point(p.X, p.Y)))
                .Where(p => p.HasValue)
                .Select(p => p.Value)
                .ToList();
        }

        private OfmList<OfmPoint> ToOfmPoints(IEnumerable<Point> points)
        {
            var result = new OfmList<OfmPoint>();
            foreach (var point in points.Select(MouseToMapPoint).Where(p => p.HasValue))
            {
                result.Add(new OfmPoint { X = point.Value.X, Y = point.Value.Y });
            }

            return result;
        }
    }

    /// <summary>The names of the figure states, as a figure stores them.</summary>
    public static class DrawingViewModelBase
    {
        public const string FigureStateNone = nameof(FigureState.None);
        public const string FigureStateCreating = nameof(FigureState.Creating);
        public const string FigureStateCreated = nameof(FigureState.Created);
        public const string FigureStateEditing = nameof(FigureState.Editing);
        public const string FigureStateSizing = nameof(FigureState.Sizing);
        public const string FigureStateMoving = nameof(FigureState.Moving);
    }

    /// <summary>What a canvas element of a figure carries in its Tag: the figure and its drawing.</summary>
    public class ChartDrawingInfo
    {
        public ChartDrawingInfo(Figure figure, ChartDrawing drawing, int index = 0)
        {
            Figure = figure;
            Drawing = drawing;
            Index = index;
        }

        public Figure Figure { get; }

        public ChartDrawing Drawing { get; }

        /// <summary>The point of the figure the element stands for (-1 for the whole figure).</summary>
        public int Index { get; }
    }
}
