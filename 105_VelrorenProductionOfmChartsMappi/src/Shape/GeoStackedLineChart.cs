/*
 * Draws a small stacked area chart of one point's time series and turns it into a PixelMap, with a
 * vertical marker at the point's date. CreateLineChart builds one VariableData per variable or per
 * entity; each one downsamples its results and records its own extents in a GeoMinMax. A shared
 * GeoMinMax collects the overall X extent, and its Y maximum is replaced by the sum of the series
 * maxima. The series are added up index by index into running totals, drawn as filled paths in a
 * drawing flipped on Y, and CreateChart then rotates the drawing. GetPixelMap rasterizes the image
 * to the Length square.
 */
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;
#region

using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

#endregion


namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoStackedLineChart : GeoShape
    {
        internal readonly ResourceDictionary resourceDictionary;

        public override bool IsChart => true;

        /// <summary>
        /// Set to the same point as Point in Initialize; CreateLineChart and Key read series data
        /// and names from it.
        /// </summary>
        internal GeoPoint GeoPoint { get; set; }

        public override OfmPointType PointType => OfmPointType.ChartBar;           

        public GeoStackedLineChart(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {           
            resourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute) };
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            Length = radius * 2 + 1;

            GeoPoint = point;
        }


        public override bool LockColor => true;

        /// <summary>
        /// Built from the entity name, the category value name and the radius, so two points that
        /// share all three get the same key.
        /// </summary>
        public override string Key
        {
            get
            {
                var data = GeoPoint.EntityName + "|" + GeoPoint.CategoryValueName + "|" + Radius;
                return "stline" + data;
            }
        }        

        /// <summary>
        /// The point passed here decides whether the chart is drawn by entity, while the series
        /// data comes from the stored GeoPoint.
        /// </summary>
        public override PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            Image image = new Image
            {
                Source = CreateChart(showEmptyPoints, point)
            };
            image.Arrange(new Rect(new Size(Length, Length)));

            RenderTargetBitmap bitmap = new RenderTargetBitmap(Length, Length, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(image);

            PixelMap pixelMap = new PixelMap(Length, Length, LockColor);
            pixelMap.CopyPixels(bitmap);

            return pixelMap;
        }

        public override PixelMap GetSelectedPixelMap()
        {
            if (!(resourceDictionary["square"] is System.Windows.Shapes.Shape shape))
                return null;

            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2.0;

            return GeoResourceShape.ShapeToPixelMap(shape, Length, true);
        }

        public DrawingImage CreateChart(bool showEmptyPoints, GeoPoint point)
        {
            DrawingGroup drawingGroup = CreateLineChart(showEmptyPoints, point);
            // Only positive angles rotate; zero or negative angles leave the chart unrotated.
            if (RotateDegrees > 0)
            {
                var transformGroup = new TransformGroup();
                // The Y flip set in CreateLineChart is kept as the first child, so the rotation
                // about (Radius, Radius) applies after the flip rather than replacing it.
                transformGroup.Children.Add(drawingGroup.Transform);
                transformGroup.Children.Add(new RotateTransform(RotateDegrees, Radius, Radius));
                drawingGroup.Transform = transformGroup;
            }

            DrawingImage drawingImage = new DrawingImage { Drawing = drawingGroup };
            return drawingImage;
        }

        internal DrawingGroup CreateLineChart(bool showEmptyPoints, GeoPoint point)
        {
            // Flipping Y makes larger values draw higher, since the points below are computed
            // upward from 0.
            var drawingGroup = new DrawingGroup { Transform = new ScaleTransform { ScaleY = -1 } };
            RenderOptions.SetEdgeMode(drawingGroup, EdgeMode.Aliased);

            var minMax = new GeoMinMax();

            // With no variables, an empty group is returned, with no background even when
            // showEmptyPoints is set.
            if (GeoPoint.Variables != null)
            {
                var variableSegments = new List<VariableData>();
                // By entity, only the first variable is charted, one series per entity, and only
                // when the point is a top entity; otherwise no series is built and the chart ends
                // up invalid.
                if (point.IsChartByEntity)
                {
                    var variable = GeoPoint.Variables.FirstOrDefault();
                    if (point.IsTopEntity && variable != null)
                    {
                        foreach (var entity in GeoPoint.Entities)
                        {                            
                            var variableData = GeoPoint.DataFactory.GetSingleVariableResults(variable, entity.Item1, GeoPoint.Entity).ToList();
                            // Each entity tuple supplies the entity to query (Item1) and the
                            // series colour (Item2); GeoPoint.Entity is passed as the second
                            // argument.
                            var data = new VariableData(variable, variableData, Length - 1, entity.Item2);
                            variableSegments.Add(data);
                            minMax.SetMinMax(data.MinMax.XMin, data.MinMax.YMin);
                            minMax.SetMinMax(data.MinMax.XMax, data.MinMax.YMax);
                        }
                    }
                }
                else
                    foreach (var variable in GeoPoint.Variables)
                    {
                        var variableData = GeoPoint.DataFactory.GetSingleVariableResults(variable, GeoPoint.Entity, GeoPoint.ParentEntity).ToList();
                        // Series are built with Length-1, so their drawing span is 95% of that.
                        var data = new VariableData(variable, variableData, Length - 1, variable.SeriesLineColor);
                        variableSegments.Add(data);
                        minMax.SetMinMax(data.MinMax.XMin, data.MinMax.YMin);
                        minMax.SetMinMax(data.MinMax.XMax, data.MinMax.YMax);
                    }
                // The stacked top can reach the sum of the series maxima, for example 3 and 5 give
                // 8; with no series the sum is 0, which fails isValid.
                minMax.YMax = variableSegments.Sum(x => x.MinMax.YMax);

                // Fails when no series contributed any dates or values, or when the summed maximum
                // is 0.
                if (!minMax.isValid())
                {
                    if (showEmptyPoints)
                    {
                        drawingGroup.Children.Add(CreateEmptyLineChartGeometry(emptyBrush));
                    }

                    return drawingGroup;
                }
                // A valid chart always gets a white background, drawn before the areas.
                drawingGroup.Children.Add(CreateEmptyLineChartGeometry(Brushes.White));

                List<double> stacked = null;
                // The series with the largest maximum forms the base; each later series is added
                // on top of the running totals.
                foreach (var data in variableSegments.OrderByDescending(x => x.MinMax.YMax))
                {
                    if (stacked == null)
                    {
                        stacked = new List<double>();
                        foreach (var item in data.PrunedData)
                        {
                            stacked.Add(item.Value);
                            data.StackedData.Add(new VariableResult(item.Date, item.Value));
                        }
                        continue;
                    }
                    // Indexing follows the first segment; a longer segment extends the running
                    // totals from zero.
                    for (int i = 0; i < data.PrunedData.Count; i++)
                    {
                        if (i == stacked.Count)
                            stacked.Add(0);
                        stacked[i] += data.PrunedData[i].Value;
                        data.StackedData.Add(new VariableResult(data.PrunedData[i].Date, stacked[i]));
                    }
                }

                // Drawn in ascending order of maximum, so the last-stacked area, the tallest with
                // non-negative values, is painted first and lower areas stay visible over it.
                foreach (var data in variableSegments.OrderBy(x => x.MinMax.YMax))
                {
                    if (!data.isValid())
                        continue;

                    var lines = new List<LineSegment>();
                    LineSegment line = null;
                    VariableResult item;
                    foreach (var variableResult in data.StackedData)
                    {
                        // All series use the shared extents, so they share one scale; missing
                        // points add no segment.
                        line = VariableResultToLineSegment(variableResult, minMax, data.ShortLength);
                        if (line != null)
                            lines.Add(line);
                    }
                    item = data.StackedData.LastOrDefault();
                    if (item != null)
                    {
                        var x = item.Date.ToOADate();
                        // The last segment drops to y 0 at the series' last date, so the filled
                        // figure closes along the baseline back to the start point (0, 0).
                        line = new LineSegment(new Point(data.ScaleX(x), 0), true);
                    }
                    if (line != null)
                        lines.Add(line);
                    var lineBrush = new SolidColorBrush(data.Color);
                    drawingGroup.Children.Add(CreatePolyLineGeometry(lines, new Point(0, 0), lineBrush));
                }

                var miniLines = new List<LineSegment>();
                // Marker position uses the full Length, not the 95% span, and is clamped at 0 on
                // the left.
                var unitX = minMax.XRatio(GeoPoint.Date.ToOADate()) * Length;
                unitX = Math.Max(0, unitX);
                miniLines.Add(new LineSegment(new Point(unitX, Length), true));

                drawingGroup.Children.Add(CreatePolyLineGeometry(miniLines, new Point(unitX, 0), Brushes.Black));
            }
            return drawingGroup;
        }

        /// <summary>
        /// Maps one result to a point in 0..length on both axes using the given extents; for
        /// example, X extents 100..200 with a date value of 150 and a length of 19 give x = 9.5.
        /// </summary>
        public LineSegment VariableResultToLineSegment(VariableResult item, GeoMinMax minMax, double length)
        {
            if (item.IsNaN())
                return null;

            // DateTime.MinValue marks a missing date, the same as in GeoMinMax.SetMinMax.
            if (item.Date == DateTime.MinValue)
                return null;

            var unitX = minMax.XRatio(item.Date.ToOADate()) * length;
            var unitY = minMax.YRatio(item.Value) * length;

            var line = new LineSegment(new Point(unitX, unitY), true);
            return line;
        }

        private GeometryDrawing CreatePolyLineGeometry(List<LineSegment> lines, Point start, Brush brush)
        {
            var rgeometry = new RectangleGeometry { Rect = new Rect(new Point(0.0, 0.0), new Point(Length, Length)) };
            var ggeometry = new GeometryGroup();
            ggeometry.Children.Add(rgeometry);

            // The same brush fills and strokes the path, so each series draws as a solid coloured
            // area.
            GeometryDrawing gdrawing = new GeometryDrawing(brush, new Pen(brush, 1), ggeometry);

            PathGeometry linesetsgeometry = new PathGeometry();

            PathFigureCollection coll = new PathFigureCollection();

            // The figure is left open, but WPF still fills its enclosed area, so the last segment
            // down to the baseline closes the shape.
            PathFigure fig = new PathFigure(start, lines, false);
            coll.Add(fig);

            linesetsgeometry.Figures = coll;
            gdrawing.Geometry = linesetsgeometry;

            return gdrawing;
        }

        /// <summary>
        /// A full Length square with a 1-pixel black outline, used as the background.
        /// </summary>
        internal GeometryDrawing CreateEmptyLineChartGeometry(SolidColorBrush brush)
        {
            var rgeometry = new RectangleGeometry { Rect = new Rect(new Point(0.0, 0.0), new Point(Length, Length)) };
            var ggeometry = new GeometryGroup();
            ggeometry.Children.Add(rgeometry);

            return new GeometryDrawing(brush, new Pen(Brushes.Black, 1), ggeometry);
        }
    }

    /// <summary>
    /// Running extents of dates (as OLE Automation values) and values. Each bound starts at the
    /// opposite extreme, so the first SetMinMax call replaces it.
    /// </summary>
    public class GeoMinMax
    {
        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        /// <summary>
        /// Settable from outside so the chart can replace it with the summed stack height.
        /// </summary>
        public double YMax { get; set; }

        public GeoMinMax()
        {
            XMin = Double.MaxValue;
            XMax = Double.MinValue;
            YMin = Double.MaxValue;
            YMax = Double.MinValue;
        }

        /// <summary>
        /// False if any of the values for x, or y have not been updated.  This means
        /// the values for segment have no data
        /// </summary>
        public bool isValid()
        {
            if (XMin == Double.MaxValue)
                return false;

            if (XMax == Double.MinValue)
                return false;

            if (YMin == Double.MaxValue)
                return false;

            if (YMin == Double.MinValue)
                return false;

            if (YMax == Double.MinValue)
                return false;

            if (YMax == Double.MaxValue)
                return false;

            // A zero maximum is treated as no data, unlike VariableData.isValid.
            if (YMax == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Share of the X range at x, for example 0.5 at 150 in 100..200; 0 when the range is a
        /// single value.
        /// </summary>
        public double XRatio(double x)
        {
            return XMax == XMin ? 0 : (x - XMin) / (XMax - XMin);
        }

        /// <summary>
        /// Share of the Y range at y; 0 when the range is a single value.
        /// </summary>
        public double YRatio(double y)
        {
            return YMax == YMin ? 0 : (y - YMin) / (YMax - YMin);
        }

        public void SetMinMax(DateTime valueX, double y)
        {
            // A DateTime.MinValue date is ignored entirely, so its value does not count either.
            if (valueX == DateTime.MinValue)
                return;

            // OLE Automation dates are days as a double, so ratios on X are linear in time.
            var x = valueX.ToOADate();

            SetMinMax(x, y);
        }

        public void SetMinMax(double x, double y)
        {
            // NaN on one axis is skipped on its own, so a dated point with a NaN value still
            // widens the X range.
            if (!double.IsNaN(x))
            {
                if (x < XMin)
                    XMin = x;

                if (x > XMax)
                    XMax = x;
            }
            if (!double.IsNaN(y))
            {
                if (y < YMin)
                    YMin = y;

                if (y > YMax)
                    YMax = y;
            }
        }
    }

    /// <summary>
    /// One series: the full results, a downsampled copy and the running totals. Its own extents
    /// cover the downsampled points.
    /// </summary>
    public class VariableData
    {
        public GeoMinMax MinMax { get; }
        public double Length { get; }
        /// <summary>
        /// The 95% drawing span used by ScaleX and by the chart's point mapping.
        /// </summary>
        public double ShortLength { get; }
        public Color Color { get; }      

        public IList<VariableResult> Data { get; set; }
        public IList<VariableResult> PrunedData { get; set; }
        /// <summary>
        /// Empty at construction; GeoStackedLineChart fills it with cumulative values that line up
        /// by index with PrunedData.
        /// </summary>
        public IList<VariableResult> StackedData { get; set; }

        public ContainerVariableViewModel Variable { get; set; }

        public VariableData(ContainerVariableViewModel variable, IEnumerable<VariableResult> data, int length, Color color)
        {
            MinMax = new GeoMinMax();
            Variable = variable;
            Length = length;
            Color = color;
            ShortLength = length * 0.95;

            Data = data.ToList();
            PrunedData = new List<VariableResult>();
            StackedData = new List<VariableResult>();

            // Integer division: 100 results with length 20 give 100/20*2 = 10 per bucket; with
            // fewer results than length the bucket size falls back to 1.
            var dist = Math.Max(1, Data.Count / length * 2);

            // Each bucket keeps its first date and the largest non-NaN value, or NaN if the bucket
            // has none.
            for (var pos = 0; pos < Data.Count; pos += dist)
            {
                var ymax = double.MinValue;

                for (int k = 0; k < dist; k++)
                {
                    if (pos + k >= Data.Count)
                        break;

                    var d = Data[pos + k].Value; 
                    if (!Data[pos + k].IsNaN())
                    {
                        ymax = Math.Max(ymax, d);
                    }
                }
                var yVal = ymax != double.MinValue ? ymax : double.NaN;

                MinMax.SetMinMax(Data[pos].Date, yVal);
                PrunedData.Add(new VariableResult(Data[pos].Date, yVal));
            }

            // The last non-NaN result is appended after the buckets, so the series ends on its
            // final real value; its date can repeat one already kept.
            var item = Data.LastOrDefault(i => !i.IsNaN());
            if (item != null)
            {
                MinMax.SetMinMax(item.Date, item.Value);
                PrunedData.Add(item);
            }          
        }        

        /// <summary>
        /// Checks only that the extents were set; a series whose maximum is 0 still passes.
        /// </summary>
        public bool isValid()
        {
            if (MinMax.XMin == Double.MaxValue)
                return false;

            if (MinMax.XMax == Double.MinValue)
                return false;

            if (MinMax.YMin == Double.MaxValue)
                return false;

            if (MinMax.YMax == Double.MinValue)
                return false;
            
            return true;
        }

        /// <summary>
        /// Uses the series' own date extents, not the chart's shared ones.
        /// </summary>
        public double ScaleX(double x)
        {
            return MinMax.XRatio(x) * ShortLength;
        }

        public double ScaleY(double y)
        {
            // Maps a value into 0..ShortLength between this series' own minimum and maximum.
            return (y - MinMax.YMin) / (MinMax.YMax - MinMax.YMin) * ShortLength;
        }
    }
}
