using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries
{
    /// <summary>
    /// One curve of an OfmLineSeries. It takes its points (ICurveSeriesItem items) from its
    /// ItemsSource into ChartValues; its parent's chart type lays them out (SeriesCollection,
    /// StackData) and draws them on the parent's canvas. A change to how it looks makes the parent
    /// draw it again; a change to its data makes the parent lay the chart out again.
    /// </summary>
    public class OfmSeries : Series, IOfmLineSeries, ISelectable, IHighlightable
    {
        public static readonly DependencyProperty XAxisProperty = Register(nameof(XAxis), typeof(NumericXAxis), null, false);
        public static readonly DependencyProperty YAxisProperty = Register(nameof(YAxis), typeof(NumericYAxis), null, false);
        public static readonly DependencyProperty SeriesTypeProperty = Register(nameof(SeriesType), typeof(OfmSeriesType), OfmSeriesType.Line, true);
        public static readonly DependencyProperty IsAreaChartProperty = Register(nameof(IsAreaChart), typeof(bool), false, true);
        public static readonly DependencyProperty IsHighlightedProperty = Register(nameof(IsHighlighted), typeof(bool), false, false);
        public static readonly DependencyProperty IsSelectedProperty = Register(nameof(IsSelected), typeof(bool), false, false);
        public static readonly DependencyProperty IsInteractionActivatedProperty = Register(nameof(IsInteractionActivated), typeof(bool), false, false);
        public static readonly DependencyProperty LineThicknessProperty = Register(nameof(LineThickness), typeof(double), 1d, false);
        public static readonly DependencyProperty LineTypeProperty = Register(nameof(LineType), typeof(OfmSeriesLineType), null, false);
        public static readonly DependencyProperty ShowMarkerProperty = Register(nameof(ShowMarker), typeof(bool), true, false);
        public static readonly DependencyProperty ShowLabelProperty = Register(nameof(ShowLabel), typeof(bool), false, false);
        public static readonly DependencyProperty SpaceLabelsProperty = Register(nameof(SpaceLabels), typeof(bool), true, false);
        public static readonly DependencyProperty LabelTypeProperty = Register(nameof(LabelType), typeof(OfmLabelType), OfmLabelType.Y, false);
        public static readonly DependencyProperty LabelLocationProperty = Register(nameof(LabelLocation), typeof(OfmLabelLocation), OfmLabelLocation.Center, false);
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
        public static readonly DependencyProperty ItemSelectedMemberPathProperty = Register(nameof(ItemSelectedMemberPath), typeof(string), null, false);

        public OfmSeries(OfmLineSeries parentSeries)
        {
            ParentSeries = parentSeries;
            Id = Guid.NewGuid().ToString();
        }

        public OfmLineSeries ParentSeries { get; }

        public string Id { get; set; }

        public NumericXAxis XAxis { get => (NumericXAxis)GetValue(XAxisProperty); set => SetValue(XAxisProperty, value); }

        public NumericYAxis YAxis { get => (NumericYAxis)GetValue(YAxisProperty); set => SetValue(YAxisProperty, value); }

        public OfmSeriesType SeriesType { get => (OfmSeriesType)GetValue(SeriesTypeProperty); set => SetValue(SeriesTypeProperty, value); }

        public bool IsAreaChart { get => (bool)GetValue(IsAreaChartProperty); set => SetValue(IsAreaChartProperty, value); }

        public bool IsHighlighted { get => (bool)GetValue(IsHighlightedProperty); set => SetValue(IsHighlightedProperty, value); }

        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }

        public bool IsCurrentSelected { get; set; }

        public bool IsInteractionActivated { get => (bool)GetValue(IsInteractionActivatedProperty); set => SetValue(IsInteractionActivatedProperty, value); }

        public double LineThickness { get => (double)GetValue(LineThicknessProperty); set => SetValue(LineThicknessProperty, value); }

        public OfmSeriesLineType LineType { get => (OfmSeriesLineType)GetValue(LineTypeProperty); set => SetValue(LineTypeProperty, value); }

        public bool ShowMarker { get => (bool)GetValue(ShowMarkerProperty); set => SetValue(ShowMarkerProperty, value); }

        public bool ShowLabel { get => (bool)GetValue(ShowLabelProperty); set => SetValue(ShowLabelProperty, value); }

        public bool SpaceLabels { get => (bool)GetValue(SpaceLabelsProperty); set => SetValue(SpaceLabelsProperty, value); }

        public OfmLabelType LabelType { get => (OfmLabelType)GetValue(LabelTypeProperty); set => SetValue(LabelTypeProperty, value); }

        public OfmLabelLocation LabelLocation { get => (OfmLabelLocation)GetValue(LabelLocationProperty); set => SetValue(LabelLocationProperty, value); }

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

        public string ItemSelectedMemberPath { get => (string)GetValue(ItemSelectedMemberPathProperty); set => SetValue(ItemSelectedMemberPathProperty, value); }

        /// <summary>The chart's canvas and screen area, copied here when the curve is laid out.</summary>
        public Canvas ParentCanvas { get; set; }

        public Rect ParentViewport { get; set; }

        public bool HasData => ChartValues.Count > 0;

        /// <summary>Set while the chart's tooltip leaves this curve out.</summary>
        public bool IgnoreInTooltip { get; set; }

        internal IChartType RenderChartType { get; set; } = new NoneChartType();

        /// <summary>The points of the ItemsSource, in its order (NaN X left out).</summary>
        internal ChartPointList ChartValues { get; set; } = new ChartPointList();

        /// <summary>The points on the X values shared by all curves (aggregate and stacked types).</summary>
        internal ChartPointList InterpolatedChartValues { get; set; }

        internal SeriesCollection SeriesCollection { get; set; }

        internal List<StackedPoint> StackData { get; set; } = new List<StackedPoint>();

        /// <summary>X pixels halfway between neighbouring points, with the outer bounds.</summary>
        internal double[] MidPoints { get; set; } = new double[0];

        /// <summary>Where this curve's labels were drawn on the last full render.</summary>
        internal List<Rect> LocalLabelRects { get; set; } = new List<Rect>();

        internal int RenderSeriesCount { get; set; }

        /// <summary>The range of the X values, or null without points.</summary>
        internal AxisRange XAxisRange => ChartValues.Count == 0 ? null : new AxisRange(ChartValues.XMin, ChartValues.XMax);

        public CurveViewModel GetViewModel()
        {
            return Tag as CurveViewModel;
        }

        internal void AddLegendBadge()
        {
            LegendItemBadgeTemplate = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CurveSeries.BuildBadgeDataTemplate(this, MarkerType);
        }

        /// <summary>
        /// Takes the points of the ItemsSource: items that are not ICurveSeriesItem and points with
        /// a NaN X are left out; the X and Y ranges skip NaN values.
        /// </summary>
        internal void InitializeChartValues()
        {
            var values = new ChartPointList
            {
                Series = this,
                XMin = double.MaxValue,
                XMax = double.MinValue,
                YMin = double.MaxValue,
                YMax = double.MinValue
            };
            foreach (var point in (ItemsSource ?? new object[0]).OfType<ICurveSeriesItem>())
            {
                if (double.IsNaN(point.XValue))
                {
                    continue;
                }

                values.XMin = Math.Min(values.XMin, point.XValue);
                values.XMax = Math.Max(values.XMax, point.XValue);
                if (!double.IsNaN(point.YValue))
                {
                    values.YMin = Math.Min(values.YMin, point.YValue);
                    values.YMax = Math.Max(values.YMax, point.YValue);
                }

                values.Add(point);
            }

            ChartValues = values;
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            if (propertyName == nameof(ItemsSource))
            {
                InitializeChartValues();
                ParentSeries?.RefreshSeries();
            }
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue, bool changesData)
        {
            return DependencyProperty.Register(name, type, typeof(OfmSeries), new PropertyMetadata(defaultValue, (d, e) =>
            {
                var series = (OfmSeries)d;
                if (changesData)
                {
                    series.ParentSeries?.RefreshSeries();
                }
                else
                {
                    series.ParentSeries?.RenderCurve(series);
                }
            }));
        }

    }
}
