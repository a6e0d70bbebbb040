// Written for this build: the first commit's bubble and label map series host this series but no
// part holds it. Only the members that they use. It works out each bubble's place, radius and
// colour from the host's settings; the drawing into the bitmap is the chart library's renderer,
// which is not rebuilt here (WPF does not run here).
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries
{
    /// <summary>
    /// The series behind a bubble (or label) map layer: one bubble per GeoPoint of its items, at
    /// the point's X and Y, sized by its SizeBy value over the size range when the size action is
    /// Range (else the default radius), and coloured by its ColorBy value on the colour scale when
    /// the colour action is Range (else by its own fill, or the default fill).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeoBubbleSeries : Series
    {
        public static readonly DependencyProperty XMemberPathProperty = Register<string>(nameof(XMemberPath), "X");
        public static readonly DependencyProperty YMemberPathProperty = Register<string>(nameof(YMemberPath), "Y");
        public static readonly DependencyProperty XAxisProperty = Register<NumericXAxis>(nameof(XAxis), null);
        public static readonly DependencyProperty YAxisProperty = Register<NumericYAxis>(nameof(YAxis), null);
        public static readonly DependencyProperty PointSizeActionProperty = Register(nameof(PointSizeAction), GeoPointAction.Global);
        public static readonly DependencyProperty PointColorActionProperty = Register(nameof(PointColorAction), GeoPointAction.Global);
        public static readonly DependencyProperty PointShapeActionProperty = Register(nameof(PointShapeAction), GeoPointAction.Global);
        public static readonly DependencyProperty DefaultRadiusProperty = Register(nameof(DefaultRadius), 4);
        public static readonly DependencyProperty DefaultFillProperty = Register(nameof(DefaultFill), Colors.Green);
        public static readonly DependencyProperty DefaultShapeProperty = Register(nameof(DefaultShape), GeoShape.Circle);
        public static readonly DependencyProperty UseHeatMapProperty = Register(nameof(UseHeatMap), false);
        public static readonly DependencyProperty ShowLabelsProperty = Register(nameof(ShowLabels), false);
        public static readonly DependencyProperty ShowHighlightsProperty = Register(nameof(ShowHighlights), false);
        public static readonly DependencyProperty LabelSettingsProperty = Register<AxisLabelSettings>(nameof(LabelSettings), null);
        public static readonly DependencyProperty SplitOverlapsProperty = Register(nameof(SplitOverlaps), false);
        public static readonly DependencyProperty ColorScaleProperty = Register<OfmColorScale>(nameof(ColorScale), null);
        public static readonly DependencyProperty SizeByMinProperty = Register(nameof(SizeByMin), 0.0);
        public static readonly DependencyProperty SizeByMaxProperty = Register(nameof(SizeByMax), 0.0);
        public static readonly DependencyProperty ColorByMinProperty = Register(nameof(ColorByMin), 0.0);
        public static readonly DependencyProperty ColorByMaxProperty = Register(nameof(ColorByMax), 0.0);
        public static readonly DependencyProperty LabelNameTypeProperty = Register(nameof(LabelNameType), CompletionLabelType.EntityName);
        public static readonly DependencyProperty MinRadiusProperty = Register(nameof(MinRadius), 3);
        public static readonly DependencyProperty MaxRadiusProperty = Register(nameof(MaxRadius), 30);
        public static readonly DependencyProperty ShowEmptyPointsProperty = Register(nameof(ShowEmptyPoints), false);
        public static readonly DependencyProperty ShowHollowPointsProperty = Register(nameof(ShowHollowPoints), false);
        public static readonly DependencyProperty ShowZeroPointsProperty = Register(nameof(ShowZeroPoints), false);

        /// <summary>The colour (ARGB) of each bubble shown.</summary>
        internal int[] _colors;

        /// <summary>The index among the items of each bubble shown.</summary>
        internal int[] _itemIndexes;

        /// <summary>The place of each bubble shown, as x and y pixel pairs.</summary>
        internal int[] _pixels;

        /// <summary>The radius of each bubble shown.</summary>
        internal double[] _values;

        public OfmGeoBubbleSeries(Series host)
        {
            Host = host;
        }

        /// <summary>The map series this series draws for.</summary>
        public Series Host { get; }

        /// <summary>The view of the whole map this series also draws into (a print, a thumbnail).</summary>
        public OfmGeoBubbleSeriesView SuperView { get; set; }

        public string XMemberPath { get => (string)GetValue(XMemberPathProperty); set => SetValue(XMemberPathProperty, value); }

        public string YMemberPath { get => (string)GetValue(YMemberPathProperty); set => SetValue(YMemberPathProperty, value); }

        public NumericXAxis XAxis { get => (NumericXAxis)GetValue(XAxisProperty); set => SetValue(XAxisProperty, value); }

        public NumericYAxis YAxis { get => (NumericYAxis)GetValue(YAxisProperty); set => SetValue(YAxisProperty, value); }

        public GeoPointAction PointSizeAction { get => (GeoPointAction)GetValue(PointSizeActionProperty); set => SetValue(PointSizeActionProperty, value); }

        public GeoPointAction PointColorAction { get => (GeoPointAction)GetValue(PointColorActionProperty); set => SetValue(PointColorActionProperty, value); }

        public GeoPointAction PointShapeAction { get => (GeoPointAction)GetValue(PointShapeActionProperty); set => SetValue(PointShapeActionProperty, value); }

        public int DefaultRadius { get => (int)GetValue(DefaultRadiusProperty); set => SetValue(DefaultRadiusProperty, value); }

        public Color DefaultFill { get => (Color)GetValue(DefaultFillProperty); set => SetValue(DefaultFillProperty, value); }

        public GeoShape DefaultShape { get => (GeoShape)GetValue(DefaultShapeProperty); set => SetValue(DefaultShapeProperty, value); }

        public bool UseHeatMap { get => (bool)GetValue(UseHeatMapProperty); set => SetValue(UseHeatMapProperty, value); }

        public bool ShowLabels { get => (bool)GetValue(ShowLabelsProperty); set => SetValue(ShowLabelsProperty, value); }

        public bool ShowHighlights { get => (bool)GetValue(ShowHighlightsProperty); set => SetValue(ShowHighlightsProperty, value); }

        public AxisLabelSettings LabelSettings { get => (AxisLabelSettings)GetValue(LabelSettingsProperty); set => SetValue(LabelSettingsProperty, value); }

        public bool SplitOverlaps { get => (bool)GetValue(SplitOverlapsProperty); set => SetValue(SplitOverlapsProperty, value); }

        public OfmColorScale ColorScale { get => (OfmColorScale)GetValue(ColorScaleProperty); set => SetValue(ColorScaleProperty, value); }

        public double SizeByMin { get => (double)GetValue(SizeByMinProperty); set => SetValue(SizeByMinProperty, value); }

        public double SizeByMax { get => (double)GetValue(SizeByMaxProperty); set => SetValue(SizeByMaxProperty, value); }

        public double ColorByMin { get => (double)GetValue(ColorByMinProperty); set => SetValue(ColorByMinProperty, value); }

        public double ColorByMax { get => (double)GetValue(ColorByMaxProperty); set => SetValue(ColorByMaxProperty, value); }

        public CompletionLabelType LabelNameType { get => (CompletionLabelType)GetValue(LabelNameTypeProperty); set => SetValue(LabelNameTypeProperty, value); }

        public int MinRadius { get => (int)GetValue(MinRadiusProperty); set => SetValue(MinRadiusProperty, value); }

        public int MaxRadius { get => (int)GetValue(MaxRadiusProperty); set => SetValue(MaxRadiusProperty, value); }

        public bool ShowEmptyPoints { get => (bool)GetValue(ShowEmptyPointsProperty); set => SetValue(ShowEmptyPointsProperty, value); }

        public bool ShowHollowPoints { get => (bool)GetValue(ShowHollowPointsProperty); set => SetValue(ShowHollowPointsProperty, value); }

        public bool ShowZeroPoints { get => (bool)GetValue(ShowZeroPointsProperty); set => SetValue(ShowZeroPointsProperty, value); }

        public override bool IsGeographic => true;

        /// <summary>Works the bubbles out again from the items.</summary>
        public void RenderSeries()
        {
            RenderSeries(false);
        }

        protected override SeriesView CreateView()
        {
            return new OfmGeoBubbleSeriesView(this);
        }

        /// <summary>
        /// Each shown bubble's place (through the axes), radius and colour. Points without an X
        /// or Y, and points without a size value unless empty points are shown, are left out.
        /// </summary>
        protected override void RenderSeriesOverride(bool animate)
        {
            var points = (ItemsSource as IEnumerable<GeoPoint> ?? Enumerable.Empty<GeoPoint>()).ToList();
            var viewport = Viewport;
            var window = SeriesViewer?.ActualWindowRect ?? new Rect(0, 0, 1, 1);
            var indexes = new List<int>();
            var pixels = new List<int>();
            var colors = new List<int>();
            var radii = new List<double>();
            for (var i = 0; i < points.Count; i++)
            {
                var point = points[i];
                var sized = PointSizeAction == GeoPointAction.Range;
                if (double.IsNaN(point.X) || double.IsNaN(point.Y) || (sized && double.IsNaN(point.SizeBy) && !ShowEmptyPoints))
                {
                    continue;
                }

                indexes.Add(i);
                pixels.Add((int)Math.Round(XAxis?.GetScaledValue(point.X, new ScalerParams(window, viewport, false)) ?? point.X));
                pixels.Add((int)Math.Round(YAxis?.GetScaledValue(point.Y, new ScalerParams(window, viewport, false)) ?? point.Y));
                radii.Add(sized ? Radius(point.SizeBy) : DefaultRadius);
                var color = PointColorAction == GeoPointAction.Range && ColorScale != null && !double.IsNaN(point.ColorBy)
                    ? ColorScale.GetColor(ColorByMax, ColorByMin, point.ColorBy)
                    : point.LockColor ? point.Fill : DefaultFill;
                colors.Add((color.A << 24) | (color.R << 16) | (color.G << 8) | color.B);
            }

            _itemIndexes = indexes.ToArray();
            _pixels = pixels.ToArray();
            _colors = colors.ToArray();
            _values = radii.ToArray();
        }

        /// <summary>The radius of a size value: MinRadius to MaxRadius over the size range.</summary>
        private double Radius(double sizeBy)
        {
            if (double.IsNaN(sizeBy))
            {
                return MinRadius;
            }

            var span = SizeByMax - SizeByMin;
            var fraction = span > 0 ? Math.Max(0, Math.Min(1, (sizeBy - SizeByMin) / span)) : 1;
            return MinRadius + fraction * (MaxRadius - MinRadius);
        }

        private static DependencyProperty Register<T>(string name, T defaultValue)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(OfmGeoBubbleSeries), new PropertyMetadata(defaultValue,
                (sender, e) => ((OfmGeoBubbleSeries)sender).RaisePropertyChanged(name, e.OldValue, e.NewValue)));
        }
    }

    /// <summary>The view of a bubble series: the bitmap its bubbles are drawn into, shown as an image.</summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeoBubbleSeriesView : SeriesView
    {
        internal int[] _pixels;
        internal WriteableBitmap _bitmap;
        internal Image _image;

        public OfmGeoBubbleSeriesView(OfmGeoBubbleSeries model)
            : base(model)
        {
        }
    }
}
