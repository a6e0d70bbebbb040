/*
 * Lets the user draw a closed polygon on a chart drawing canvas, zooms the geographic map to it on
 * double-click, and replaces the current workspace filter's entities with the map points that the
 * polygon selects. The four mouse handlers form a state machine keyed on the string Figure.State,
 * and they share DragStarted, startPoint, MousePoints and dragRectIndex between calls. While
 * Creating, each press-release fixes a vertex and each move rubber-bands the last point. A
 * double-click closes the ring and runs ZoomAndSelect, which turns the polyline into a DbGeography
 * polygon, zooms, selects points, then clears the figure and ends the draw mode. Editing, Sizing
 * and Moving drags adjust existing points and always return to Editing on mouse up.
 */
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
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// Zoom-filter shape whose single lazily created Polyline is both the rubber band while drawing
    /// and the source of the polygon geometry.
    /// </summary>
    public class ChartZoomFilter : ChartDrawing
    {
        /// <summary>
        /// Used as the SRID argument when GeoPointsToArea parses the polygon text.
        /// </summary>
        public const int SridGoogleMaps = 4326;
        public const int SridCustomMap = 3857;
        public override bool IsShape => true;
        protected override FigureType DrawingType { get; } = FigureType.ZoomFilter;

        public ChartZoomFilter(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info) : base(viewModel, figure, info)
        {
        }

        /// <summary>
        /// Mouse Down handling the different states of the shape
        /// </summary>
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            // Figure.State is stored as a string, so each handler parses it with FigureState.None
            // passed as the fallback before switching.
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;

                case FigureState.Creating:
                {
                    // DragStarted stays true across the whole Creating phase, so later presses add
                    // no second seed; vertices are added on mouse up instead.
                    if (DragStarted) return;

                    DragStarted = true;
                    startPoint = mousePoint;

                    // Both points start at the press location, so the list is [A, A]; the move
                    // handler then replaces the second one with the cursor.
                    var p1 = startPoint;
                    var p2 = startPoint;
                    MousePoints = new List<Point> { p1, p2 };

                    UpdateFigureFromDrawing();

                    RenderChartDrawing();

                    e.Handled = true;

                    break;
                }

                // A press on a finished figure only switches it to Editing; the next press is what
                // starts a size or move drag.
                case FigureState.Created:
                {
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                }

                case FigureState.Editing:
                {
                    if (DragStarted) return;

                    DragStarted = true;
                    startPoint = mousePoint;

                    MousePointsToStartPoints();

                    // A non-negative index means a vertex handle was hit and that vertex is
                    // resized; otherwise the whole figure is dragged.
                    dragRectIndex = GetRectIndex(e);

                    Figure.State = (dragRectIndex >= 0 ? FigureState.Sizing : FigureState.Moving).ToString();

                    RenderChartDrawing();

                    e.Handled = true;

                    break;
                }

                case FigureState.Sizing:
                {
                    if (DragStarted) return;

                    DragStarted = true;
                    startPoint = mousePoint;

                    MousePointsToStartPoints();

                    dragRectIndex = GetRectIndex(e);

                    RenderChartDrawing();

                    e.Handled = true;

                    break;
                }

                case FigureState.Moving:
                {
                    if (DragStarted) return;

                    DragStarted = true;
                    startPoint = mousePoint;

                    MousePointsToStartPoints();

                    RenderChartDrawing();

                    e.Handled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Mouse Moved in details for shape
        /// </summary>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            // The cursor is refreshed on every move, even when no drag is in progress.
            SetPolylineCursor();

            if (DragStarted)
            {
                switch (Figure.State.ParseEnum(FigureState.None))
                {
                    case FigureState.Creating:
                    {
                        if (DragStarted)
                        {
                            var p2 = mousePoint;
                            // Rubber-band step: the last point always follows the cursor, e.g. [A,
                            // A] becomes [A, C] while moving to C.
                            MousePoints.RemoveAt(MousePoints.Count - 1);
                            MousePoints.Add(p2);

                            UpdateMousePoints();
                            MousePointsToOfmPoints();

                            RenderChartDrawing();
                            e.Handled = true;
                        }

                        break;
                    }

                    case FigureState.Sizing:
                    {
                        var p2 = mousePoint;

                        if (dragRectIndex != -1)
                        {
                            // The first and last points are the same closing vertex of the ring,
                            // so dragging either one moves both. With 5 points, index 0 or 4 sets
                            // both, which keeps the polygon closed.
                            if (dragRectIndex == 0 || dragRectIndex == MousePoints.Count - 1)
                            {
                                MousePoints[0] = p2;
                                MousePoints[MousePoints.Count - 1] = p2;
                            }
                            else
                            {
                                MousePoints[dragRectIndex] = p2;
                            }

                            // Sizing only re-renders here; the figure itself is updated from the
                            // points on mouse up.
                            RenderChartDrawing();
                        }

                        e.Handled = true;

                        break;
                    }

                    case FigureState.Moving:
                    {
                        MoveFigure(e, mousePoint);

                        RenderChartDrawing();

                        e.Handled = true;
                        break;
                    }
                }

                // Any move made during a drag is marked handled, including moves in states the
                // switch does not list.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mouse Up and take handling of different states into account
        /// </summary>
        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;

                case FigureState.Creating:
                {
                    // The last point is replaced by the release point and then that point is added
                    // twice. For example, [A, C] becomes [A, C, C], so the extra copy becomes the
                    // next rubber-band point and C stays fixed as a vertex.
                    var p2 = mousePoint;

                    MousePoints.RemoveAt(MousePoints.Count - 1);
                    MousePoints.Add(p2);
                    MousePoints.Add(p2);

                    MousePointsToOfmPoints();

                    startPoint = p2;

                    RenderChartDrawing();

                    startPoint = mousePoint;

                    break;
                }

                // Clears any drag flag left over after a press that only switched the figure into
                // Editing.
                case FigureState.Created:
                    DragStarted = false;
                    break;

                case FigureState.Editing:
                    break;

                case FigureState.Moving:
                {
                    // The final MoveFigure call applies the offset of the release position before
                    // the points are closed into a ring and written back to the figure.
                    MoveFigure(e, mousePoint);

                    DragStarted = false;

                    CleanUpAndConnectMousePolygonPoints();

                    UpdateFigureFromDrawing();

                    // keep the Editing State
                    Figure.State = FigureState.Editing.ToString();

                    RenderChartDrawing();

                    e.Handled = true;
                    break;
                }

                case FigureState.Sizing:
                {
                    // Ends the resize and writes the closed points back to the figure, so they
                    // persist only from here on.
                    DragStarted = false;

                    CleanUpAndConnectMousePolygonPoints();

                    UpdateFigureFromDrawing();

                    // keep the Editing State
                    Figure.State = FigureState.Editing.ToString();

                    RenderChartDrawing();

                    e.Handled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Mouse Double Click and take different states into account
        /// </summary>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                // Double-clicks outside Creating are ignored, so an existing figure is never
                // re-zoomed.
                case FigureState.Created:
                case FigureState.Sizing:
                case FigureState.Moving:
                    return;

                case FigureState.None:
                    return;

                case FigureState.Creating:
                {
                    var p2 = mousePoint;

                    // The click point replaces the rubber-band point and the ring is closed only
                    // if it maps to a map position. ZoomAndSelect runs either way and rejects an
                    // unclosed polygon itself.
                    if (MouseToMapPoint(p2).HasValue)
                    {
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(p2);

                        CleanUpAndConnectMousePolygonPoints();

                        UpdateFigureFromDrawing();
                    }

                    DragStarted = false;

                    // Must run before the state is set, because ZoomAndSelect may set the state to
                    // None, and the assignment below then overrides it to Editing.
                    ZoomAndSelect();

                    Figure.State = FigureState.Editing.ToString();

                    RenderChartDrawing();

                    e.Handled = true;

                    break;
                }
            }
        }

        /// <summary>
        /// Do Zoom And Select
        /// </summary>
        private void ZoomAndSelect()
        {
            // Only a XamGeographicMap can convert canvas points to geographic ones, so on any
            // other viewer nothing is zoomed or cleared.
            var geoMap = ChartBehaviorInfo.SeriesViewer as XamGeographicMap;
            if (geoMap == null)
            {
                return;
            }

            var geoPoints = new List<Point>();
            // Drops consecutive duplicate points left by the duplicate-on-mouse-up scheme, e.g.
            // [A, C, C, D, A] becomes [A, C, D, A]. Because tmpP starts at the default (0, 0), a
            // leading (0, 0) point is skipped too.
            var tmpP = new Point();

            foreach (var p in polyLine.Points)
            {
                if (p == tmpP)
                {
                    continue;
                }

                tmpP = p;
                geoPoints.Add(p);
            }

            // A closed ring needs at least three distinct vertices plus the repeated first one,
            // which makes four points.
            if (geoPoints.Count < 4)
            {
                //at least 3 vertices
                return;
            }

            if (geoPoints.First() != geoPoints.Last())
            {
                return;
            }

            var newArea = GeoPointsToArea(geoPoints, geoMap);

            // ZoomToFit reports whether it zoomed. Only then are points selected; otherwise the
            // drag mode is reset and the figure returns to None. If the polygon text failed to
            // parse, newArea is null here.
            if (ViewModel.ZoomToFit(newArea))
            {
                SelectPoints(newArea);
            }
            else
            {
                if (ViewModel?.DrawMode != null)
                {
                    ViewModel.DrawMode.DragStarted = false;
                }

                Figure.State = FigureState.None.ToString();
            }

            // Reached on both branches: the figure points, the mouse points and the polyline are
            // all discarded, and DrawMode is set to null so the zoom filter ends after one use.
            Figure.EditPoints = new OfmList<OfmPoint>();
            Figure.OfmPoints = new OfmList<OfmPoint>();
            MousePoints = new List<Point>();

            // clear polygon in chart canvas panel UI after selecting data point on chart
            var chartDrawingCanvas = GetOrAddPolyLine();
            if (ChartBehaviorInfo.DrawingCanvas.Children.Contains(chartDrawingCanvas))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Remove(chartDrawingCanvas);
            }

            ChartBehaviorInfo?.DrawingCanvas.InvalidateVisual();

            ViewModel.DrawMode = null;
        }

        /// <summary>
        /// Select all items in the polygon
        /// </summary>
        /// <param name="polygon"></param>
        private void SelectPoints(DbGeography polygon)
        {
            // Selection needs the mapping layers, so other view models select nothing.
            var viewModel = ViewModel as MappingViewModel;
            if (viewModel == null)
            {
                return;
            }

            var polygonPoints = new List<GeoPoint>(); // points in poly
            var addPoints = new List<GeoPoint>();     // points to be added
            foreach (var par in viewModel.Layers.MappingData.PointList)
            {
                // Points with NaN coordinates, or with X or Y equal to -99999, are never tested or
                // selected.
                if (double.IsNaN(par.Y) ||
                    double.IsNaN(par.X) ||
                    MathUtility.IsEqual(-99999, par.Y) ||
                    MathUtility.IsEqual(-99999, par.X))
                {
                    continue;
                }

                // A null polygon skips every point, so SelectItemsForCurrentFilter receives an
                // empty list.
                if (polygon == null)
                {
                    continue;
                }

                // The coordinates are written as WKT with the invariant culture, so the decimal
                // separator is always a period whatever the user's locale.
                var pt = DbGeography.FromText(FormattableString.Invariant($"POINT({par.X} {par.Y})"));
                var isIntersects = false;
                // If Intersects throws, the point counts as not intersecting and then goes through
                // the orientation test below like any other.
                try
                {
                    isIntersects = pt.Intersects(polygon);
                }
                catch (Exception)
                {
                    //ignored
                }

                // The meaning of the intersect result is flipped by ring orientation: for a
                // left-handed polygon the non-intersecting points are selected, otherwise the
                // intersecting ones are.
                if (polygon.IsLeftHanded())
                {
                    if (!isIntersects)
                    {
                        addPoints.Add(par);
                    }
                    else
                    {
                        polygonPoints.Add(par);
                    }
                }
                else
                {
                    if (isIntersects)
                    {
                        addPoints.Add(par);
                    }
                    else
                    {
                        polygonPoints.Add(par);
                    }
                }
            }

            // Only addPoints is used; it replaces the current filter's entities rather than adding
            // to them.
            SelectItemsForCurrentFilter(addPoints);
        }

        private void SelectItemsForCurrentFilter(IEnumerable<object> items)
        {
            var selitems = new List<Entity>();
            var curFilter = WorkspaceService.GetCurrentFilter();

            // The foreach casts each item to ISelectableEntity, so an item of another type throws
            // InvalidCastException. Names that do not resolve in the current filter are dropped.
            foreach (ISelectableEntity point in items)
            {
                var it = WorkspaceService.GetEntityFromName(curFilter, point.EntityName, point.CategoryValueName);
                if (it != null)
                {
                    selitems.Add(it);
                }
            }

            WorkspaceService.SetEntitiesToCurrentFilter(selitems);
        }

        private void SelectItemsForInteraction(IEnumerable<object> addItems)
        {
            var selitems = new List<Entity>();
            var curFilter = WorkspaceService.GetCurrentFilter();

            foreach (ISelectableEntity point in addItems)
            {
                var it = WorkspaceService.GetEntityFromName(curFilter, point.EntityName, point.CategoryValueName);
                if (it != null)
                {
                    selitems.Add(it);
                }
            }

            var allet = new List<Entity>();
            var rmel = new List<Entity>();
            // Toggle behaviour: entities already in the current entity are removed, and the rest
            // are added.
            foreach (var it in selitems)
            {
                if (WorkspaceService.IsEntityPartOfCurrentEntity(it))
                {
                    rmel.Add(it);
                }
                else
                {
                    allet.Add(it);
                }
            }

            WorkspaceService.AddEntitiesToCurrentEntity(allet);
            WorkspaceService.RemoveEntitiesFromCurrentEntity(rmel);
        }

        private void RemoveItemsForInteraction(IEnumerable<object> removeItems)
        {
            var selitems = new List<Entity>();
            var curFilter = WorkspaceService.GetCurrentFilter();

            foreach (ISelectableEntity point in removeItems)
            {
                var it = WorkspaceService.GetEntityFromName(curFilter, point.EntityName, point.CategoryValueName);
                if (it != null)
                {
                    selitems.Add(it);
                }
            }

            // Every entity that resolves in the current filter is removed; unresolved names are
            // ignored.
            var rmel = new List<Entity>();
            foreach (var it in selitems)
            {
                rmel.Add(it);
            }

            WorkspaceService.RemoveEntitiesFromCurrentEntity(rmel);
        }

        private static DbGeography GeoPointsToArea(List<Point> geoPoints, XamGeographicMap geoMap)
        {
            var i = 0;
            var sb = new StringBuilder();
            sb.Append("POLYGON((");
            foreach (var par in geoPoints)
            {
                // Invalid points are left out of the ring, which can leave it unclosed so that
                // parsing fails.
                if (par.IsNotValid())
                {
                    continue;
                }

                // Canvas points are converted to geographic coordinates through the map and
                // written as "X Y" pairs joined by commas inside POLYGON((...)).
                Point pt = geoMap.GetGeographicPoint(par);
                if (i == 0)
                {
                    sb.Append(pt.X.ToString(CultureInfo.InvariantCulture) + " " + pt.Y.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append("," + pt.X.ToString(CultureInfo.InvariantCulture) + " " + pt.Y.ToString(CultureInfo.InvariantCulture));
                }

                i++;
            }

            sb.Append("))");

            try
            {
                // A parse failure, such as too few points or an unclosed ring, is swallowed and
                // gives null.
                return DbGeography.PolygonFromText(sb.ToString(), SridGoogleMaps);
            }
            catch (Exception)
            {
                //ignored
            }

            return null;
        }

        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null)
            {
                return;
            }

            var chartDrawingCanvas = GetOrAddPolyLine();

            // The Contains check keeps the polyline from being added twice; WPF throws when an
            // element that already has a parent is added again.
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(chartDrawingCanvas))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(chartDrawingCanvas);
            }
        }

        public override void RenderChartDrawing()
        {
            // Ensures the polyline is on the canvas before drawing, since ZoomAndSelect may have
            // removed it.
            StartDrawing();

            DrawPolyLine();
        }

        public override void UpdateDrawingFromFigure()
        {
        }

        public override void UpdateFigureFromDrawing()
        {
            // Mouse points are converted first, so the figure's points are updated even when no
            // polyline exists yet.
            MousePointsToOfmPoints();

            if (polyLine == null)
            {
                return;
            }

            if (polyLine.Stroke != null)
            {
                // Colours are copied only from brushes that are not fully transparent. The cast
                // assumes SolidColorBrush, which GetOrAddPolyLine creates.
                if (((SolidColorBrush)polyLine.Stroke).Color.A != 0x00)
                {
                    Figure.LineColor = ((SolidColorBrush)polyLine.Stroke).Color.ToOfmColor();
                }
            }

            if (polyLine.Fill != null)
            {
                if (((SolidColorBrush)polyLine.Fill).Color.A != 0x00)
                {
                    Figure.ShapeColor = ((SolidColorBrush)polyLine.Fill).Color.ToOfmColor();
                }
            }

            // The thickness is truncated, so 2.7 would be stored as 2.
            Figure.LineThickness = (int)polyLine.StrokeThickness;
        }

        public double NonGeoArea(List<Point> vertices)
        {
            // Shoelace area. Appending the first vertex changes the caller's list, and an empty
            // list throws here. A square (0,0),(2,0),(2,2),(0,2) gives the terms 0+4+4+0 = 8, so
            // the area is 8/2 = 4.
            vertices.Add(vertices[0]); // close polygons
            return Math.Abs(vertices.Take(vertices.Count - 1)
                .Select((p, i) => ((p.X * (vertices[i + 1].Y)) - (p.Y * vertices[i + 1].X))).Sum() / 2);
        }

        /// <summary>
        /// Created on first use with a red stroke, a yellow fill passed through ToAlpha(127) and a
        /// stroke thickness of 2; the same instance is reused by every later call.
        /// </summary>
        public override Polyline GetOrAddPolyLine() 
            => polyLine ?? (polyLine = new Polyline { Points = new PointCollection(), Stroke = Brushes.Red, Fill = new SolidColorBrush(Colors.Yellow.ToAlpha(127)), StrokeThickness = 2 });
    }
}
