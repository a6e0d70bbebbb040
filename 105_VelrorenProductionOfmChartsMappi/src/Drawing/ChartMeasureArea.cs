/*
 * Lets the user draw a polygon on the chart canvas with the mouse and labels it with the area it
 * encloses. Mouse handlers move Figure.State through Creating, Editing, Sizing and Moving and edit
 * the shared MousePoints list; after each change they call RenderChartDrawing, which puts the
 * polyline and label on the canvas, redraws the polyline and recomputes the area. The area is
 * measured only for a closed ring. On a geographic map the pixel vertices become map coordinates
 * and are measured as SQL Server geography; otherwise they are scaled by XYFactor and summed with
 * the shoelace formula. Both results pass through SI to the display unit.
 */
using Infragistics.Controls.Maps;
using Microsoft.SqlServer.Types;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data.Spatial;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SW = System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public class ChartMeasureArea : ChartDrawing
    {
        public const int SridGoogleMaps = 4326;
        public const int SridCustomMap = 3857;

        #region Constructor
        public ChartMeasureArea(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
                    : base(viewModel, figure, info) { }
        #endregion

        public override bool IsShape => true;
        protected override FigureType DrawingType { get; } = FigureType.MeasureArea;

        #region Event Handlers
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;
                case FigureState.Creating:
                    if (DragStarted) return;
                    DragStarted = true;
                    startPoint = mousePoint;
                    // Two copies of the press point: index 0 stays as the first vertex, and the
                    // last entry is the rubber-band vertex that each move replaces until a release
                    // fixes it.
                    MousePoints = new List<Point> { startPoint, startPoint };
                    UpdateFigureFromDrawing();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Created:
                    // A press on a finished figure only switches it into Editing, so the next
                    // press starts a resize or a move.
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Editing:
                    if (DragStarted) return;
                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    // A non-negative GetRectIndex means the press hit a vertex handle, which
                    // selects Sizing of that vertex; any other press selects Moving of the whole
                    // figure.
                    dragRectIndex = GetRectIndex(e);
                    Figure.State = (dragRectIndex >= 0 ? FigureState.Sizing : FigureState.Moving).ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Sizing:
                    if (DragStarted) return;
                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    dragRectIndex = GetRectIndex(e);
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Moving:
                    if (DragStarted) return;
                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            SetPolylineCursor();
            if (DragStarted)
            {
                switch (Figure.State.ParseEnum(FigureState.None))
                {
                    case FigureState.None:
                        break;
                    case FigureState.Creating:
                        if (!DragStarted) break;
                        var movingPoint = mousePoint;
                        // Only the rubber-band vertex follows the mouse, and the vertices already
                        // fixed stay where they are.
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(movingPoint);
                        UpdateMousePoints();
                        MousePointsToOfmPoints();
                        RenderChartDrawing();
                        e.Handled = true;
                        break;
                    case FigureState.Sizing:
                        var curPoint = mousePoint;
                        if (dragRectIndex != -1)
                        {
                            // The first and last points are the same corner of the closed ring, so
                            // dragging either one moves both and keeps the ring closed. For
                            // example, with A,B,C,A, dragging index 3 also moves index 0.
                            if (dragRectIndex == 0 || dragRectIndex == MousePoints.Count - 1)
                            {
                                MousePoints[0] = curPoint;
                                MousePoints[MousePoints.Count - 1] = curPoint;
                            }
                            else
                            {
                                MousePoints[dragRectIndex] = curPoint;
                            }
                            RenderChartDrawing();
                        }
                        e.Handled = true;

                        break;
                    case FigureState.Moving:
                        MoveFigure(e, mousePoint);
                        RenderChartDrawing();
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
                e.Handled = true;
            }
        }

        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;
                case FigureState.Creating:
                    var movingPoint = mousePoint;
                    // The release fixes the current vertex at the release point and appends
                    // another copy as the new rubber-band vertex. DragStarted stays true, so later
                    // moves stretch the next edge and each click adds a corner. For example, A,M
                    // after the first drag becomes A,B,B when released at B.
                    MousePoints.RemoveAt(MousePoints.Count - 1);
                    MousePoints.Add(movingPoint);
                    MousePoints.Add(movingPoint);
                    MousePointsToOfmPoints();
                    startPoint = movingPoint;
                    RenderChartDrawing();
                    startPoint = mousePoint;
                    e.Handled = true;
                    break;
                case FigureState.Created:
                    DragStarted = false;
                    break;
                case FigureState.Sizing:
                    DragStarted = false;
                    // Ending a resize or move tidies the points, writes them and the polyline
                    // style back to Figure, and returns to Editing so that a new press can start
                    // another drag.
                    CleanUpAndConnectMousePolygonPoints();
                    UpdateFigureFromDrawing();
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Moving:
                    MoveFigure(e, mousePoint);
                    DragStarted = false;
                    CleanUpAndConnectMousePolygonPoints();
                    UpdateFigureFromDrawing();
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;
                case FigureState.Creating:
                    var fmpoint = mousePoint;
                    // A double-click finishes creation: the last vertex is replaced by the click
                    // point only when that point maps onto the chart, but either way the drag ends
                    // and the figure enters Editing.
                    if (MouseToMapPoint(fmpoint).HasValue)
                    {
                        MousePoints.RemoveAt(MousePoints.Count - 1);
                        MousePoints.Add(fmpoint);
                        CleanUpAndConnectMousePolygonPoints();
                        UpdateFigureFromDrawing();
                        RenderChartDrawing();
                    }
                    DragStarted = false;
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Created:
                    break;
                case FigureState.Sizing:
                    break;
                case FigureState.Moving:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Drawing Methods
        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null) return;

            var line = GetOrAddPolyLine();
            var label = GetOrAddLabel();

            // The Contains checks let this run on every render without adding the same element to
            // the canvas twice, which WPF does not allow.
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(line))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(line);
            }
            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(label))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(label);
            }
        }

        public override void RenderChartDrawing()
        {
            // StartDrawing runs first because DrawPolyLine and CalculateAndShowArea use the
            // polyline and label that it creates.
            StartDrawing();
            DrawPolyLine();
            CalculateAndShowArea();
        }

        public override void UpdateDrawingFromFigure()
        {
        }

        public override void UpdateFigureFromDrawing()
        {
            // Figure points are written first, so they are updated even before the polyline
            // exists.
            MousePointsToOfmPoints();
            if (polyLine == null) return;

            // Colors are copied only when they are not fully transparent, so a transparent stroke
            // or fill leaves the figure's existing color; the thickness is truncated, for example
            // 2.7 becomes 2.
            if (polyLine.Stroke != null && ((SolidColorBrush)polyLine.Stroke).Color.A != 0)
                Figure.LineColor = ((SolidColorBrush)polyLine.Stroke).Color.ToOfmColor();

            if (polyLine.Fill != null && ((SolidColorBrush)polyLine.Fill).Color.A != 0)
                Figure.ShapeColor = ((SolidColorBrush)polyLine.Fill).Color.ToOfmColor();

            Figure.LineThickness = (int)polyLine.StrokeThickness;

        }

        private void CalculateAndShowArea()
        {
            // Area is measured only when the viewer is a XamGeographicMap, because its
            // GetGeographicPoint turns canvas pixels into map coordinates.
            if (ChartBehaviorInfo.SeriesViewer is XamGeographicMap geoMap)
            {
                var cleanPoints = new List<Point>();
                var prevPoint = new Point();
                // Consecutive duplicate points are dropped before the checks, such as the doubled
                // vertex that each creating release appends.
                foreach (var p in polyLine.Points)
                {
                    if (p == prevPoint) continue;
                    prevPoint = p;
                    cleanPoints.Add(p);
                }

                // The ring must be closed and have at least three distinct corners, for example
                // A,B,C,A; while the ring is still open, the label keeps its earlier text.
                if (cleanPoints.Count < 4) { return; }
                if (cleanPoints.First() != cleanPoints.Last()) { return; }

                var area = GetPolygonArea(ViewModel, geoMap, cleanPoints, true);
                // The "#.###" format keeps up to three decimals and drops a leading zero, so
                // 1234.56789 shows as 1234.568 and 0.5 shows as .5.
                label.Content = area.Item1.ToString("#.###") + " " + area.Item2;

                // The label sits 2 pixels right of and below the ring's closing vertex.
                var p0 = cleanPoints.Last();

                var ptX = p0.X + 2;
                var ptY = p0.Y + 2;
                label.Margin = new Thickness(ptX, ptY, 0, 0);
                label.HorizontalAlignment = HorizontalAlignment.Left;
                label.VerticalAlignment = VerticalAlignment.Top;
                label.HorizontalContentAlignment = HorizontalAlignment.Center;
                label.VerticalContentAlignment = VerticalAlignment.Center;
                label.Background = Brushes.White;
                label.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Gets the area from a list of geographical points.
        /// </summary>
        /// <param name="geoMap">The geo map.</param>
        /// <param name="geoPoints">The geo points.</param>
        /// <param name="isPixel">if set to <c>true</c> [is pixel].</param>
        /// <returns>Tuple of area value and unit string</returns>
        public static Tuple<double, string> GetPolygonArea(IDrawingViewModel viewModel, XamGeographicMap geoMap, List<Point> geoPoints, bool isPixel)
        {
            // The raw value is in square metres on a geographic map; otherwise its unit is the
            // coordinate unit with "2" appended, so a coordinate unit of "ft" gives "ft2".
            var systemAreaUnit = viewModel.UseGeoMap ? "m2" : MappingExtensions.GetXYCoordinateUnit() + "2";
            double area = viewModel.UseGeoMap
                ? GetPolygonArea(geoMap, geoPoints, isPixel)
                : GetNonGeoPolygonArea(viewModel, geoMap, geoPoints, isPixel);

            // An empty source unit skips the SI conversion and leaves the raw value.
            if (!string.IsNullOrEmpty(systemAreaUnit))
            {
                area = area.ToAreaSI(systemAreaUnit);
            }

            var displayAreaUnit = viewModel.DisplayAreaUnit;
            // NaN, which comes from a failed geography conversion, is returned unconverted
            // together with the display unit.
            if (double.IsNaN(area))
            {
                return new Tuple<double, string>(area, displayAreaUnit);
            }

            // An empty display unit leaves the value in SI and gives an empty unit text.
            if (!string.IsNullOrEmpty(displayAreaUnit))
            {
                area = area.AreaFromSI(displayAreaUnit);
            }

            return new Tuple<double, string>(area, displayAreaUnit);
        }

        /// <summary>
        /// Each valid point is converted from pixels to map coordinates when isPixel is true, and
        /// both axes are scaled by XYFactor, so the area scales by the factor squared (a factor of
        /// 2 gives four times the area). The shoelace sum then gives the area.
        /// </summary>
        private static double GetNonGeoPolygonArea(IDrawingViewModel viewModel, XamGeographicMap geoMap, List<Point> geoPoints, bool isPixel)
        {
            var ptList = new List<Point>();
            foreach (var item in geoPoints)
            {
                if (item.IsNotValid())
                    continue;
                var pt = isPixel ? geoMap.GetGeographicPoint(item) : item; // same thing, screenPos2LatLng

                ptList.Add(new Point(pt.X * viewModel.XYFactor, pt.Y * viewModel.XYFactor));
            }

            return NonGeoArea(ptList);
        }

        private static double GetPolygonArea(XamGeographicMap geoMap, List<Point> geoPoints, bool isPixel)
        {
            // GeoPointsToArea, default is counterClockwise, if > 5e+13 or NaN, change to clockwise
            var area = GeoPointsToArea(geoPoints, geoMap, isPixel);
            // SqlGeography treats the region to the left of the ring as its interior, so a ring in
            // the other orientation covers nearly the whole globe. For that reason, a result above
            // 5e13 square metres, or a failure, is retried with the vertices reversed. This
            // reverses the caller's list in place.
            if (area > 5e+13 || Double.IsNaN(area))
            {
                geoPoints.Reverse();
                area = GeoPointsToArea(geoPoints, geoMap, isPixel);
            }

            return area;
        }

        private static double GeoPointsToArea(List<Point> geoPoints, XamGeographicMap geoMap, bool isPixel)
        {
            var start = 0;
            var areaSB = new StringBuilder();
            areaSB.Append("POLYGON((");
            // Builds well-known text POLYGON((x y,x y,...)) from the valid points. Invariant
            // culture keeps the decimal separator a dot in every locale, because a comma would
            // split the coordinates.
            foreach (var item in geoPoints)
            {
                if (item.IsNotValid())
                    continue;
                var pt = isPixel ? geoMap.GetGeographicPoint(item) : item; // same thing, screenPos2LatLng
                // start counts the points already written, so every point except the first gets a
                // leading comma.
                if (start == 0)
                {
                    areaSB.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}", pt.X, pt.Y));
                }
                else
                {
                    areaSB.Append(string.Format(CultureInfo.InvariantCulture, ",{0} {1}", pt.X, pt.Y));
                }
                start++;
            }

            var firstPoint = geoPoints.First();
            var latestPoints = geoPoints.Last();
            if (!((geoPoints.Count > 2) && MathUtility.IsEqual(firstPoint.X, latestPoints.X) && MathUtility.IsEqual(firstPoint.Y, latestPoints.Y)))
            {
                areaSB.Append(string.Format(CultureInfo.InvariantCulture, ",{0} {1}", firstPoint.X, firstPoint.Y));
            }

            areaSB.Append("))");

            double area;
            try
            {
                // Step 1: Convert an area polygon to SqlGeography
                var areaAsText = areaSB.ToString();
                var chars = new SqlChars(new SqlString(areaAsText));
                // The text is parsed with DbGeography's default coordinate system id, so each
                // point is read as longitude then latitude, which matches X then Y from
                // GetGeographicPoint.
                var sqlGeoArea = SqlGeography.STGeomFromText(chars, DbGeography.DefaultCoordinateSystemId);

                // Step 2: Convert SqlGeography to DbGeography
                var fixedArea = sqlGeoArea.MakeValid();
                // The instance repaired by MakeValid is wrapped as a DbGeography, whose Area is in
                // square metres; a null Area becomes NaN.
                var dbGeographyArea = DbSpatialServices.Default.GeographyFromProviderValue(fixedArea);

                // Step 3: Get area size as metric area
                area = dbGeographyArea.Area ?? Double.NaN;
            }
            catch (Exception)
            {
                // Any parse or conversion failure gives NaN, which the caller treats as a cue to
                // retry with reversed vertices.
                area = Double.NaN;
            }
            return area;
        }

        /// <summary>
        /// Shoelace formula: the first vertex is appended to the caller's list to close the ring,
        /// then the cross products of consecutive pairs are summed and halved, and the absolute
        /// value makes orientation irrelevant. For the square (0,0),(2,0),(2,2),(0,2), the terms 0,
        /// 4, 4, 0 sum to 8, giving an area of 4. An empty list throws on vertices[0].
        /// </summary>
        public static double NonGeoArea(List<Point> vertices)
        {
            vertices.Add(vertices[0]);
            var area = Math.Abs(vertices.Take(vertices.Count - 1)
                .Select((p, i) => (p.X * vertices[i + 1].Y) - (p.Y * vertices[i + 1].X))
                .Sum() / 2);
            return area;
        }

        public override Polyline GetOrAddPolyLine()
        {
            // The polyline is created once and reused across renders, with a red 2-pixel stroke
            // and a yellow fill passed through ToAlpha(127).
            polyLine ??= new Polyline
            {
                Points = new PointCollection(),
                Stroke = Brushes.Red,
                Fill = new SolidColorBrush(Colors.Yellow.ToAlpha(127)),
                StrokeThickness = 2,
            };

            return polyLine;
        }

        public Label GetOrAddLabel()
        {
            // The label starts as red text with no background; CalculateAndShowArea switches it to
            // black on white once an area is shown.
            label ??= new Label
            {
                Foreground = Brushes.Red,
                Background = null,
                FontSize = 16,
            };

            return label;
        }
        #endregion
    }
}
