// Stand-in for Steema TeeChart for WPF (TeeChart.WPF), which can't be had here: the chart control
// and its object model (axes, series and their values, titles, legend, panel, tools) keep what is
// set on them and draw nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Steema.TeeChart.WPF.Drawing;
using Steema.TeeChart.WPF.Styles;
using Steema.TeeChart.WPF.Tools;

namespace Steema.TeeChart.WPF
{
    public delegate void SeriesEventHandler(object sender, Series s, int valueIndex, MouseEventArgs e);

    public delegate void PaintChartEventHandler(object sender, Graphics3D g);

    public enum HorizAxis { Top, Bottom, Both, Custom }

    public enum VertAxis { Left, Right, Both, Custom }

    public enum LegendAlignments { Left, Right, Top, Bottom }

    public enum LegendStyles { Auto, Series, Values, LastValues, Palette }

    public enum PositionUnits { Percent, Pixels }

    public enum ChartClickedPartStyle { None, Foot, Legend, Axis, Series, Header, Footer, ChartRect, SeriesMarks, SeriesPointer, SubHeader, SubFooter, Axes, ChartArea, ChartFooter, ChartHeader, ChartLegend, ChartTitle }

    /// <summary>The base of the chart's objects.</summary>
    public class TeeBase
    {
        public object Tag { get; set; }

        public TeeBase()
        {
        }

        public TeeBase(Chart chart)
        {
            Chart = chart;
        }

        public Chart Chart { get; set; }
    }

    /// <summary>A part of the chart: what a click hit or what the selector shows.</summary>
    public class ChartClickedPart
    {
        public ChartClickedPartStyle Part { get; set; }
        public Axis AAxis { get; set; }
        public Series ASeries { get; set; }
    }

    /// <summary>The chart control.</summary>
    public class TChart : Control
    {
        public TChart()
        {
            Chart = new Chart(this);
        }

        public Chart Chart { get; }
        public Axes Axes => Chart.Axes;
        public SeriesCollection Series => Chart.Series;
        public Legend Legend => Chart.Legend;
        public Title Header => Chart.Header;
        public Title Footer => Chart.Footer;
        public Panel Panel => Chart.Panel;
        public ToolsCollection Tools => Chart.Tools;
        public Zoom Zoom => Chart.Zoom;
        public Aspect Aspect => Chart.Aspect;
        public Export Export => Chart.Export;

        public event SeriesEventHandler ClickSeries;
        public event PaintChartEventHandler AfterDraw;
        public event PaintChartEventHandler BeforeDraw;
    }

    /// <summary>What the chart holds.</summary>
    public class Chart
    {
        public Chart(TChart parent)
        {
            Parent = parent;
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection(this);
        }

        public TChart Parent { get; }
        public Axes Axes { get; }
        public SeriesCollection Series { get; }
        public ToolsCollection Tools { get; }
        public Legend Legend { get; } = new Legend();
        public Title Header { get; } = new Title();
        public Title Footer { get; } = new Title();
        public Panel Panel { get; } = new Panel();
        public Walls Walls { get; } = new Walls();
        public Zoom Zoom { get; } = new Zoom();
        public Aspect Aspect { get; } = new Aspect();
        public Export Export { get; } = new Export();
        public Color[] ColorPalette { get; set; } = new Color[0];
        public Rect ChartRect { get; set; }
        public double Width => Parent.ActualWidth;
        public double Height => Parent.ActualHeight;
    }

    public class Axes
    {
        public Axes(Chart chart)
        {
            Chart = chart;
            Left = new Axis(chart) { Horizontal = false };
            Right = new Axis(chart) { Horizontal = false, OtherSide = true };
            Top = new Axis(chart) { Horizontal = true, OtherSide = true };
            Bottom = new Axis(chart) { Horizontal = true };
        }

        public Chart Chart { get; }
        public Axis Left { get; }
        public Axis Right { get; }
        public Axis Top { get; }
        public Axis Bottom { get; }
        public List<Axis> Custom { get; } = new List<Axis>();

        public int Count => 4 + Custom.Count;

