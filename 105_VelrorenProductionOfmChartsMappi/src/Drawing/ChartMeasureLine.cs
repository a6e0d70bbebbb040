/*
 * Lets the user drag a straight measuring line on the chart and labels it with its length. One
 * press-drag-release creates the line: the press seeds two points, each move replaces the last
 * one, and the release fixes it and leaves the figure in Editing. From Editing, a press on a
 * handle resizes one end and a press elsewhere moves the line. Each change calls
 * RenderChartDrawing, which puts the polyline and label on the canvas, redraws the polyline and
 * recomputes the length between the first and last points. That length is a map distance on a
 * geographic map, or a scaled Euclidean distance otherwise.
 */
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SW = System.Windows;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public class ChartMeasureLine : ChartDrawing
    {
        public override bool IsShape => false;
        protected override FigureType DrawingType { get; } = FigureType.MeasureLine;

        #region Constructor
        public ChartMeasureLine(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
                    : base(viewModel, figure, info)
        {
            // MousePoints starts empty rather than null, so a render before the first press finds
            // fewer than two points and leaves the label unchanged.
            MousePoints = new List<Point>();
        }
        #endregion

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
                    // Start and end both begin at the press point, and each move replaces the end.
                    MousePoints = new List<Point> { startPoint, startPoint };
                    UpdateFigureFromDrawing();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Created:
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Editing:
                    if (DragStarted) return;
                    DragStarted = true;
                    // Move offsets are taken from the press point.
                    startPoint = mousePoint;
                    MousePointsToStartPoints();
                    dragRectIndex = GetRectIndex(e);
                    // A press on a handle (a non-negative GetRectIndex) resizes that end point; a
                    // press anywhere else moves the whole line.
                    Figure.State = (dragRectIndex >= 0 ? FigureState.Sizing : FigureState.Moving).ToString();
                    RenderChartDrawing();
                    e.Handled = true;
                    break;
                case FigureState.Sizing:
                    if (DragStarted) return;
                    DragStarted = true;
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
                        // Only the end point follows the mouse, so the line stays anchored at the
                        // press point.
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
                            // Each handle index maps to exactly one point, so only that end of the
                            // line moves.
                            MousePoints[dragRectIndex] = curPoint;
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
                    // Unlike the area tool, the release fixes the end point without appending
                    // another point, so one drag makes the whole line.
                    MousePoints.RemoveAt(MousePoints.Count - 1);
                    MousePoints.Add(movingPoint);
                    MousePointsToOfmPoints();
                    startPoint = movingPoint;
                    Figure.State = FigureState.Created.ToString();
                    // Created is set and then immediately overwritten, so the figure ends in
                    // Editing, ready to be resized or moved.
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();

                    // Ending the drag here means later moves no longer stretch the line.
                    DragStarted = false;

                    e.Handled = true;
                    break;
                case FigureState.Created:
                    DragStarted = false;
                    break;
                case FigureState.Sizing:
                    DragStarted = false;
                    // Ending a resize or move tidies the points, writes them and the polyline
                    // style back to Figure, and returns to Editing.
                    CleanUpLinePoints();
                    UpdateFigureFromDrawing();
                    Figure.State = FigureState.Editing.ToString();
                    RenderChartDrawing();

                    e.Handled = true;
                    break;
                case FigureState.Moving:
                    MoveFigure(e, mousePoint);
                    DragStarted = false;
                    CleanUpLinePoints();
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
            // A double-click does nothing in any state, because creation already finishes on
            // release.
            switch (Figure.State.ParseEnum(FigureState.None))
            {
                case FigureState.None:
                    break;
                case FigureState.Creating:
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

            // The Contains checks let this run on every render without adding an element to the
            // canvas twice.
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
            // StartDrawing first creates the polyline and label that the next two calls use.
            StartDrawing();
            DrawPolyLine();
            CalculateAndShowLength();
        }

        public override void UpdateDrawingFromFigure()
        {
        }

        public override void UpdateFigureFromDrawing()
        {
            // Points are written first so that Figure gets them even before the polyline exists;
            // colors are copied only when not fully transparent, and the thickness is truncated to
            // an int.
            MousePointsToOfmPoints();
            if (polyLine == null) return;

            if (polyLine.Stroke != null && ((SolidColorBrush)polyLine.Stroke).Color.A != 0)
                Figure.LineColor = ((SolidColorBrush)polyLine.Stroke).Color.ToOfmColor();

            if (polyLine.Fill != null && ((SolidColorBrush)polyLine.Fill).Color.A != 0)
                Figure.ShapeColor = ((SolidColorBrush)polyLine.Fill).Color.ToOfmColor();

            Figure.LineThickness = (int)polyLine.StrokeThickness;

        }

        private void CalculateAndShowLength()
        {
            // Length is shown only for a XamGeographicMap viewer, which converts canvas pixels to
            // map coordinates.
            if (ChartBehaviorInfo.SeriesViewer is XamGeographicMap geoMap)
            {
                var systemLengthUnit = ViewModel.UseGeoMap ? "m" : MappingExtensions.GetXYCoordinateUnit();
                var displayFengthUnit = ViewModel.DisplayLengthUnit;
                // Without a coordinate unit the display unit is cleared, so no SI conversion
                // happens and no unit suffix is shown.
                if (string.IsNullOrEmpty(systemLengthUnit))
                {
                    displayFengthUnit = string.Empty;
                }

                double length = 0.0;

                // With fewer than two points the method returns before the label changes, and only
                // the first and last points are measured, so any points in between are ignored.
                if (MousePoints.Count < 2) return;
                // geo pt
                var pt = MousePoints.First();
                var latestPt = MousePoints.Last();
                var startGeo = geoMap.GetGeographicPoint(pt);
                var endGeo = geoMap.GetGeographicPoint(latestPt);

                if (ViewModel.UseGeoMap)
                {
                    // MapDistance receives latitude (Y) before longitude (X) for each end.
                    length += Utility.MappingExtensions.MapDistance(startGeo.Y, startGeo.X, endGeo.Y, endGeo.X);
                }
                else
                {
                    // Non-Geo Map, Get length from geo pt.Y, pt.X
                    var x1 = startGeo.X * ViewModel.XYFactor;
                    var x2 = endGeo.X * ViewModel.XYFactor;
                    var y1 = startGeo.Y * ViewModel.XYFactor;
                    var y2 = endGeo.Y * ViewModel.XYFactor;

                    // Euclidean distance of the scaled coordinates: ends (0,0) and (3,4) give 5
                    // with an XYFactor of 1 and 10 with an XYFactor of 2.
                    var dist = System.Math.Sqrt(System.Math.Abs(x2 - x1) * System.Math.Abs(x2 - x1) + System.Math.Abs(y2 - y1) * System.Math.Abs(y2 - y1));
                    if (!string.IsNullOrEmpty(systemLengthUnit))
                    {
                        dist = dist.ToLengthSI(systemLengthUnit);
                    }
                    else
                    {
                        displayFengthUnit = string.Empty;
                    }

                    length += dist;
                }

                // The length is converted from SI to the display unit unless that unit is empty.
                if (!string.IsNullOrEmpty(displayFengthUnit))
                {
                    length = length.LengthFromSI(displayFengthUnit);
                }

                // The value is shown with up to three decimals and no leading zero, so 0.25 shows
                // as .25; the label sits 2 pixels right of and below the end point.
                label.Content = length.ToString("#.###") + " " + displayFengthUnit;

                var p0 = latestPt;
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

        public override Polyline GetOrAddPolyLine()
        {
            // The polyline is created once and reused across renders, with a red 2-pixel stroke; a
            // two-point line encloses no area, so its fill does not show.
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
            // The label starts as red text with no background; CalculateAndShowLength switches it
            // to black on white once a length is shown.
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
