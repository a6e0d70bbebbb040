/*
 * Collects drawing commands one line at a time and turns them into Figure objects for a map. Parse
 * hands each line, already split into tokens, to the current ShapeFileState. That state either
 * updates the style values that carry over (colors, widths, fill, fonts) or fills PointList and
 * sets CurrentFigureType. AddShapeToFile then builds one Figure from that state, appends it to
 * ShapeList or PolylineList, and clears the values that belong to a single figure. Coordinates are
 * divided by an XY factor on the way out, and point and arc sizes also depend on the supplied
 * MappingViewModel.
 */
using System;
using System.Collections.Generic;
using Infragistics.Controls.Charts;
using System.Windows;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using System.Windows.Media;
using OfmColor = Velroren.Production.Ofm.Api.PlugIn.OfmColor;
using System.Diagnostics;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class AnnotationFileParser : IShapeParser
    {
        /// <summary>
        /// The state object that receives the next Parse call; it can be replaced through State so
        /// one parser instance handles lines of different kinds.
        /// </summary>
        private ShapeFileState _state;
        /// <summary>
        /// Color indices into the workspace palette or the fallback table in GetColorFromIndex; the
        /// value 99 means the matching hex string is used instead.
        /// </summary>
        public int CurrentColor { get; set; }
        public int CurrentOutlineColor { get; set; }
        public int CurrentLineWidth { get; set; }
        public int CurrentFill { get; set; }
        public int CurrentLineType { get; set; }
        public int CurrentFont { get; set; }
        public int CurrentAngle { get; set; }
        public int CurrentFontType { get; set; }
        public double CurrentFontSize { get; set; }
        public int CurrentJustification { get; set; }
        public int CurrentPointType { get; set; }
        public int CurrentPointSize { get; set; }
        /// <summary>
        /// Raw vertices of the figure being built, in file units; MoveState, TextState and
        /// InitializeFigureProperties replace the list, and the geometry states append to it.
        /// </summary>
        public List<Point> PointList { get; set; }
        public string CurrentText { get; set; }
        public string CurrentFontFamily { get; set; }

        /// <summary>
        /// Only consulted when the matching color index is 99.
        /// </summary>
        public string CurrentHexColor { get; set; }
        public string CurrentHexOutlineColor { get; set; }

        /// <summary>
        /// Name of a FigureType value set by the last geometry state; when it is empty or null,
        /// AddShapeToFile adds nothing.
        /// </summary>
        public string CurrentFigureType { get; set; }
        public int CurrentFontWeight { get; set; }
        public int CurrentFontStyle { get; set; }
        /// <summary>
        /// Boxes, ellipses, polygons, text and filled points go to ShapeList; lines, arcs,
        /// polylines and unfilled points go to PolylineList.
        /// </summary>
        public List<Figure> ShapeList;
        public List<Figure> PolylineList;

        /// <summary>
        /// Palette cached on the first color lookup; it stays null while no workspace service is
        /// available, so the lookup retries on every call.
        /// </summary>
        IList<Color> colorList;

        /// <summary>
        /// Every file coordinate is divided by this before it becomes an OfmPoint, e.g. with a
        /// factor of 1000 the point (5000, 2000) becomes (5, 2).
        /// </summary>
        private double XYFactor { get; }

        #region Arc
        /// <summary>
        /// Arc parameters written by ArcState; X and Y hold the centre in file units.
        /// </summary>
        public int DegreesStart { get; set; }
        public int DegreesEnd { get; set; }
        public double XRadius { get; set; }
        public double YRadius { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        #endregion


        /// <summary>
        /// Default style: color index 1, outline index 0, width 1, no fill and line type 1, so a
        /// move before any fill command starts a polyline.
        /// </summary>
        public AnnotationFileParser(ShapeFileState state, double xYFactor)
        {
            _state = state;
            XYFactor = xYFactor;
            PointList = new PointList();

            CurrentColor = 1;
            CurrentOutlineColor = 0;
            CurrentLineWidth = 1;
            CurrentFill = 0;
            CurrentLineType = 1;
            CurrentText = string.Empty;
            CurrentFontFamily = "Segoe UI";
            ShapeList = new List<Figure>();
            PolylineList = new List<Figure>();
        }

        protected static IWorkspaceFacade WorkspaceService
        {
            get { return Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// Forwards the token array to the current state, which changes this parser through
        /// IShapeParser.
        /// </summary>
        public void Parse(string[] parts)
        {
            _state.Parse(this, parts);
        }

        public ShapeFileState State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Call after the tokens of one figure have been parsed. Polylines and polygons with fewer
        /// than two vertices are dropped without notice. The reset below runs in every case, so
        /// text, angle and points never leak into the next figure, while colors, widths, fill and
        /// fonts carry over.
        /// </summary>
        public void AddShapeToFile(MappingViewModel mappingViewModel)
        {
            if (CurrentFigureType == FigureType.Box.ToString())
            {
                AddBox();
            }
            else if (CurrentFigureType == FigureType.Line.ToString())
            {
                AddLine();
            }
            else if (CurrentFigureType == FigureType.Text.ToString())
            {
                AddText();
            }
            else if (CurrentFigureType == FigureType.Ellipse.ToString())
            {
                AddEllipse();
            }
            else if (CurrentFigureType == FigureType.Arc.ToString())
            {
                AddArc(mappingViewModel);
            }
            else if (CurrentFigureType == FigureType.Point.ToString())
            {
                AddPoint(mappingViewModel);
            }
            else if (CurrentFigureType == FigureType.Polyline.ToString() && PointList.Count > 1)
            {
                AddPolyline();
            }
            else if (CurrentFigureType == FigureType.Polygon.ToString() && PointList.Count > 1)
            {
                AddPolygon();
            }

            InitializeFigureProperties();
            CurrentFigureType = string.Empty;
        }

        /// <summary>
        /// Uses the scaled PointList as edit points, then replaces the drawn outline with points
        /// computed from them; any exception is traced and the ellipse is left out of ShapeList.
        /// </summary>
        private void AddEllipse()
        {
            try
            {
                Figure ellipse = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Ellipse.ToString(),
                    Text = CurrentText,
                    EditPoints = GetOfmPointList(),
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentOutlineColor, CurrentHexOutlineColor).ToOfmColor(),
                    ShapeColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };
                EditPointsToEllipseOfmPoints(ellipse);
                ShapeList.Add(ellipse);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Scales by the view model's factor rather than XYFactor. Example: centre (100, 50),
        /// radius 20 and factor 10 give the closed box (8, 7), (12, 7), (12, 3), (8, 3), (8, 7),
        /// with centre (10, 5) and radius 2.
        /// </summary>
        private void AddArc(MappingViewModel mappingViewModel)
        {
            try
            {
                double xYFactor = mappingViewModel.XYFactor;
                var boundingBox = new OfmList<OfmPoint> { new OfmPoint { X = (X - XRadius)/xYFactor, Y = (Y + YRadius)/xYFactor },
                                                          new OfmPoint { X = (X + XRadius)/xYFactor, Y = (Y + YRadius)/xYFactor },
                                                          new OfmPoint { X = (X + XRadius)/xYFactor, Y = (Y - YRadius)/xYFactor },
                                                          new OfmPoint { X = (X - XRadius)/xYFactor, Y = (Y - YRadius)/xYFactor },
                                                          new OfmPoint { X = (X - XRadius)/xYFactor, Y = (Y + YRadius)/xYFactor }
                                                        };

                Figure arc = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Arc.ToString(),
                    Text = CurrentText,
                    DegreesStart = DegreesStart,
                    DegreesEnd = DegreesEnd,
                    XRadius = XRadius/xYFactor,
                    YRadius = YRadius/xYFactor,
                    X = X/xYFactor,
                    Y = Y/xYFactor,
                    EditPoints = boundingBox,
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };

                // Runs only after the arc fields above are set, because the whole figure is passed
                // in to produce the outline points.
                EditPointsToArcOfmPoints(arc);

                PolylineList.Add(arc);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Takes the five closed corners from BoxState as OfmPoints directly, so no outline
        /// conversion is needed.
        /// </summary>
        private void AddBox()
        {
            try
            {
                Figure box = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Box.ToString(),
                    Text = CurrentText,
                    Angle = CurrentAngle,
                    OfmPoints = GetOfmPointList(),
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentOutlineColor, CurrentHexOutlineColor).ToOfmColor(),
                    ShapeColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };
                ShapeList.Add(box);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The two endpoints from LineState become the figure's points; the line has no angle, and
        /// its color comes from CurrentColor.
        /// </summary>
        private void AddLine()
        {
            try
            {
                Figure line = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Line.ToString(),
                    Text = CurrentText,
                    OfmPoints = GetOfmPointList(),
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor(),
                };
                PolylineList.Add(line);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The line uses CurrentColor, whereas polygons use the outline color for the edge and
        /// CurrentColor for the fill.
        /// </summary>
        private void AddPolyline()
        {
            try
            {
                Figure line = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Polyline.ToString(),
                    Text = CurrentText,
                    Angle = CurrentAngle,
                    OfmPoints = GetOfmPointList(),
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };
                PolylineList.Add(line);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void AddPolygon()
        {
            try
            {
                Figure polygon = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Polygon.ToString(),
                    Text = CurrentText,
                    Angle = CurrentAngle,
                    OfmPoints = GetOfmPointList(),        
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentOutlineColor, CurrentHexOutlineColor).ToOfmColor(),
                    ShapeColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };
                ShapeList.Add(polygon);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Only the first point is used, as the anchor. The Font block has no new, so it sets
        /// members on the Font object the figure already holds. A weight or style value of exactly
        /// 1 turns on bold or italic. Line and fill are transparent so only the characters show.
        /// </summary>
        private void AddText()
        {
            try
            {
                Figure text = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Text.ToString(),
                    Text = CurrentText,
                    Font =
                    {
                        Name = CurrentFontFamily,
                        Size = CurrentFontSize,
                        Color = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor(),
                        IsBold = CurrentFontWeight == 1,
                        IsItalic = CurrentFontStyle == 1
                    },
                    Angle = CurrentAngle,
                    OfmPoints = GetOfmPointList(),
                    LineThickness = CurrentLineWidth,
                    LineColor = Colors.Transparent.ToOfmColor(),
                    ShapeColor = Colors.Transparent.ToOfmColor()
                };
                ShapeList.Add(text);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Places the marker at PointList[0]; with an empty list, the indexing in
        /// GetEditPointsFromPointSize throws, the catch traces it, and no figure is added.
        /// CurrentFill decides whether the marker goes to the outline list or the filled list.
        /// </summary>
        private void AddPoint(MappingViewModel mappingViewModel)
        {
            try
            {
                //Get 5 point bounding box
                OfmList<OfmPoint> bbox = GetEditPointsFromPointSize(mappingViewModel);

                Figure point = new Figure
                {
                    State = FigureState.Created.ToString(),
                    Type = FigureType.Ellipse.ToString(), // Point needs to be object, else first points do not turn to the right object if changed
                    Text = CurrentText,
                    PointSize = CurrentPointSize,
                    EditPoints = bbox,
                    LineType = GetLineTypeFromIndex(CurrentLineType),
                    LineThickness = CurrentLineWidth,
                    LineColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor(),
                    ShapeColor = GetColorFromIndex(CurrentColor, CurrentHexColor).ToOfmColor()
                };

                EditPointsToEllipseOfmPoints(point);

                if (CurrentFill == 0)
                {
                    PolylineList.Add(point);
                }
                else
                {
                    ShapeList.Add(point);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns a new list on each call, so every figure gets its own scaled OfmPoint instances.
        /// </summary>
        private OfmList<OfmPoint> GetOfmPointList()
        {
            var ofmPointList = new OfmList<OfmPoint>();
            foreach (var point in PointList)
            {
                var pointToAdd = new OfmPoint
                {
                    X = point.X / XYFactor,
                    Y = point.Y / XYFactor
                };
                ofmPointList.Add(pointToAdd);
            }

            return ofmPointList;
        }

        /// <summary>
        /// Clears only the values that belong to one figure; assigning a new list rather than
        /// clearing the old one leaves any earlier reference to that list untouched.
        /// </summary>
        private void InitializeFigureProperties()
        {
            CurrentText = string.Empty;
            CurrentAngle = 0;
            PointList = new List<Point>();
        }

        /// <summary>
        /// Builds a marker whose size is fixed in scaled view units at the current zoom. The first
        /// point is scaled, a square of plus or minus CurrentPointSize is built around it, and each
        /// corner is unscaled back to map values. Example: a point scaled to (200, 150) with size 3
        /// yields (197, 147), (203, 147), (203, 153), (197, 153) and back to (197, 147) before
        /// unscaling.
        /// </summary>
        private OfmList<OfmPoint> GetEditPointsFromPointSize(MappingViewModel mappingViewModel)
        {
            var xAxis = mappingViewModel.View.GeoMap.XAxis;
            var yAxis = mappingViewModel.View.GeoMap.YAxis;

            // Both axes use the same window and viewport; only the inversion flag differs between
            // them.
            var xScalerParams = new ScalerParams(
                       mappingViewModel.View.GeoMap.ActualWindowRect,
                       mappingViewModel.View.GeoMap.ViewportRect,
                       xAxis.IsInverted)
            {
                EffectiveViewportRect = mappingViewModel.View.GeoMap.EffectiveViewport
            };

            var yScalerParams = new ScalerParams(
                       mappingViewModel.View.GeoMap.ActualWindowRect,
                       mappingViewModel.View.GeoMap.ViewportRect,
                       yAxis.IsInverted)
            {
                EffectiveViewportRect = mappingViewModel.View.GeoMap.EffectiveViewport
            };

            // The file value is divided by the view model's factor before it is scaled.
            double sx = xAxis.GetScaledValue(PointList[0].X/mappingViewModel.XYFactor, xScalerParams);
            double sy = yAxis.GetScaledValue(PointList[0].Y/mappingViewModel.XYFactor, yScalerParams);
            int pointSize = CurrentPointSize;

            var pointList = new List<Point>();
            pointList.Add(new Point(sx - pointSize, sy - pointSize));
            pointList.Add(new Point(sx + pointSize, sy - pointSize));
            pointList.Add(new Point(sx + pointSize, sy + pointSize));
            pointList.Add(new Point(sx - pointSize, sy + pointSize));
            pointList.Add(new Point(sx - pointSize, sy - pointSize));

            OfmList<OfmPoint> boundingBox = new OfmList<OfmPoint>();
            foreach (var point in pointList)
            {
                double x = xAxis.GetUnscaledValue(point.X, xScalerParams);
                double y = yAxis.GetUnscaledValue(point.Y, yScalerParams);

                boundingBox.Add(new OfmPoint { X = x, Y = y });
            }

            return boundingBox;
        }

        /// <summary>
        /// Copies edit points into WPF Points, gets the outline from ChartEllipse, then converts
        /// the result back to OfmPoints.
        /// </summary>
        private void EditPointsToEllipseOfmPoints(Figure figure)
        {
            var ellipseEditPoints = new List<Point>();
            foreach (OfmPoint point in figure.EditPoints)
            {
                ellipseEditPoints.Add(new Point(point.X, point.Y));
            }

            var ellipsePointList = ChartEllipse.GetEllipsePoints(ellipseEditPoints);
            
            OfmList<OfmPoint> ofmPointList = new OfmList<OfmPoint>();
            foreach (var point in ellipsePointList)
            {
                ofmPointList.Add(new OfmPoint { X = point.X, Y = point.Y });
            }
            ofmPointList.Add(ofmPointList[0]); // start and end points are the same
            figure.OfmPoints = ofmPointList;
        }

        private void EditPointsToArcOfmPoints(Figure figure)
        {
            var arcPointList = ChartArc.GetArcPoints(figure);
            
            OfmList<OfmPoint> ofmPointList = new OfmList<OfmPoint>();
            foreach (var point in arcPointList)
            {
                ofmPointList.Add(new OfmPoint { X = point.X, Y = point.Y });
            }
            figure.OfmPoints = ofmPointList;
        }

        /// <summary>
        /// Maps line-type numbers 1 to 5 onto OfmLineType names; any other number falls back to
        /// solid.
        /// </summary>
        public string GetLineTypeFromIndex(int index)
        {
            switch (index)
            {
                case 1: return OfmLineType.Solid.ToString();
                case 2: return OfmLineType.Dash.ToString();
                case 3: return OfmLineType.Dot.ToString();
                case 4: return OfmLineType.DashDot.ToString();
                case 5: return OfmLineType.Dash.ToString();
                default: return OfmLineType.Solid.ToString();
            }
        }

        /// <summary>
        /// While colorList is set, an index below its count returns the palette entry, so with 100
        /// or more entries even 99 returns a palette color. Otherwise the fixed table applies, and
        /// 99 parses hexColor with ColorConverter. A missing or malformed string throws; inside the
        /// Add methods here that is caught and the figure is dropped.
        /// </summary>
        public System.Windows.Media.Color GetColorFromIndex(int index, string hexColor)
        {
            if (colorList == null && WorkspaceService != null)
            {
                colorList = WorkspaceService.OfmColors;
            }

            if (colorList != null && index < colorList.Count)
            {
                return colorList[index];
            }

            switch (index)
            {
                case 0: return Colors.Gray;
                case 1:  return Colors.Black;
                case 2:  return Colors.Red;
                case 3:  return Colors.Green;
                case 4:  return Colors.Blue;
                case 5:  return Colors.Yellow;
                case 6:  return Colors.Magenta;
                case 7:  return Colors.Cyan;
                case 8:  return Colors.Gray;
                case 99:  return (Color)ColorConverter.ConvertFromString(hexColor);
                default: return Colors.Black;
            }
        }
    }
}