        public Axis this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return Left;
                    case 1: return Top;
                    case 2: return Right;
                    case 3: return Bottom;
                    default: return Custom[index - 4];
                }
            }
        }
    }

    public class Axis : TeeBase
    {
        public Axis(Chart chart) : base(chart)
        {
        }

        public bool Horizontal { get; set; }
        public bool OtherSide { get; set; }
        public bool Visible { get; set; } = true;
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartPen Grid { get; } = new ChartPen();
        public ChartPen AxisPen { get; } = new ChartPen();
        public TicksPen Ticks { get; } = new TicksPen();
        public TicksPen MinorTicks { get; } = new TicksPen();
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public bool Automatic { get; set; } = true;
        public bool AutomaticMinimum { get; set; } = true;
        public bool AutomaticMaximum { get; set; } = true;
        public bool Logarithmic { get; set; }
        public bool Inverted { get; set; }
        public double Increment { get; set; }
        public double StartPosition { get; set; }
        public double EndPosition { get; set; } = 100;
        public double RelativePosition { get; set; }
        public PositionUnits PositionUnits { get; set; }
        public double MinimumOffset { get; set; }
        public double MaximumOffset { get; set; }
        public int IStartPos { get; set; }
        public int IEndPos { get; set; }
        public int MaxLabelsWidth() => 0;

        /// <summary>The pixel of a value: its place between the axis ends (vertical axes count upwards).</summary>
        public double CalcPosValue(double value)
        {
            double fraction = Maximum == Minimum ? 0 : (value - Minimum) / (Maximum - Minimum);
            if (Inverted != !Horizontal)
                fraction = 1 - fraction;
            return IStartPos + fraction * (IEndPos - IStartPos);
        }

        /// <summary>The value at a pixel; the inverse of <see cref="CalcPosValue"/>.</summary>
        public double CalcPosPoint(double position)
        {
            double fraction = IEndPos == IStartPos ? 0 : (position - IStartPos) / (IEndPos - IStartPos);
            if (Inverted != !Horizontal)
                fraction = 1 - fraction;
            return Minimum + fraction * (Maximum - Minimum);
        }

        public void SetMinMax(double min, double max)
        {
            Automatic = false;
            Minimum = min;
            Maximum = max;
        }

        /// <summary>The smallest and largest value of the series on this axis.</summary>
        public void CalcMinMax(ref double min, ref double max)
        {
            bool any = false;
            foreach (Series series in Chart.Series)
            {
                if (series.GetHorizAxis != this && series.GetVertAxis != this)
                    continue;
                var values = series.GetHorizAxis == this ? series.XValues : series.YValues;
                foreach (double value in values)
                {
                    min = any ? Math.Min(min, value) : value;
                    max = any ? Math.Max(max, value) : value;
                    any = true;
                }
            }
        }
    }

    public class AxisTitle : Title
    {
        public string Caption { get => Text; set => Text = value; }
        public int Angle { get; set; }
    }

    public class AxisLabels
    {
        public ChartFont Font { get; } = new ChartFont();
        public string ValueFormat { get; set; }
        public AxisLabelStyle Style { get; set; }
        public double Angle { get; set; }
    }

    public enum AxisLabelStyle { Auto, None, Value, Mark, Text, PointValue }

    public class TicksPen : ChartPen
    {
        public int Length { get; set; }
    }

    public class Title
    {
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public ChartFont Font { get; } = new ChartFont();
        public TextAlignment TextAlign { get; set; }
        public object Tag { get; set; }
        public double Height { get; set; }
    }

    public class Legend
    {
        public bool Visible { get; set; } = true;
        public LegendAlignments Alignment { get; set; }
        public LegendStyles LegendStyle { get; set; }
        public ChartFont Font { get; } = new ChartFont();
        public bool CheckBoxes { get; set; }
        public double Height { get; set; }
        public object Tag { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
        public ChartPen DividingLines { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public Gradient Gradient { get; set; } = new Gradient();
        public LegendSymbol Symbol { get; } = new LegendSymbol();
    }

    public class LegendSymbol
    {
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public bool DefaultPen { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
    }

    public class Shadow
    {
        public bool Visible { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class Gradient
    {
        public bool Visible { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public GradientDirection Direction { get; set; }
        public Point RadialCenter { get; set; }
    }

    public class Panel
    {
        public bool Transparent { get; set; }
        public int Transparency { get; set; }
        public Gradient Gradient { get; } = new Gradient();
        public Bevel Bevel { get; } = new Bevel();
    }

    public class Bevel
    {
        public BevelStyles Inner { get; set; }
        public BevelStyles Outer { get; set; }
    }

    public enum BevelStyles { None, Lowered, Raised }

    public class Walls
    {
        public Wall Back { get; } = new Wall();
    }

    public class Wall
    {
        public int Transparency { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
    }

    public class Zoom
    {
        public bool Active { get; set; }
        public bool History { get; set; }
        public List<Rect> HistorySteps { get; } = new List<Rect>();

        public void Undo()
        {
            if (HistorySteps.Count > 0)
                HistorySteps.RemoveAt(HistorySteps.Count - 1);
        }
    }

    public class Aspect
    {
        public bool View3D { get; set; }
        public bool UseGuidelines { get; set; }
    }

    public class Export
    {
        public ImageExport Image { get; } = new ImageExport();
    }

    public class ImageExport
    {
        public BitmapFormat Bitmap { get; } = new BitmapFormat();
    }

    /// <summary>Bitmap export. Nothing is drawn here, so the picture written is blank.</summary>
    public class BitmapFormat
    {
        public double Width { get; set; } = 400;
        public double Height { get; set; } = 300;

        public void Save(string fileName)
        {
            using (var bitmap = new System.Drawing.Bitmap(Math.Max(1, (int)Width), Math.Max(1, (int)Height)))
                bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart _chart;

        public SeriesCollection(Chart chart)
        {
            _chart = chart;
        }

        public void MoveTo(Series series, int index)
        {
            Remove(series);
            Insert(index, series);
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
        }
    }

    public class ToolsCollection : Collection<Tool>
    {
        private readonly Chart _chart;

        public ToolsCollection(Chart chart)
        {
            _chart = chart;
        }

        protected override void InsertItem(int index, Tool item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
        }
    }
}

namespace Steema.TeeChart.WPF.Drawing
{
    public enum GradientDirection { Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, Radial }

    /// <summary>The canvas of a chart's drawing events; nothing is drawn here.</summary>
    public class Graphics3D
    {
        public ChartBrush Brush { get; set; }
        public ChartPen Pen { get; set; }

        public void Rectangle(double left, double top, double right, double bottom)
        {
        }

        public void Polygon(Point[] points)
        {
        }
    }

    public class ChartPen
    {
        public ChartPen()
        {
        }

        public ChartPen(Chart chart, Color color)
        {
            Color = color;
        }

        public DashStyle Style { get; set; }
        public Color Color { get; set; }
        public double Width { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public int Transparency { get; set; }
    }

    public class ChartBrush
    {
        public ChartBrush()
        {
        }

        public ChartBrush(Chart chart)
        {
        }

        public ChartBrush(Chart chart, Color color)
        {
            Color = color;
        }

        public Gradient Gradient { get; } = new Gradient();

        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public int Transparency { get; set; }
    }

    public class ChartFont
    {
        public string Name { get; set; } = "Segoe UI";
        public double Size { get; set; } = 9;
        public Color Color { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
    }
}

namespace Steema.TeeChart.WPF.Styles
{
    public enum MarksStyles { Value, Percent, Label, LabelPercent, LabelValue, Legend, PercentTotal, LabelPercentTotal, XValue, XY, PercentRelative, PointIndex, SeriesTitle }

    public enum PointerStyles { Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond, SmallDot, Nothing, Hexagon, Sphere }

    public enum ValueListOrder { None, Ascending, Descending }

    public enum TreatNullsStyle { Ignore, Skip, DoNotPaint }

    public class ValueList : List<double>
    {
        public string DateTime { get; set; }
        public ValueListOrder Order { get; set; } = ValueListOrder.Ascending;

        /// <summary>The values as an array.</summary>
        public double[] Value => ToArray();
        public double Minimum => Count == 0 ? 0 : System.Linq.Enumerable.Min(this);
        public double Maximum => Count == 0 ? 0 : System.Linq.Enumerable.Max(this);
    }

    public abstract class Series : TeeBase
    {
        protected Series(Chart chart) : base(chart)
        {
            chart?.Series.Add(this);
        }

        public string Title { get; set; }
        public Color Color { get; set; }
        public bool Active { get; set; } = true;
        public bool Visible { get => Active; set => Active = value; }
        public bool ShowInLegend { get; set; } = true;
        public string ValueFormat { get; set; }
        public List<string> Labels { get; } = new List<string>();
        public ValueList XValues { get; } = new ValueList();
        public ValueList YValues { get; } = new ValueList();
        public SeriesMarks Marks { get; } = new SeriesMarks();
        public Axis CustomHorizAxis { get; set; }
        public Axis CustomVertAxis { get; set; }
        public HorizAxis HorizAxis { get; set; } = HorizAxis.Bottom;
        public VertAxis VertAxis { get; set; } = VertAxis.Left;
        public int Count => XValues.Count;

        public Axis GetHorizAxis => CustomHorizAxis ?? (HorizAxis == HorizAxis.Top ? Chart?.Axes.Top : Chart?.Axes.Bottom);
        public Axis GetVertAxis => CustomVertAxis ?? (VertAxis == VertAxis.Right ? Chart?.Axes.Right : Chart?.Axes.Left);

        public int Add(double x, double y)
        {
            XValues.Add(x);
            YValues.Add(y);
            return XValues.Count - 1;
        }

        /// <summary>Adds the points of two arrays of numbers, paired by index.</summary>
        public void Add(Array xs, Array ys)
        {
            for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
                Add(Convert.ToDouble(xs.GetValue(i)), Convert.ToDouble(ys.GetValue(i)));
        }

        public void Clear()
        {
            XValues.Clear();
            YValues.Clear();
        }

        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        /// <summary>Nothing is drawn, so no screen point maps to a value.</summary>
        public Point ScreenPointToValuePoint(double x, double y) => new Point(double.NaN, double.NaN);
    }

    public class SeriesMarks
    {
        public bool Visible { get; set; }
        public bool OnTop { get; set; }
        public MarksCallout Callout { get; } = new MarksCallout();
        public MarkItems Items { get; } = new MarkItems();
        public MarksStyles Style { get; set; }
        public ChartFont Font { get; } = new ChartFont();
    }

    public class MarksCallout
    {
        public int Length { get; set; }
    }

    /// <summary>The marks of single points, by point index.</summary>
    public class MarkItems
    {
        private readonly Dictionary<int, MarkItem> _items = new Dictionary<int, MarkItem>();

        public MarkItem this[int index] => _items.TryGetValue(index, out var item) ? item : _items[index] = new MarkItem();
    }

    public class MarkItem
    {
        public ChartFont Font { get; } = new ChartFont();
        public bool Transparent { get; set; }
    }

    public class SeriesPointer
    {
        public Color Color { get; set; }
        public Gradient Gradient { get; } = new Gradient();
        public bool Visible { get; set; }
        public PointerStyles Style { get; set; }
        public double HorizSize { get; set; } = 4;
        public double VertSize { get; set; } = 4;
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
    }

    public class Line : Series
    {
        public Line() : this(null)
        {
        }

        public Line(Chart chart) : base(chart)
        {
        }

        public ChartPen LinePen { get; } = new ChartPen();
        public SeriesPointer Pointer { get; } = new SeriesPointer();
        public bool Stairs { get; set; }
        public bool InvertedStairs { get; set; }
        public bool TreatNaNAsNull { get; set; }
        public TreatNullsStyle TreatNulls { get; set; }
    }
}

namespace Steema.TeeChart.WPF.Tools
{
    public abstract class Tool : TeeBase
    {
        protected Tool(Chart chart) : base(chart)
        {
            chart?.Tools.Add(this);
        }

        public bool Active { get; set; } = true;
    }

    public class ColorBand : Tool
    {
        public ColorBand(Chart chart) : base(chart)
        {
        }

        public Axis Axis { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
        public double Start { get; set; }
        public double End { get; set; }
        public Color Color { get; set; }
        public bool DrawBehind { get; set; }
        public int Transparency { get; set; }
    }

    public class Selector : Tool
    {
        public Selector(Chart chart) : base(chart)
        {
        }

        public object Selection { get; set; }
        public ChartBrush Brush { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
        public bool AllowDrag { get; set; } = true;
        public object[] SelectableParts { get; set; }
        public ChartClickedPart Part { get; set; }

        public void Invalidate()
        {
        }
    }

    public enum ScrollBarDrawStyle { Always, WhenNeeded }

    public class LegendScrollBar : Tool
    {
        public LegendScrollBar(Chart chart) : base(chart)
        {
        }

        public ScrollBarDrawStyle DrawStyle { get; set; }
    }
}
