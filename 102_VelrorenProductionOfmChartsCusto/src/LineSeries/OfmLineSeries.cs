using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries
{
    /// <summary>
    /// The series of one Y axis that draws its curves (OfmSeries) together, the way its chart type
    /// (line, stacked, sum, average, percent, bar, unstacked bar) says: the chart type lays out
    /// the curves' points (Initialize) and draws them (Render) onto this series' canvas. A change
    /// to a curve's data lays the chart out again; a change to how one curve looks draws that
    /// curve again.
    /// </summary>
    public class OfmLineSeries : Series, IOfmLineSeries, ISelectable, IHighlightable, IDisposable
    {
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(nameof(XAxis), typeof(NumericXAxis), typeof(OfmLineSeries),
            new PropertyMetadata(null, (d, e) => ((OfmLineSeries)d).OnAxisChanged(e)));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(nameof(YAxis), typeof(NumericYAxis), typeof(OfmLineSeries),
            new PropertyMetadata(null, (d, e) => ((OfmLineSeries)d).OnAxisChanged(e)));

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register(nameof(ChartType), typeof(OfmChartType), typeof(OfmLineSeries),
            new PropertyMetadata(OfmChartType.None, (d, e) => ((OfmLineSeries)d).OnChartTypeChanged()));

        public static readonly DependencyProperty IsInteractionActivatedProperty = DependencyProperty.Register(nameof(IsInteractionActivated), typeof(bool), typeof(OfmLineSeries),
            new PropertyMetadata(false, (d, e) => ((OfmLineSeries)d).OnInteractionChanged((bool)e.NewValue)));

        public static readonly DependencyProperty IsHighlightedProperty = Register(nameof(IsHighlighted), typeof(bool), false, false);
        public static readonly DependencyProperty IsSelectedProperty = Register(nameof(IsSelected), typeof(bool), false, false);
        public static readonly DependencyProperty SeriesTypeProperty = Register(nameof(SeriesType), typeof(OfmSeriesType), OfmSeriesType.Line, true);
        public static readonly DependencyProperty IsAreaChartProperty = Register(nameof(IsAreaChart), typeof(bool), false, false);
        public static readonly DependencyProperty LineThicknessProperty = Register(nameof(LineThickness), typeof(double), 1d, false);
        public static readonly DependencyProperty LineTypeProperty = Register(nameof(LineType), typeof(OfmSeriesLineType), null, false);
        public static readonly DependencyProperty ShowMarkerProperty = Register(nameof(ShowMarker), typeof(bool), true, false);
        public static readonly DependencyProperty ShowLabelProperty = Register(nameof(ShowLabel), typeof(bool), false, false);
        public static readonly DependencyProperty SpaceLabelsProperty = Register(nameof(SpaceLabels), typeof(bool), true, false);
        public static readonly DependencyProperty UniformRadiusSizeProperty = Register(nameof(UniformRadiusSize), typeof(double), double.NaN, false);
        public static readonly DependencyProperty MarkerTypeProperty = Register(nameof(MarkerType), typeof(MarkerType), MarkerType.Circle, false);
        public static readonly DependencyProperty MarkerBrushProperty = Register(nameof(MarkerBrush), typeof(SolidColorBrush), null, false);
        public static readonly DependencyProperty MarkerBorderBrushProperty = Register(nameof(MarkerBorderBrush), typeof(Brush), null, false);
        public static readonly DependencyProperty FillScaleProperty = Register(nameof(FillScale), typeof(OfmColorScale), null, false);
        public static readonly DependencyProperty RadiusScaleProperty = Register(nameof(RadiusScale), typeof(SizeScale), null, false);
        public static readonly DependencyProperty XMemberPathProperty = Register(nameof(XMemberPath), typeof(string), null, true);
        public static readonly DependencyProperty YMemberPathProperty = Register(nameof(YMemberPath), typeof(string), null, true);
        public static readonly DependencyProperty ValueMemberPathProperty = Register(nameof(ValueMemberPath), typeof(string), null, true);
        public static readonly DependencyProperty RadiusMemberPathProperty = Register(nameof(RadiusMemberPath), typeof(string), null, false);
        public static readonly DependencyProperty FillMemberPathProperty = Register(nameof(FillMemberPath), typeof(string), null, false);
        public static readonly DependencyProperty ShapeMemberPathProperty = Register(nameof(ShapeMemberPath), typeof(string), null, false);

        private bool renderInProgress;

        /// <summary>Set by the line chart type: X pixels halfway between the aggregate's points.</summary>
        internal double[] midPoints = new double[0];

        public OfmLineSeries()
        {
        }

        public OfmLineSeries(NumericXAxis xAxis, NumericYAxis yAxis)
        {
            XAxis = xAxis;
            YAxis = yAxis;
        }

        public IList<OfmSeries> CurveSeries { get; } = new List<OfmSeries>();

        public NumericXAxis XAxis { get => (NumericXAxis)GetValue(XAxisProperty); set => SetValue(XAxisProperty, value); }

        public NumericYAxis YAxis { get => (NumericYAxis)GetValue(YAxisProperty); set => SetValue(YAxisProperty, value); }

        /// <summary>How the curves are drawn together; setting it makes the matching render type.</summary>
        public OfmChartType ChartType { get => (OfmChartType)GetValue(ChartTypeProperty); set => SetValue(ChartTypeProperty, value); }

        public bool IsInteractionActivated { get => (bool)GetValue(IsInteractionActivatedProperty); set => SetValue(IsInteractionActivatedProperty, value); }

        public bool IsHighlighted { get => (bool)GetValue(IsHighlightedProperty); set => SetValue(IsHighlightedProperty, value); }

        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }

        public bool IsCurrentSelected { get; set; }

        public OfmSeriesType SeriesType { get => (OfmSeriesType)GetValue(SeriesTypeProperty); set => SetValue(SeriesTypeProperty, value); }

        public bool IsAreaChart { get => (bool)GetValue(IsAreaChartProperty); set => SetValue(IsAreaChartProperty, value); }

        public double LineThickness { get => (double)GetValue(LineThicknessProperty); set => SetValue(LineThicknessProperty, value); }

        public OfmSeriesLineType LineType { get => (OfmSeriesLineType)GetValue(LineTypeProperty); set => SetValue(LineTypeProperty, value); }

        public bool ShowMarker { get => (bool)GetValue(ShowMarkerProperty); set => SetValue(ShowMarkerProperty, value); }

        public bool ShowLabel { get => (bool)GetValue(ShowLabelProperty); set => SetValue(ShowLabelProperty, value); }

        public bool SpaceLabels { get => (bool)GetValue(SpaceLabelsProperty); set => SetValue(SpaceLabelsProperty, value); }

        public double UniformRadiusSize { get => (double)GetValue(UniformRadiusSizeProperty); set => SetValue(UniformRadiusSizeProperty, value); }

        public MarkerType MarkerType { get => (MarkerType)GetValue(MarkerTypeProperty); set => SetValue(MarkerTypeProperty, value); }

        public SolidColorBrush MarkerBrush { get => (SolidColorBrush)GetValue(MarkerBrushProperty); set => SetValue(MarkerBrushProperty, value); }

        public Brush MarkerBorderBrush { get => (Brush)GetValue(MarkerBorderBrushProperty); set => SetValue(MarkerBorderBrushProperty, value); }

        public OfmColorScale FillScale { get => (OfmColorScale)GetValue(FillScaleProperty); set => SetValue(FillScaleProperty, value); }

        public SizeScale RadiusScale { get => (SizeScale)GetValue(RadiusScaleProperty); set => SetValue(RadiusScaleProperty, value); }

        public string XMemberPath { get => (string)GetValue(XMemberPathProperty); set => SetValue(XMemberPathProperty, value); }

        public string YMemberPath { get => (string)GetValue(YMemberPathProperty); set => SetValue(YMemberPathProperty, value); }

        public string ValueMemberPath { get => (string)GetValue(ValueMemberPathProperty); set => SetValue(ValueMemberPathProperty, value); }

        public string RadiusMemberPath { get => (string)GetValue(RadiusMemberPathProperty); set => SetValue(RadiusMemberPathProperty, value); }

        public string FillMemberPath { get => (string)GetValue(FillMemberPathProperty); set => SetValue(FillMemberPathProperty, value); }

        public string ShapeMemberPath { get => (string)GetValue(ShapeMemberPathProperty); set => SetValue(ShapeMemberPathProperty, value); }

        public bool HasData => RenderChartType.HasData;

        /// <summary>Set while the chart's tooltip leaves this series out.</summary>
        public bool IgnoreInTooltip { get; set; }

        /// <summary>True when the chart type draws one curve made of all the curves.</summary>
        public bool IsAggregateSeries => RenderChartType.IsAggregateSeries;

        /// <summary>What draws the curves: the render type of ChartType.</summary>
        public IChartType RenderChartType { get; private set; } = new NoneChartType();

        /// <summary>The aggregate curve (sum and average types).</summary>
        internal ChartPointList ChartValues { get; set; } = new ChartPointList();

        internal SeriesCollection SeriesCollection { get; set; }

        internal double[] MidPoints { get => midPoints; set => midPoints = value; }

        /// <summary>Where labels were drawn, shared by all curves so that none overlap.</summary>
        internal List<Rect> LabelRects { get; set; } = new List<Rect>();

        public Rect GetViewport()
        {
            return Viewport;
        }

        public CurveViewModel GetViewModel()
        {
            return Tag as CurveViewModel;
        }

        /// <summary>
        /// Lays the chart out again from the curves' data and draws it.
        /// </summary>
        public void RefreshSeries()
        {
            if (renderInProgress)
            {
                return;
            }

            RenderChartType.Initialize(this);
            RenderSeries(false);
        }

        /// <summary>
        /// The range of the Y values, NaN left out (MaxValue to MinValue when none is left).
        /// </summary>
        internal AxisRange GetLineSeriesYAxisRange(ChartPointList list)
        {
            var minimum = double.MaxValue;
            var maximum = double.MinValue;
            foreach (var point in list.Where(p => !double.IsNaN(p.YValue)))
            {
                minimum = Math.Min(minimum, point.YValue);
                maximum = Math.Max(maximum, point.YValue);
            }

            return new AxisRange(minimum, maximum);
        }

        internal void AddLegendBadge()
        {
            LegendItemBadgeTemplate = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CurveSeries.BuildBadgeDataTemplate(this, MarkerType);
        }

        /// <summary>
        /// Draws one curve again (after a change to how it looks): the render type gives the
        /// visuals of all curves, that one's made anew.
        /// </summary>
        internal void RenderCurve(OfmSeries series)
        {
            if (!CanRender())
            {
                return;
            }

            Draw(() => RenderChartType.Render(this, series));
        }

        protected override void RenderSeriesOverride(bool animate)
        {
            if (!CanRender())
            {
                return;
            }

            LabelRects = new List<Rect>();
            RenderChartType.AddLegendBadge(this);
            Draw(() => RenderChartType.Render(this));
        }

        protected override AxisRange GetRange(Axis axis)
        {
            if (Equals(axis, XAxis))
            {
                var ranges = CurveSeries.Select(s => s.XAxisRange).Where(r => r != null).ToList();
                return ranges.Count == 0 ? null : new AxisRange(ranges.Min(r => r.Minimum), ranges.Max(r => r.Maximum));
            }

            return Equals(axis, YAxis) ? RenderChartType.GetYAxisRange(this) : base.GetRange(axis);
        }

        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            RenderSeries(false);
        }

        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            RenderSeries(false);
        }

        /// <summary>
        /// The series under the point: this one for an aggregate chart type, else the curve nearest
        /// the point (null when none has a point near it).
        /// </summary>
        public Series GetSeriesUnderMouse(Point position)
        {
            if (IsAggregateSeries)
            {
                return this;
            }

            OfmSeries nearest = null;
            var nearestDistance = double.MaxValue;
            foreach (var series in CurveSeries)
            {
                if (RenderChartType.GetItemFromPoint(series, position) != null)
                {
                    return series;
                }

                var distance = RenderChartType.GetMinDistanceFromMouse(series, position);
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = series;
                }
            }

            return nearestDistance < 9.999999999e+09 ? nearest : null;
        }

        public override object GetItem(Point worldPoint)
        {
            return null;
        }

        public void Dispose()
        {
            RenderChartType = new NoneChartType();
            XAxis = null;
            YAxis = null;
            CurveSeries.Clear();
            RootCanvas.Children.Clear();
        }

        private bool CanRender()
        {
            return !renderInProgress && !(RenderChartType is NoneChartType) && SeriesViewer != null && XAxis != null && YAxis != null && !Viewport.IsEmpty;
        }

        private void Draw(Func<IEnumerable<VisualHost>> render)
        {
            renderInProgress = true;
            try
            {
                RootCanvas.Children.Clear();
                foreach (var visual in render().Where(v => v != null))
                {
                    RootCanvas.Children.Add(visual);
                }
            }
            finally
            {
                renderInProgress = false;
            }
        }

        private void OnChartTypeChanged()
        {
            RenderChartType = ChartTypes.ChartType.CreateRenderChartType(ChartType);
            RefreshSeries();
        }

        private void OnInteractionChanged(bool activated)
        {
            foreach (var series in CurveSeries)
            {
                series.IsInteractionActivated = activated;
            }

            RenderSeries(false);
        }

        private void OnAxisChanged(DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as Axis)?.DeregisterSeries(this);
            (e.NewValue as Axis)?.RegisterSeries(this);
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue, bool changesData)
        {
            return DependencyProperty.Register(name, type, typeof(OfmLineSeries), new PropertyMetadata(defaultValue, (d, e) =>
            {
                var series = (OfmLineSeries)d;
                if (changesData)
                {
                    series.RefreshSeries();
                }
                else
                {
                    series.RenderSeries(false);
                }
            }));
        }
    }
}
