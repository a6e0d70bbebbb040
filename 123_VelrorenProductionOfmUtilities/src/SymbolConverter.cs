/*
 * Builds a WPF ControlTemplate for a symbol as a XAML string held in one static StringBuilder. A
 * caller sets the static style properties, calls OpenShape to start a Grid of a given size, then
 * calls the Add methods, MoveTo and LineTo. Each of these appends one element whose Stroke, Fill
 * and Opacity come from the current static values. CloseShape, ExportShape or reading
 * ShapeTemplate ends the template and adds any pending label text. SymbolLabel holds that label's
 * text and font, Angle converts degrees to radians, and WpfArc groups arc values.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Media;

    internal class SymbolConverter
    {
        /// <summary>
        /// Reading this property closes the shape first. A second read appends nothing more,
        /// because CloseShape checks the closed flag. Setting it replaces the builder without
        /// touching that flag.
        /// </summary>
        internal static StringBuilder ShapeTemplate
        {
            get
            {
                CloseShape();
                return _stringBuilder;
            }
            set
            {
                _stringBuilder = value;
            }
        }

        /// <summary>
        /// A shared label that CloseShape writes into the template. Its text is cleared after use,
        /// so each label lands in one shape only.
        /// </summary>
        internal static SymbolLabel Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// The brush used for Stroke on ellipses, pies, lines, polygons and polylines, and for the
        /// Foreground of AddText. It starts as green.
        /// </summary>
        internal static SolidColorBrush LineColor
        {
            get
            {
                return _Fillcolor;
            }
            set
            {
                _Fillcolor = value;
            }
        }

        /// <summary>
        /// Written as the Opacity of ellipses, pies, lines, polygons, polylines and the label,
        /// where 1.0 is fully opaque.
        /// </summary>
        internal static double Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
            }
        }

        /// <summary>
        /// The brush written as Fill. It starts as black and is used only while CanFill is true.
        /// </summary>
        internal static SolidColorBrush FillColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        /// <summary>
        /// Font, FontSize and the two alignments apply only to AddText. The label in CloseShape
        /// takes its own values from SymbolLabel.
        /// </summary>
        internal static FontFamily Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        public static TextAlignment AlignmentHorizontal
        {
            get
            {
                return horizontalalignment;
            }
            set
            {
                horizontalalignment = value;
            }
        }

        public static System.Windows.VerticalAlignment AlignmentVertical
        {
            get
            {
                return verticalalignment;
            }
            set
            {
                verticalalignment = value;
            }
        }

        public static int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Starts false, so shapes added before the first CloseShape get no Fill unless this is
        /// set. CloseShape sets it to true and OpenShape does not reset it, so shapes in later
        /// templates are filled.
        /// </summary>
        internal static bool CanFill
        {
            get
            {
                return _bCanFill;
            }
            set
            {
                _bCanFill = value;
            }
        }

        internal static int LineThickness
        {
            get
            {
                return _lineThickness;
            }
            set
            {
                _lineThickness = value;
            }
        }

        internal static System.Windows.Thickness Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                _margin = value;
            }
        }

        /// <summary>
        /// Discards any earlier template and starts a new one: the ControlTemplate root with the
        /// WPF and XAML namespaces, then a square Grid. For example, iSize 16 gives Width="16"
        /// Height="16". Clearing the closed flag lets the next CloseShape append the closing tags.
        /// </summary>
        internal static void OpenShape(double iSize)
        {
            _stringBuilder = new StringBuilder();
            _stringBuilder.Append("<ControlTemplate ");
            _stringBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            _stringBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            _stringBuilder.Append(string.Format(anoFileNumberFormat, " <Grid x:Name=\"RootElement\" Width=\"{0}\" Height=\"{1}\" > ", new object[] { iSize, iSize }));
            _bShapeIsClosed = false;
        }

        /// <summary>
        /// Appends the label, then closes the Grid and ControlTemplate, but only once per opened
        /// shape; later calls just keep the flags set. The pen position returns to the origin,
        /// ready for the next MoveTo and LineTo sequence.
        /// </summary>
        internal static void CloseShape()
        {
            if (!_bShapeIsClosed)
            {
                // Text, font, colour and alignments come from Label, while opacity comes from the
                // converter's own Opacity.
                if (!string.IsNullOrEmpty(Label.Label))
                {
                    string addString = string.Format(anoFileNumberFormat,
                        @"<TextBlock Text=""{0}"" FontFamily=""{1}"" FontSize=""{2}"" Foreground=""{3}""  TextAlignment=""{4}"" VerticalAlignment=""{5}"" Opacity=""{6}"" ></TextBlock>",
                        Label.Label,
                        Label.FaceLabel,
                        Label.FontSize,
                        Label.FontColor,
                        Label.AlignmentHorizontal,
                        Label.AlignmentVertical,
                        Opacity
                    );
                    _stringBuilder.Append(addString);
                    Label.Label = "";
                }
                _stringBuilder.Append(" </Grid> ");
                _stringBuilder.Append("</ControlTemplate> ");
                _currentPosition = new Point(0.0, 0.0);
            }
            _bShapeIsClosed = true;
            _bCanFill = true;
        }

        /// <summary>
        /// Finishes the template before writing, so the file holds the closing tags.
        /// File.WriteAllText replaces any existing file.
        /// </summary>
        internal static void ExportShape(string filename)
        {
            CloseShape();
            File.WriteAllText(filename, _stringBuilder.ToString());
        }

        internal static string ReadFile(string filename)
        {
            return File.ReadAllText(filename);
        }

        /// <summary>
        /// Appends an ellipse with the given width and height, plus Fill when allowed, Stroke,
        /// Opacity and a fixed stroke thickness of 1. It returns the same fragment it appended.
        /// </summary>
        internal static string AddEllipse(double width, double height)
        {
            int size = 0;
            StringBuilder stringAddEllipse = new StringBuilder();
            stringAddEllipse.Append(" <Ellipse ");
            if (size != 0)
            {
                stringAddEllipse.Append(" Width=\"{Binding Symbol.Size}\" ");
                stringAddEllipse.Append(" Height=\"{Binding Symbol.Size}\" ");
            }
            else
            {
                stringAddEllipse.Append(string.Format(anoFileNumberFormat, " Width=\"{0}\" ", width));
                stringAddEllipse.Append(string.Format(anoFileNumberFormat, " Height=\"{0}\" ", height));
            }
            AddFillColor(stringAddEllipse);
            AddColor(stringAddEllipse);
            AddOpacity(stringAddEllipse);
            stringAddEllipse.Append(" StrokeThickness=\"1\" ");
            stringAddEllipse.Append(" ></Ellipse> ");
            _stringBuilder.Append(stringAddEllipse.ToString());
            return stringAddEllipse.ToString();
        }

        /// <summary>
        /// Appends a Path whose figure starts at startPoint and draws an arc with radii size.X and
        /// size.Y to endPoint, using a fixed 165 degree rotation. It then adds a polyline through
        /// startPoint, endPoint and centerPoint. The Stroke is written directly from LineColor, and
        /// Fill and Opacity follow the shared rules.
        /// </summary>
        internal static string AddPie(Point size, Point startPoint, Point endPoint, Point centerPoint)
        {
            StringBuilder addPieElement = new StringBuilder();
            addPieElement.Append(string.Format(anoFileNumberFormat, " <Path Stroke=\"{0}\" StrokeThickness=\"1\" ", LineColor));
            AddFillColor(addPieElement);
            AddOpacity(addPieElement);
            addPieElement.Append(" >");
            addPieElement.Append(" <Path.Data> ");
            addPieElement.Append(" <PathGeometry> ");
            addPieElement.Append(" <PathGeometry.Figures> ");
            addPieElement.Append(" <PathFigureCollection> ");
            addPieElement.Append(string.Format(anoFileNumberFormat, " <PathFigure StartPoint=\" {0},{1} \">", startPoint.X, startPoint.Y));
            addPieElement.Append(" <PathFigure.Segments> ");
            addPieElement.Append(" <PathSegmentCollection> ");
            addPieElement.Append(string.Format(anoFileNumberFormat, " <ArcSegment  Point=\"{0},{1}\" RotationAngle=\"165\"  Size=\"{2},{3}\"/> ", new object[] { endPoint.X, endPoint.Y, size.X, size.Y }));
            addPieElement.Append(string.Format(anoFileNumberFormat, " <PolyLineSegment Points=\"{0},{1},{2},{3},{4},{5}\" /> ", new object[] { startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, centerPoint.X, centerPoint.Y }));
            addPieElement.Append(" </PathSegmentCollection> ");
            addPieElement.Append(" </PathFigure.Segments> ");
            addPieElement.Append("  </PathFigure> ");
            addPieElement.Append(" </PathFigureCollection> ");
            addPieElement.Append("  </PathGeometry.Figures> ");
            addPieElement.Append(" </PathGeometry> ");
            addPieElement.Append(" </Path.Data> ");
            addPieElement.Append(" </Path> ");
            _stringBuilder.Append(addPieElement.ToString());
            return addPieElement.ToString();
        }

        /// <summary>
        /// Appends one Line with Stroke and Opacity but no Fill. For example, (0,0) to (10,2.5)
        /// gives X1="0" Y1="0" X2="10" Y2="2.5".
        /// </summary>
        internal static string AddLine(Point startPoint, Point endPoint)
        {
            StringBuilder addLineElement = new StringBuilder();
            string strPos = string.Format(anoFileNumberFormat, "X1=\"{0}\" Y1=\"{1}\" X2=\"{2}\" Y2=\"{3}\" ", new object[] { startPoint.X, startPoint.Y, endPoint.X, endPoint.Y });
            addLineElement.Append("<Line ");
            addLineElement.Append(strPos);
            AddColor(addLineElement);
            AddOpacity(addLineElement);
            addLineElement.Append(" ></Line> ");
            _stringBuilder.Append(addLineElement.ToString());
            return addLineElement.ToString();
        }

        /// <summary>
        /// Writes the points as space-separated x,y pairs. For example, (0,0), (10,5) and (5,10)
        /// give Points="  0,0 10,5 5,10  ". A WPF Polygon closes its outline back to the first
        /// point by itself.
        /// </summary>
        internal static string AddPolygon(List<Point> pts)
        {
            StringBuilder addPolygonElement = new StringBuilder();
            addPolygonElement.Append(" <Polygon ");
            addPolygonElement.Append(" Points=\" ");
            string strPts = " ";
            foreach (Point p in pts)
            {
                strPts += string.Format(anoFileNumberFormat, "{0},{1} ", p.X, p.Y);
            }
            strPts += " \" ";
            addPolygonElement.Append(strPts);
            AddColor(addPolygonElement);
            AddOpacity(addPolygonElement);
            AddFillColor(addPolygonElement);
            addPolygonElement.Append(">");
            addPolygonElement.Append(" </Polygon> ");
            _stringBuilder.Append(addPolygonElement.ToString());
            return addPolygonElement.ToString();
        }

        /// <summary>
        /// Uses the same point format as AddPolygon, but a Polyline leaves the outline open.
        /// Writing Fill before Points makes no difference, because XAML ignores attribute order.
        /// </summary>
        internal static string AddPolyLine(List<Point> pts)
        {
            StringBuilder addPolyLineElement = new StringBuilder();
            addPolyLineElement.Append(" <Polyline ");
            AddFillColor(addPolyLineElement);
            addPolyLineElement.Append(" Points=\" ");
            string strPts = " ";
            foreach (Point p in pts)
                strPts += string.Format(anoFileNumberFormat, "{0},{1} ", p.X, p.Y);
            strPts += " \" ";
            addPolyLineElement.Append(strPts);
            AddColor(addPolyLineElement);
            AddOpacity(addPolyLineElement);
            addPolyLineElement.Append(">");
            addPolyLineElement.Append(" </Polyline> ");
            _stringBuilder.Append(addPolyLineElement.ToString());
            return addPolyLineElement.ToString();
        }

        /// <summary>
        /// Appends a Label placed by its top-left margin; for example, pos (5,8) gives
        /// Margin="5,8,0,0". Foreground comes from LineColor. Unlike the other Add methods, nothing
        /// is returned.
        /// </summary>
        internal static void AddText(Point pos, string text)
        {
            StringBuilder addTextElement = new StringBuilder();
            string text_element = string.Format(anoFileNumberFormat, "<Label Content=\"{0}\" Margin=\"{5},{6},0,0\" FontFamily=\"{1}\" FontSize=\"{2}\" HorizontalAlignment=\"{3}\" VerticalAlignment=\"{4}\" ", new object[] { text, Font.ToString(), FontSize, AlignmentHorizontal, AlignmentVertical, pos.X, pos.Y });
            addTextElement.Append(text_element);
            addTextElement.Append(string.Format(anoFileNumberFormat, " Foreground=\"{0}\" ", LineColor));
            addTextElement.Append("/>");
            _stringBuilder.Append(addTextElement.ToString());
        }

        /// <summary>
        /// Moves the pen without drawing. For example, MoveTo(0,0), LineTo(10,0), LineTo(10,10)
        /// adds two lines that share the corner (10,0).
        /// </summary>
        internal static void MoveTo(Point startPoint)
        {
            _currentPosition = startPoint;
        }

        /// <summary>
        /// Draws from the pen position through AddLine, then moves the pen to endPoint, so
        /// consecutive calls chain segments.
        /// </summary>
        internal static void LineTo(Point endPoint)
        {
            AddLine(_currentPosition, endPoint);
            _currentPosition = endPoint;
        }

        private static void AddMargin(StringBuilder ss)
        {
            ss.Append(string.Format(anoFileNumberFormat, " Margin=\"{0},{1},{2},{3}\" ", new object[] { Margin.Left, Margin.Top, Margin.Right, Margin.Bottom }));
        }

        private static void AddColor(StringBuilder ss)
        {
            ss.Append(string.Format(SymbolConverter.anoFileNumberFormat, " Stroke=\"{0}\" ", LineColor));
        }

        private static void AddOpacity(StringBuilder ss)
        {
            ss.Append(string.Format(SymbolConverter.anoFileNumberFormat, " Opacity=\"{0}\" ", Opacity));
        }

        /// <summary>
        /// While CanFill is false nothing is written, so the element gets no Fill attribute.
        /// </summary>
        private static void AddFillColor(StringBuilder ss)
        {
            if (CanFill)
            {
                ss.Append(string.Format(SymbolConverter.anoFileNumberFormat, " Fill=\"{0}\" ", FillColor));
            }
        }

        /// <summary>
        /// This field backs FillColor.
        /// </summary>
        private static SolidColorBrush _color = System.Windows.Media.Brushes.Black;
        /// <summary>
        /// This field backs LineColor.
        /// </summary>
        private static SolidColorBrush _Fillcolor = System.Windows.Media.Brushes.Green;
        private static int _lineThickness = 1;
        private static System.Windows.Thickness _margin = new System.Windows.Thickness(4.0);
        private static Point _currentPosition = new Point(0.0, 0.0);
        private static bool _bCanFill = false;
        private static FontFamily font = new FontFamily("Arial");
        private static int fontSize = 12;
        private static TextAlignment horizontalalignment = System.Windows.TextAlignment.Center;
        private static System.Windows.VerticalAlignment verticalalignment = System.Windows.VerticalAlignment.Top;
        private static double _opacity = 1.0;
        private static SymbolLabel _label = new SymbolLabel();
        /// <summary>
        /// Passed to every string.Format here so numbers always use a dot. For example, 2.5 stays
        /// "2.5" even under a culture that writes "2,5", which would otherwise be split as two
        /// values inside x,y point pairs.
        /// </summary>
        private static NumberFormatInfo anoFileNumberFormat = new NumberFormatInfo()
        {
            NumberDecimalSeparator = ".",
            NumberGroupSeparator = ",",
            NumberGroupSizes = new int[] { 3 }
        };
        private static StringBuilder _stringBuilder = new StringBuilder();
        /// <summary>
        /// Set by CloseShape and cleared by OpenShape, so the closing tags are written once per
        /// shape.
        /// </summary>
        private static bool _bShapeIsClosed = false;
    }

    /// <summary>
    /// Text and style for the one label that CloseShape adds; an empty Label means no TextBlock is
    /// written. Its defaults differ from the converter's text settings, for example a font size of
    /// 10 against 12.
    /// </summary>
    internal class SymbolLabel
    {
        private string _label = "";
        private int _fontSize = 10;
        private string _faceLabel = "Ariel";
        private System.Windows.Media.Color _fontColor = System.Windows.Media.Colors.Black;
        private TextAlignment horizontalalignment = System.Windows.TextAlignment.Center;
        private System.Windows.VerticalAlignment verticalalignment = System.Windows.VerticalAlignment.Top;

        public TextAlignment AlignmentHorizontal
        {
            get
            {
                return horizontalalignment;
            }
            set
            {
                horizontalalignment = value;
            }
        }

        public System.Windows.VerticalAlignment AlignmentVertical
        {
            get
            {
                return verticalalignment;
            }
            set
            {
                verticalalignment = value;
            }
        }

        internal string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        internal int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }

        internal string FaceLabel
        {
            get
            {
                return _faceLabel;
            }
            set
            {
                _faceLabel = value;
            }
        }

        internal System.Windows.Media.Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                _fontColor = value;
            }
        }
    }

    /// <summary>
    /// Both units are stored, computed once in the constructor. For example, 180 degrees divided by
    /// 360/(2π), which is about 57.2958, gives π radians. Only whole degrees can be given.
    /// </summary>
    internal class Angle
    {
        private int _degrees;
        private double _rad;

        public Angle(int degrees)
        {
            _degrees = degrees;
            _rad = degrees * 1.0 / _GradToRad;
        }

        public double Radians
        {
            get
            {
                return _rad;
            }
        }

        public int Degrees
        {
            get
            {
                return _degrees;
            }
        }

        static double _GradToRad = 360.0 / (2.0 * Math.PI);
    }

    /// <summary>
    /// Public fields for one arc's endpoints, radii and sweep direction; IsLargArc starts true.
    /// </summary>
    internal class WpfArc
    {
        public Point StartPoint;
        public Point EndPoint;
        public Point Size;
        public System.Windows.Media.SweepDirection SweepDir;
        public bool IsLargArc = true;
    }
}
