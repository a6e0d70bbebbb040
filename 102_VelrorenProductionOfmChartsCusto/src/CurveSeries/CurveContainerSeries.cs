/*
 * Hosts a list of child CurveSeries inside one Infragistics Series and draws them all onto the
 * series' RootCanvas. Loading, property callbacks and viewport or window changes lead to
 * RenderOfmLineSeries. That method calls BitmapRender, which orders the children by chart type,
 * builds or reuses their pixel collections, and hands drawing to RenderCurves. All per-type work
 * (building pixels, drawing, the Y range, hit tests, legend badges) goes through the ICurveType
 * strategy in RenderChartType. InitializeRenderChartType must replace that strategy's
 * NoneCurveType default before anything draws. Axis ranges merge the children's X ranges with the
 * strategy's Y range. Dispose detaches handlers, axes and children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    /// <summary>
    /// The children share this container's RenderChartType during drawing. Selection, highlight and
    /// interaction flags set here decide which children are drawn dimmed or on the highlight layer.
    /// </summary>
    public class CurveContainerSeries : Series, IDisposable, ICurveSeries, ISelectable, IHighlightable
    {
        #region Routed Events

        /// <summary>
        /// Registers the MarkerChanged RoutedEvent that is raised whenever the MarkerType value for this 
        /// series is changed.
        /// </summary>
        public static readonly RoutedEvent MarkerChangedEvent = EventManager.RegisterRoutedEvent("MarkerChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CurveContainerSeries));

        /// <summary>
        /// Registers the MarkerChanged RoutedEvent that is raised whenever the MarkerType value for this 
        /// series is changed.
        /// </summary>
        public event RoutedEventHandler MarkerChanged
        {
            // Handlers are stored through the element's routed event store, so they also receive
            // bubbled MarkerChanged events raised by descendants.
            add { AddHandler(MarkerChangedEvent, value); }
            remove { RemoveHandler(MarkerChangedEvent, value); }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CurveContainerSeries class.
        /// </summary>
        public CurveContainerSeries()
        {
            // This constructor sets no axes, so InitializeOfmLineSeries leaves Tag alone. It also
            // does not watch ItemsSource or track right clicks; only the axis constructor wires
            // those up.
            InitializeOfmLineSeries();
        }

        /// <summary>
        /// Initializes a new instance of the CurveContainerSeries class with the specified X-axis and Y-axis.
        /// </summary>
        /// <param name="xAxis">The X-axis for the new series.</param>
        /// <param name="yAxis">The Y-axis for the new series.</param>
        public CurveContainerSeries(NumericXAxis xAxis, NumericYAxis yAxis)
        {
            // The axes are assigned before InitializeOfmLineSeries so that its YAxis.Tag lookup
            // can find an AxisViewModelBase and copy its CurveViewModel into Tag. Each assignment
            // also goes through the axis property callbacks, which call RaisePropertyChanged with
            // the old and new axis.
            XAxis = xAxis;
            YAxis = yAxis;
            InitializeOfmLineSeries();
            // Watches the ItemsSource property descriptor so XAxisRange is recomputed on each
            // change. Dispose removes the same handler, and the two calls must stay paired.
            TypeDescriptor.GetProperties(this)["ItemsSource"].AddValueChanged(this, ItemsSourceChanged);
            // Only the axis constructor tracks right clicks, so LastRightMousePoint stays at (0,0)
            // for series built with the parameterless constructor.
            MouseRightButtonDown += OnMouseRightButtonDown;
        }

        private void OnMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The position is taken relative to this series, not the chart, and is overwritten on
            // every right button press.
            LastRightMousePoint = e.GetPosition(this);
        }

        public Point LastRightMousePoint { get; set; }

        #endregion

        #region Instance variables and Properties

        /// <summary>
        /// Null until the first ItemsSource change. GetXAxisRange does not read this value; it
        /// merges the children's XAxisRange values instead.
        /// </summary>
        public AxisRange XAxisRange { get; private set; }

        private void InitializeOfmLineSeries()
        {
            // Bitmap backs the normal layer drawn when there are many line curves, and HBitmap
            // backs the highlight layer on top of it. RenderCurves initializes, fills and clears
            // both of them.
            Bitmap = new BitmapData(true);
            HBitmap = new BitmapData(false);
            Loaded += OnLoaded;
            // Each instance gets its own list here. Otherwise every instance would read the single
            // List object given as the CurveSeriesProperty default, since WPF shares a
            // reference-type metadata default across all instances.
            CurveSeries = new List<CurveSeries>();
            // Tag is only set when the Y axis carries an AxisViewModelBase. GetViewModel later
            // reads Tag back as a Curve.
            var axisViewModel = YAxis?.Tag as AxisViewModelBase;
            if (axisViewModel != null)
                Tag = axisViewModel.CurveViewModel;
            DataContextChanged += OnDataContextChanged;
            // RenderBitmap and RenderHighlightBitmap return early while this dictionary is null,
            // so it must exist before the first large-curve render.
            VisualDictionary = new Dictionary<string, SeriesVisuals>();
        }

        private void OnLoaded(Object o, RoutedEventArgs routedEventArgs)
        {
            // A None chart type is forced to Line. Changing the value runs the ChartType callback,
            // which already initializes the strategy and renders once. The two calls below then
            // initialize and render a second time, so a Loaded event always ends with a full
            // render even when ChartType was already Line.
            if (ChartType == OfmChartType.None)
                ChartType = OfmChartType.Line;
            InitializeRenderChartType();
            RenderOfmLineSeries(null, RenderType.Full);
        }

        public event EventHandler Rendered;

        /// <summary>
        /// Called only at the end of a RenderOfmLineSeries pass that got past all its guards.
        /// Renders that stop on an empty viewport or a missing axis never raise Rendered.
        /// </summary>
        public void OnRendered()
        {
            Rendered?.Invoke(this, EventArgs.Empty);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Only children already in the list receive the new DataContext. A child added later
            // keeps its own DataContext until the next change here.
            foreach (var c in this.CurveSeries)
            {
                c.DataContext = DataContext;
            }
        }

        /// <summary>
        /// Starting as NoneCurveType makes RenderSeriesOverride a no-op until
        /// InitializeRenderChartType installs a real type. Dispose puts a NoneCurveType back for
        /// the same effect.
        /// </summary>
        public ICurveType RenderChartType { get; set; } = new NoneCurveType();
        /// <summary>
        /// Label rectangles collected while drawing labels. ClearLabels empties the whole list on a
        /// render for all series, or removes one series' entries by Id.
        /// </summary>
        internal List<SeriesRect> LabelRects { get; set; } = new List<SeriesRect>();


        public bool IsAggregateSeries => RenderChartType.IsAggregateSeries;

        public bool IsStackedSeries => RenderChartType.IsStackedSeries;

        /// <summary>
        /// Computes the minimum and maximum XValue over ItemsSource. Each item must be an
        /// ICurveSeriesItem, because the foreach casts every element. For X values 3, 7 and 5, the
        /// result is AxisRange(3, 7). An empty source leaves the range at (double.MaxValue,
        /// double.MinValue).
        /// </summary>
        internal void ItemsSourceChanged(object sender, EventArgs eventArgs)
        {
            var xValue = double.MaxValue;
            var yMax = double.MinValue;
            foreach (ICurveSeriesItem item in ItemsSource)
            {
                // Despite its name, yMax tracks the largest X value. xValue tracks the smallest.
                if (item.XValue > yMax)
                    yMax = item.XValue;
                if (item.XValue < xValue)
                    xValue = item.XValue;
            }
            XAxisRange = new AxisRange(xValue, yMax);
        }

        #region Line Chart Type
        /// <summary>
        /// Per-container point data, created empty so that readers get an empty collection rather
        /// than null.
        /// </summary>
        internal ChartPointList ChartValues = new ChartPointList();
        internal double[] MidPoints = new double[0];
        #region Public Properties

        /// <summary>
        /// List order sets each child's Index in MarkCurveSeriesIndex and is also the base for the
        /// default drawing order in BitmapRender.
        /// </summary>
        public IList<CurveSeries> CurveSeries
        {
            get { return (IList<CurveSeries>)GetValue(CurveSeriesProperty); }
            set { SetValue(CurveSeriesProperty, value); }
        }

        private void InitializeRenderChartType()
        {
            // Dispatcher.Invoke runs the work synchronously on the UI thread, so the strategy is
            // fully replaced before this method returns. Callers can render right after it.
            Dispatcher.Invoke(() =>
            {
                // A fresh strategy is created for the container and a separate one for each child.
                // The instances are not shared until the render loops assign the container's
                // strategy to each child.
                RenderChartType = CurveType.CreateRenderChartType(ChartType);
                foreach (CurveSeries curveSeries in CurveSeries)
                {
                    curveSeries.RenderChartType = CurveType.CreateRenderChartType(ChartType);
                    // Each child rebuilds its items for the new type before the container's
                    // strategy is initialized. The container's Initialize therefore runs only
                    // after every child has been reinitialized.
                    curveSeries.InitializeItemsSource();
                }
                RenderChartType.Initialize(this);
            });
        }

        /// <summary>
        /// Identifies the chart type used to draw the curves. The default value of this property is Line.
        /// </summary>
        public OfmChartType ChartType
        {
            get { return (OfmChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        /// <summary>
        /// Identifies the series type. The default value of this property is None.
        /// </summary>
        public OfmSeriesType SeriesType
        {
            get { return (OfmSeriesType)GetValue(SeriesTypeProperty); }
            set { SetValue(SeriesTypeProperty, value); }
        }

        /// <summary>
        /// Values of the series will plot starting at zero. The default value of this property is false.
        /// </summary>
        public bool LockZeroMin
        {
            get { return (bool)GetValue(LockZeroMinProperty); }
            set { SetValue(LockZeroMinProperty, value); }
        }


        /// <summary>
        /// IsMultiChart identifies this series is a multi chart. The default value of this property is false.
        /// </summary>
        public bool IsMultiChart
        {
            get { return (bool)GetValue(IsMultiChartProperty); }
            set { SetValue(IsMultiChartProperty, value); }
        }

        /// <summary>
        /// IsAreaChart identifies this series is an area chart. The default value of this property is false.
        /// </summary>
        public bool IsAreaChart
        {
            get { return (bool)GetValue(IsAreaChartProperty); }
            set { SetValue(IsAreaChartProperty, value); }
        }

        /// <summary>
        /// Dependency Property to refresh this series.
        /// </summary>
        public bool RefreshSeries
        {
            // The nullable cast with a false fallback keeps the getter from throwing if the stored
            // value is null.
            get { return (bool?)GetValue(RefreshSeriesProperty) ?? false; }
            set { SetValue(RefreshSeriesProperty, value); }
        }

        /// <summary>
        /// Dependency Property to disable rendering of the series.
        /// </summary>
        public bool DisableRender
        {
            get { return (bool)GetValue(DisableRenderProperty); }
            set { SetValue(DisableRenderProperty, value); }
        }

        /// <summary>
        /// A UiOnly render can reuse cached pixel collections, unless BuildSeriesPixelCollections
        /// finds a reason to rebuild them.
        /// </summary>
        public void RefreshCurveSeries()
        {
            RenderOfmLineSeries(null, RenderType.UiOnly);
        }

        #region Highlight Effects

        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Set only by the IsSelected callback, and only when the strategy is an aggregate type.
        /// For other types it keeps whatever was last assigned.
        /// </summary>
        public bool IsCurrentSelected { get; set; }


        /// <summary>
        /// Mirrors IsInteractionActivated; its change callback writes this value before
        /// re-rendering.
        /// </summary>
        internal bool ParentInteractionActivated { get; set; }

        public bool IsInteractionActivated
        {
            get { return (bool)GetValue(IsInteractionActivatedProperty); }
            set { SetValue(IsInteractionActivatedProperty, value); }
        }

        #endregion

        #region Aggregate

        /// <summary>
        /// Gets or sets the thickness of the line. The default value of this property is 1.0.
        /// </summary>
        public double LineThickness
        {
            get { return (double)GetValue(LineThicknessProperty); }
            set { SetValue(LineThicknessProperty, value); }
        }

        /// <summary>
        /// For bubble chart, all bubbles will have the same size.
        /// </summary>
        public double UniformRadiusSize
        {
            get
            {
                // With no children the value is NaN. Aggregate types report this series' own
                // stored value, and other types report the first child's value. The setter always
                // writes the container's own value, which the getter returns only for aggregate
                // types.
                if (CurveSeries == null) return double.NaN;
                if (CurveSeries.Count == 0) return double.NaN;
                if (RenderChartType.IsAggregateSeries)
                    return (double)GetValue(UniformRadiusSizeProperty);
                return CurveSeries[0].UniformRadiusSize;
            }
            set { SetValue(UniformRadiusSizeProperty, value); }
        }

        #endregion

        /// <summary>
        /// Gets or sets the NumericXAxis of this series.
        /// </summary>
        public NumericXAxis XAxis
        {
            get { return GetValue(XAxisProperty) as NumericXAxis; }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the NumericYAxis of this series.
        /// </summary>
        public NumericYAxis YAxis
        {
            get { return GetValue(YAxisProperty) as NumericYAxis; }
            set { SetValue(YAxisProperty, value); }
        }
        /// <summary>
        /// If IsColorBy flag is set, curve MarkerBrush will be update according to 
        /// Color Scale selector.
        /// </summary>
        public bool IsColorBy
        {
            get { return (bool)GetValue(IsColorByProperty); }
            set { SetValue(IsColorByProperty, value); }
        }

        /// <summary>
        /// If IsSizeBy flag is set, the bubble radius is driven by a size scale.
        /// </summary>
        public bool IsSizeBy
        {
            get { return (bool)GetValue(IsSizeByProperty); }
            set { SetValue(IsSizeByProperty, value); }
        }
        /// <summary>
        /// If IsShapeBy flag is set, curve shape will be update according to Shape Scale selector.
        /// </summary>
        public bool IsShapeBy
        {
            get { return (bool)GetValue(IsShapeByProperty); }
            set { SetValue(IsShapeByProperty, value); }
        }


        /// <summary>
        /// Gets or sets the LineType for this LineSeries.
        /// </summary>
        public OfmSeriesLineType LineType
        {
            get { return (OfmSeriesLineType)GetValue(LineTypeProperty); }
            set { SetValue(LineTypeProperty, value); }
        }

        /// <summary>
        /// ShowMarker identifies show or not show a marker in the line series. The default value of this property is true.
        /// </summary>
        public bool ShowMarker
        {
            get { return (bool)GetValue(ShowMarkerProperty); }
            set { SetValue(ShowMarkerProperty, value); }
        }

        /// <summary>
        /// ShowLabel identifies show or not show a label in the line series. The default value of this property is false.
        /// </summary>
        public bool ShowLabel
        {
            get { return (bool)GetValue(ShowLabelProperty); }
            set { SetValue(ShowLabelProperty, value); }
        }

        /// <summary>
        /// SpaceLabels identifies whether the labels in the line series are spaced. The default value of this property is true.
        /// </summary>
        public bool SpaceLabels
        {
            get { return (bool)GetValue(SpaceLabelsProperty); }
            set { SetValue(SpaceLabelsProperty, value); }
        }

        /// <summary>
        /// MarkerType identifies MarkerType of the point in the line series. The default value of this property is None.
        /// </summary>
        public MarkerType MarkerType
        {
            get { return (MarkerType)GetValue(MarkerTypeProperty); }
            set { SetValue(MarkerTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the markers.
        /// The default value is null.
        /// </summary>
        public SolidColorBrush MarkerBrush
        {
            get { return (SolidColorBrush)GetValue(MarkerBrushProperty); }
            set { SetValue(MarkerBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the markers.
        /// The default value is null.
        /// </summary>
        public Brush MarkerBorderBrush
        {
            get { return (Brush)GetValue(MarkerBorderBrushProperty); }
            set { SetValue(MarkerBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FillScale used to fill the markers in the series.
        /// The default value is null.
        /// </summary>
        public OfmColorScale FillScale
        {
            get { return (OfmColorScale)GetValue(FillScaleProperty); }
            set { SetValue(FillScaleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the scale used for sizing the markers in the series.
        /// The default value is null.
        /// </summary>
        public SizeScale RadiusScale
        {
            get { return (SizeScale)GetValue(RadiusScaleProperty); }
            set { SetValue(RadiusScaleProperty, value); }
        }

        #endregion
        #region Dependency Properties

        /// <summary>
        /// Identifies the CurveSeries dependency property.
        /// </summary>
        public static readonly DependencyProperty CurveSeriesProperty = DependencyProperty.Register(
            "CurveSeries",
            typeof(IList<CurveSeries>),
            typeof(CurveContainerSeries),
            new PropertyMetadata(new List<CurveSeries>(),
                (sender, e) =>
                {
                }));

        /// <summary>
        /// Identifies the ChartType dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register(
            "ChartType",
            typeof(OfmChartType),
            typeof(CurveContainerSeries),
            new PropertyMetadata(OfmChartType.Line,
                (sender, e) =>
                {
                    // Order matters here. The new strategy is built first, then the children's
                    // caches are cleared so pixel data from the old type is not reused, then a
                    // full render runs with the new type.
                    var curveContainerSeries = sender as CurveContainerSeries;
                    curveContainerSeries.InitializeRenderChartType();
                    curveContainerSeries.ClearCaches();
                    curveContainerSeries.RenderSeriesOverride(false);
                            // The legend is regenerated through the hosting XamDataChart's
                            // DataContext. If there is no chart ancestor, or its DataContext is
                            // not an ILegendable, nothing happens.
                            var legendable = WPFUtility.FindVisualAncestor<XamDataChart>(sender as FrameworkElement)?.DataContext as ILegendable;
                    legendable?.GenerateLegend();
                }));

        /// <summary>
        /// Identifies the SeriesType dependency property.
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register(
            "SeriesType",
            typeof(OfmSeriesType),
            typeof(CurveContainerSeries),
            new PropertyMetadata(OfmSeriesType.None, (sender, e) =>
            {
                // This callback does nothing; the value is only stored for code that reads
                // SeriesType.
                return;
            }));

        /// <summary>
        /// Identifies the LockZeroMin dependency property.
        /// </summary>
        public static readonly DependencyProperty LockZeroMinProperty = DependencyProperty.Register(
            "LockZeroMin",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                return;
            }));

        /// <summary>
        /// Identifies the IsMultiChart dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMultiChartProperty = DependencyProperty.Register(
            "IsMultiChart",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                return;
            }));

        /// <summary>
        /// Identifies the IsAreaChart dependency property.
        /// </summary>
        public static readonly DependencyProperty IsAreaChartProperty = DependencyProperty.Register(
            "IsAreaChart",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                return;
            }));

        /// <summary>
        /// Identifies the RefreshSeries dependency property.
        /// </summary>
        public static readonly DependencyProperty RefreshSeriesProperty = DependencyProperty.Register(
            "RefreshSeries",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                },
                (s, e) =>
                {
                    // This coercion runs on every SetValue, not only on real changes. False is
                    // kept with no work. True reinitializes the strategy and does a UiOnly render
                    // during coercion, then stays true. Setting true again therefore redraws each
                    // time, while the empty change callback never needs to run.
                    if (!(bool)e) return false;
                    var thisSeries = s as CurveContainerSeries;
                    thisSeries.RenderChartType.Initialize(thisSeries);
                    thisSeries.RenderOfmLineSeries(null, RenderType.UiOnly);
                    return e;
                }));

        /// <summary>
        /// Identifies the DisableRender dependency property.
        /// </summary>
        public static readonly DependencyProperty DisableRenderProperty = DependencyProperty.Register(
            "DisableRender",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                // The value is copied into RenderDisabled, which RenderOfmLineSeries checks first.
                // Setting it back to false does not render by itself; the next render request
                // does.
                var thisSeries = sender as CurveContainerSeries;
                if (thisSeries == null) return;
                thisSeries.RenderDisabled = (bool)e.NewValue;
            }));

        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register(
            "IsHighlighted",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                    // Only aggregate types redraw here. For other types, highlighting reaches the
                    // drawing through RenderOfmLineSeries calls that pass a specific child and the
                    // highlightChange flag.
                    var thisSeries = sender as CurveContainerSeries;
                    if (thisSeries == null) return;
                    if (!thisSeries.RenderChartType.IsAggregateSeries) return;
                    thisSeries.RenderOfmLineSeries(null, RenderType.UiOnly);
                }));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                    // For aggregate types the new value is mirrored into IsCurrentSelected before
                    // the redraw, so the aggregate drawing sees it.
                    var thisSeries = sender as CurveContainerSeries;
                    if (thisSeries == null) return;
                    if (!thisSeries.RenderChartType.IsAggregateSeries) return;
                    thisSeries.IsCurrentSelected = (bool)e.NewValue;
                    thisSeries.RenderOfmLineSeries(null, RenderType.UiOnly);
                }));
        public static readonly DependencyProperty IsInteractionActivatedProperty = DependencyProperty.Register(
            "IsInteractionActivated",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                    // Runs for every chart type. When the new value is true and ChartType is Line,
                    // the UiOnly render that follows takes the highlight branch in RenderCurves
                    // and dims the base layer.
                    var thisSeries = sender as CurveContainerSeries;
                    if (thisSeries == null) return;
                    thisSeries.ParentInteractionActivated = (bool)e.NewValue;
                    thisSeries.RenderOfmLineSeries(null, RenderType.UiOnly);
                }));

        /// <summary>
        /// Identifies the LineThickness dependency property.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty = DependencyProperty.Register(
            "LineThickness",
            typeof(double),
            typeof(CurveContainerSeries),
            new PropertyMetadata(1.0,
                (sender, e) =>
                {
                    // Thickness only affects drawing, so a UiOnly render is enough and the pixel
                    // collections can be reused.
                    var thisSeries = sender as CurveContainerSeries;
                    if (thisSeries == null) return;
                    thisSeries.RenderOfmLineSeries(null, RenderType.UiOnly);
                }));

        /// <summary>
        /// Identifies the UniformRadiusSize dependency property.
        /// </summary>
        public static readonly DependencyProperty UniformRadiusSizeProperty = DependencyProperty.Register(
            "UniformRadiusSize",
            typeof(double),
            typeof(CurveContainerSeries),
            new PropertyMetadata(double.NaN, (sender, e) => { return; }));


            /// <summary>
            /// Identifies the XAxis dependency property.
            /// </summary>
            public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            "XAxis",
            typeof(NumericXAxis),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null, (sender, e) =>
            {
                ((CurveContainerSeries)sender).RaisePropertyChanged("XAxis", e.OldValue, e.NewValue);
            }));

        /// <summary>
        /// Identifies the YAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
            "YAxis",
            typeof(NumericYAxis),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null, (sender, e) =>
            {
                ((CurveContainerSeries)sender).RaisePropertyChanged("YAxis", e.OldValue, e.NewValue);
            }));

        /// <summary>
        /// Identifies the IsColorBy dependency property.
        /// </summary>
        public static readonly DependencyProperty IsColorByProperty = DependencyProperty.Register(
            "IsColorBy",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                // A Full render makes BuildSeriesPixelCollections rebuild for all children.
                // Non-aggregate types ignore this flag here.
                var thisSeries = sender as CurveContainerSeries;
                if (!thisSeries.RenderChartType.IsAggregateSeries) return;
                thisSeries.RenderOfmLineSeries(null, RenderType.Full);
            }));

        /// <summary>
        /// Identifies the IsSizeBy dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSizeByProperty = DependencyProperty.Register(
            "IsSizeBy",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = sender as CurveContainerSeries;
                if (!thisSeries.RenderChartType.IsAggregateSeries) return;
                thisSeries.RenderOfmLineSeries(null, RenderType.Full);
            }));

        /// <summary>
        /// Identifies the IsShapeBy dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShapeByProperty = DependencyProperty.Register(
            "IsShapeBy",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = sender as CurveContainerSeries;
                if (!thisSeries.RenderChartType.IsAggregateSeries) return;
                thisSeries.RenderOfmLineSeries(null, RenderType.Full);
            }));


        /// <summary>
        /// Identifies the LineType dependency property.
        /// </summary>
        public static readonly DependencyProperty LineTypeProperty = DependencyProperty.Register(
            "LineType",
            typeof(OfmSeriesLineType),
            typeof(CurveContainerSeries),
            new PropertyMetadata(OfmLineStyleEnum.Solid, (sender, e) =>
            {
                // The line style is applied through the strategy, so it is reinitialized before
                // the full render.
                var thisSeries = sender as CurveContainerSeries;
                thisSeries.RenderChartType.Initialize(thisSeries);
                thisSeries.RenderOfmLineSeries(null, RenderType.Full);
            }));

        /// <summary>
        /// Identifies the ShowMarker dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowMarkerProperty = DependencyProperty.Register(
            "ShowMarker",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(true,
                (sender, e) =>
                {
                    return;
                }));

        /// <summary>
        /// Identifies the ShowLabel dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowLabelProperty = DependencyProperty.Register(
            "ShowLabel",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                    // The new value is pushed to each child. Children that already match are
                    // skipped, so their own change callbacks do not run for nothing.
                    bool show = (bool)e.NewValue;
                    var curveContainerSeries = (CurveContainerSeries)sender;
                    if (curveContainerSeries.CurveSeries == null) return;
                    foreach (var curveSeries in curveContainerSeries.CurveSeries)
                    {
                        if (curveSeries.ShowLabel != show)
                            curveSeries.ShowLabel = show;
                    }
                }));

        /// <summary>
        /// Identifies the SpaceLabels dependency property.
        /// </summary>
        public static readonly DependencyProperty SpaceLabelsProperty = DependencyProperty.Register(
            "SpaceLabels",
            typeof(bool),
            typeof(CurveContainerSeries),
            new PropertyMetadata(true,
                (sender, e) =>
                {
                    return;
                }));

        /// <summary>
        /// Identifies the MarkerType dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(
            "MarkerType",
            typeof(MarkerType),
            typeof(CurveContainerSeries),
            new PropertyMetadata(MarkerType.None,
                (sender, e) =>
                {
                    // Each MarkerType change raises MarkerChanged from this series; the coerce
                    // callback returns the value unchanged.
                    var curveContainerSeries = (CurveContainerSeries)sender;
                    curveContainerSeries.RaiseEvent(new RoutedEventArgs(MarkerChangedEvent, curveContainerSeries));
                }, (s, e) =>
                {
                    return e;
                }));
        /// <summary>
        /// Identifies the MarkerBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(
            "MarkerBrush",
            typeof(Brush),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null,
                (sender, e) =>
                {
                    return;
                }));

        /// <summary>
        /// Identifies the MarkerBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerBorderBrushProperty = DependencyProperty.Register(
            "MarkerBorderBrush",
            typeof(Brush),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null,
                (sender, e) =>
                {
                    return;
                }));

        /// <summary>
        /// Identifies the FillScale dependency property.
        /// </summary>
        public static readonly DependencyProperty FillScaleProperty = DependencyProperty.Register(
            "FillScale",
            typeof(OfmColorScale),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null,
                (sender, e) =>
                {
                    return;
                }));
        /// <summary>
        /// Identifies the RadiusScale dependency property.
        /// </summary>
        public static readonly DependencyProperty RadiusScaleProperty = DependencyProperty.Register(
            "RadiusScale",
            typeof(SizeScale),
            typeof(CurveContainerSeries),
            new PropertyMetadata(null,
                (sender, e) =>
                {
                    return;
                }));

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// The children's caches are cleared before the base update, so the render below cannot
        /// reuse pixels computed for the old viewport.
        /// </summary>
        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            ClearCaches();
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            RenderSeriesOverride(false);
        }

        /// <summary>
        /// Same sequence as for a viewport change: a zoom or pan of the window makes the cached
        /// pixel positions stale.
        /// </summary>
        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            ClearCaches();
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            RenderSeriesOverride(false);
        }

        /// <summary>
        /// The null check covers the state after Dispose, which sets CurveSeries to null.
        /// </summary>
        internal void ClearCaches()
        {
            if (CurveSeries == null) return;
            foreach (var curveSeries in CurveSeries)
            {
                curveSeries.ClearCaches();
            }
        }

        /// <summary>
        /// ItemsSource changes render and then ask both axes to update their range. An axis change
        /// moves this series' registration from the old axis to the new one. It renders at once
        /// only when UpdateRange returns false or the axis was removed. Because &amp;&amp; binds
        /// tighter than ||, the condition reads (axis present and UpdateRange false) or (new axis
        /// null and old axis non-null).
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch (propertyName)
            {
                case "ItemsSource":
                    RenderSeriesOverride(false);
                    XAxis?.UpdateRange();
                    YAxis?.UpdateRange();
                    break;
                // The constant matches the name the XAxis property callback passes to
                // RaisePropertyChanged.
                case XAxisPropertyName:
                    (oldValue as Axis)?.DeregisterSeries(this);
                    (newValue as Axis)?.RegisterSeries(this);
                    if ((XAxis != null && !XAxis.UpdateRange()) || newValue == null && oldValue != null)
                    {
                        RenderSeriesOverride(false);
                        return;
                    }
                    break;
                case YAxisPropertyName:
                    (oldValue as Axis)?.DeregisterSeries(this);
                    (newValue as Axis)?.RegisterSeries(this);
                    if ((YAxis != null && !YAxis.UpdateRange()) || newValue == null && oldValue != null)
                    {
                        RenderSeriesOverride(false);
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// X comes from the merged child ranges, Y from the current strategy, and any other axis
        /// falls back to the base class.
        /// </summary>
        protected override AxisRange GetRange(Axis axis)
        {
            if (Equals(axis, XAxis))
                return GetXAxisRange();

            if (Equals(axis, YAxis))
                return RenderChartType.GetYAxisRange(this);

            return base.GetRange(axis);
        }
        /// <summary>
        /// Merges the children's XAxisRange values and skips children without one. Ranges (0, 10)
        /// and (5, 20) give (0, 20). If no child has a range, both sentinels stay unchanged and the
        /// result is null.
        /// </summary>
        internal AxisRange GetXAxisRange()
        {
            var xMin = double.MaxValue;
            var xMax = double.MinValue;

            foreach (var curveSeries in CurveSeries)
            {
                var itemRange = curveSeries.XAxisRange;
                if (itemRange == null) continue;
                if (itemRange.Maximum > xMax)
                    xMax = itemRange.Maximum;
                if (itemRange.Minimum < xMin)
                    xMin = itemRange.Minimum;
            }


            return MathUtility.IsEqual(xMin, double.MaxValue) || MathUtility.IsEqual(xMax, double.MinValue) ? null : new AxisRange(xMin, xMax);
        }

        /// <summary>
        /// Nothing is drawn while the strategy is NoneCurveType, that is, before Loaded or
        /// ChartType set one, and after Dispose.
        /// </summary>
        protected override void RenderSeriesOverride(bool animate)
        {
            if (RenderChartType is NoneCurveType)
                return;
            RenderOfmLineSeries(null, RenderType.Full);
        }

        /// <summary>
        /// The series argument names one child whose highlight changed; null means the whole
        /// container. The renderInProgress flag stops nested calls made during a render, and those
        /// calls are dropped, not queued. RenderSeriesCount counts every pass that gets past the
        /// first three guards, including passes that stop for a missing viewport or axis.
        /// </summary>
        internal void RenderOfmLineSeries(CurveSeries series, RenderType renderType, bool highlightChange = false)
        {
            if (RenderDisabled) return;
            if (RenderChartType == null) return;
            if (renderInProgress) return;
            renderInProgress = true;
            RenderSeriesCount++;
            // Legend badges are refreshed only while this series is not highlighted.
            if (!IsHighlighted)
                RenderChartType.AddLegendBadge(this);
            base.RenderSeriesOverride(false);
            // Without a viewport, canvas, both axes and a viewer there is nothing to draw on. The
            // flag is reset so later requests can run, but no events are raised.
            if (Viewport.IsEmpty || RootCanvas == null || XAxis == null || YAxis == null || SeriesViewer == null)
            {
                renderInProgress = false;
                return;
            }

            // The canvas is rebuilt from scratch on every render. RenderCurves then adds back only
            // the layers this pass needs.
            RootCanvas.Children.Clear();
            SetRootCanvasTransform();
            // Indexes must be set before BitmapRender, because the bitmap renderer looks children
            // up by Index while drawing them in a different order.
            MarkCurveSeriesIndex();

            BitmapRender(series, renderType, highlightChange);

            renderInProgress = false;
            RaiseEvent(new RoutedEventArgs(MarkerChangedEvent, this));
            OnRendered();
        }

        private void MarkCurveSeriesIndex()
        {
            var index = -1;
            foreach (var curveSeries in CurveSeries)
            {
                index++;
                curveSeries.Index = index;
            }
        }

        /// <summary>
        /// Stacked and StackedBar draw in ascending YMax order, and Bar in descending order. For
        /// YMax values 5, 2 and 8, Stacked draws 2, 5, 8 and Bar draws 8, 5, 2. All other types
        /// draw the list in reverse, so the first child is drawn last and ends up on top. Reverse
        /// here is the LINQ version on an IList, so CurveSeries itself is not reordered.
        /// </summary>
        private void BitmapRender(CurveSeries series, RenderType renderType, bool highlightChanged)
        {
            var scalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, false);
            ClearLabels(series);
            List<CurveSeries> orderedCurveSeries;
            switch (ChartType)
            {
                case OfmChartType.Stacked:
                case OfmChartType.StackedBar:
                    orderedCurveSeries = CurveSeries.OrderBy(x => x.ChartValues.YMax).ToList();
                    break;
                case OfmChartType.Bar:
                    orderedCurveSeries = CurveSeries.OrderByDescending(x => x.ChartValues.YMax).ToList();
                    break;
                default:
                    orderedCurveSeries = CurveSeries.Reverse().ToList();
                    break;
            }

            BuildSeriesPixelCollections(orderedCurveSeries, scalerParams, renderType);
            RenderCurves(orderedCurveSeries, series, scalerParams, renderType, highlightChanged);
        }

        private void RenderCurves(IList<CurveSeries> orderedCurveSeries, CurveSeries series,
            ScalerParams scalerParams,
            RenderType renderType,
            bool highlightChanged)
        {
            if (Viewport.Width <= 0 || Viewport.Height <= 0)
                return;
            // The bitmap path is used only for Line charts with more than BitMapCurveTrigger
            // children: 11 line curves use it, 10 do not. Below that limit both bitmaps are
            // dropped and only vector drawing is used.
            var largeCurveCount = CurveSeries.Count > BitMapCurveTrigger && ChartType == OfmChartType.Line;
            if (!largeCurveCount)
            {
                Bitmap.Bitmap = null;
                HBitmap.Bitmap = null;
            }

            // Highlight or interaction renders on Line charts do not rebuild the base layer. The
            // base layer drawn by the previous full pass is re-added and dimmed below, and a
            // highlight layer is drawn over it.
            if ((highlightChanged || IsInteractionActivated) && ChartType == OfmChartType.Line)
            {
                if (IsInteractionActivated || series?.IsHighlighted == true)
                {
                    if (largeCurveCount)
                    {
                        // The highlight bitmap (z 53) and the non-hit-testable highlight visual (z
                        // 52) sit above the base bitmap (51) and base visual (50).
                        HBitmap.Init((int)Viewport.Width, (int)Viewport.Height);
                        RenderHighlightBitmap(orderedCurveSeries, renderType);
                        HBitmap.Complete();
                        Panel.SetZIndex(HBitmap.Image, 53);
                        RootCanvas.Children.Add(HBitmap.Image);
                    }

                    var hostHighlight = new VisualHost() { IsHitTestVisible = false };
                    RenderHighlightCurve(this, series, scalerParams, renderType, hostHighlight, highlightChanged, largeCurveCount);
                    Panel.SetZIndex(hostHighlight, 52);
                    RootCanvas.Children.Add(hostHighlight);
                }
            }
            else
            {
                // Normal render: the highlight bitmap is dropped, and when there are many curves,
                // all curves are drawn into a new viewport-sized base bitmap.
                if (largeCurveCount)
                {
                    HBitmap.Bitmap = null;
                    Bitmap.Init((int)Viewport.Width, (int)Viewport.Height);
                    RenderBitmap(orderedCurveSeries, renderType);
                    Bitmap.Complete();
                    Panel.SetZIndex(Bitmap.Image, 51);
                }

                // The new host is kept in the visual field so a later highlight-only render can
                // re-add it. For non-Line types the highlightChanged argument is passed as true.
                visual = new VisualHost();
                RenderCurves(orderedCurveSeries, this, scalerParams, renderType, visual, ChartType != OfmChartType.Line, largeCurveCount);
                Panel.SetZIndex(visual, 50);
            }

            // Only the vector base layer is checked for null. On a highlight render with no
            // earlier full render, visual is still null and the base layers are not re-added.
            var highlighted = highlightChanged && series?.IsHighlighted == true;
            if (visual == null) return;
            // The base layer is drawn at 30% opacity while interaction is active or a child was
            // just highlighted on a Line chart; otherwise it is fully opaque.
            visual.Opacity = (IsInteractionActivated || highlighted) && ChartType == OfmChartType.Line ? 0.3 : 1;
            if (largeCurveCount)
            {
                Bitmap.Image.Opacity = IsInteractionActivated || highlighted ? 0.3 : 1;
                RootCanvas.Children.Add(Bitmap.Image);
            }
            RootCanvas.Children.Add(visual);
        }

        /// <summary>
        /// For non-aggregate types, either the single given child is drawn, or every selected child
        /// when none is given. A child is drawn only if its view model is an ICurveLegend marked
        /// visible, and the container's strategy is assigned to it first. Aggregate types draw
        /// everything in one call with a null child.
        /// </summary>
        private void RenderHighlightCurve(CurveContainerSeries curveContainerSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, VisualHost host, bool highlightChanged, bool isLarge)
        {
            if (!(RenderChartType is AggregateCurveType aggregate))
            {
                using (var dc = host.Visual.RenderOpen())
                {
                    IEnumerable<CurveSeries> curveSeries = series != null
                        ? new List<CurveSeries> { series }
                        : curveContainerSeries.CurveSeries.Where(x => x.IsSelected);
                    foreach (var s in curveSeries)
                    {
                        if (s.GetViewModel() is ICurveLegend viewModel && viewModel.IsCurveVisible)
                        {
                            s.RenderChartType = curveContainerSeries.RenderChartType;
                            RenderChartType.RenderVisuals(curveContainerSeries, s, scalerParams, renderType, dc, highlightChanged, isLarge);
                        }
                    } 
                }
            }
            else
            {
                using (var dc = host.Visual.RenderOpen())
                {
                    aggregate.RenderVisuals(curveContainerSeries, null, scalerParams, renderType, dc, highlightChanged, isLarge);
                }
            }
        }

        /// <summary>
        /// Same choice as RenderHighlightCurve, but it draws every ordered child into the base
        /// visual instead of only the highlighted or selected ones.
        /// </summary>
        private void RenderCurves(IList<CurveSeries> orderedCurveSeries, CurveContainerSeries curveContainerSeries,
            ScalerParams scalerParams, RenderType renderType, VisualHost host, bool highlightChanged, bool isLarge)
        {
            if (!(RenderChartType is AggregateCurveType aggregate))
            {
                using (var dc = host.Visual.RenderOpen())
                {
                    foreach (var s in orderedCurveSeries)
                    {
                        if (s.GetViewModel() is ICurveLegend viewModel && viewModel.IsCurveVisible)
                        {
                            s.RenderChartType = curveContainerSeries.RenderChartType;
                            RenderChartType.RenderVisuals(curveContainerSeries, s, scalerParams, renderType, dc, highlightChanged, isLarge);
                        }
                    } 
                }
            }
            else
            {
                using (var dc = host.Visual.RenderOpen())
                {
                    aggregate.RenderVisuals(curveContainerSeries, null, scalerParams, renderType, dc, highlightChanged, isLarge);
                }
            }
        }

        /// <summary>
        /// Pixel collections are rebuilt on a Full render, when any child lacks a collection, when
        /// the strategy reports changed data, when the viewport rectangle moved, or when the
        /// strategy instance was replaced. Otherwise a UiOnly render reuses them.
        /// </summary>
        private void BuildSeriesPixelCollections(IList<CurveSeries> orderedCurveSeries, ScalerParams scalerParams,
            RenderType renderType)
        {
            if (renderType == RenderType.Full ||
                CurveSeries.Any(x => x.SeriesCollection == null) ||
                RenderChartType.ChartDataChanged ||
                SeriesViewer.ViewportRect != lastViewPort ||
                lastRenderType != RenderChartType
            )
            {

                foreach (var curveSeries in orderedCurveSeries)
                {
                    RenderChartType.BuildSeriesCollection(this, curveSeries, scalerParams, false);
                    // For line types, a child whose points were not built loses its collection.
                    // The null check above then forces a rebuild on the next render.
                    if (RenderChartType is LineCurveType && !curveSeries.ChartValues.IsBuilt)
                        curveSeries.SeriesCollection = null;
                }
                // The cache keys are recorded only after a rebuild, so the next UiOnly render
                // compares against this pass.
                RenderChartType.ChartDataChanged = false;
                lastViewPort = SeriesViewer.ViewportRect;
                lastRenderType = RenderChartType;
            }
        }

        /// <summary>
        /// For a single child, its label rectangles are removed only when it shows spaced labels;
        /// otherwise the list is left untouched. With no child given, the whole list is replaced.
        /// ToList copies the matches first, because removing while enumerating would throw.
        /// </summary>
        private void ClearLabels(CurveSeries series)
        {
            if (series != null)
            {
                if (!series.ShowLabel || !series.SpaceLabels) return;
                foreach (var seriesRect in LabelRects.Where(x => x.Id == series.Id).ToList())
                    LabelRects.Remove(seriesRect);
            }
            else
                LabelRects = new List<SeriesRect>();
        }

        /// <summary>
        /// Each child is drawn into the base bitmap by its Index, after the container's strategy is
        /// assigned to it.
        /// </summary>
        private void RenderBitmap(IList<CurveSeries> orderedCurveSeries, RenderType renderType)
        {
            if (VisualDictionary == null)
                return;

            var scalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, false);            
            foreach (var curveSeries in orderedCurveSeries)
            {
                curveSeries.RenderChartType = RenderChartType;
                RenderChartType.RenderBitmapSeries(Bitmap, this, curveSeries.Index, scalerParams, renderType);
            }
        }

        /// <summary>
        /// With interaction off, only the first highlighted child in drawing order is drawn, and
        /// the loop stops. With interaction on, highlighted and selected children are both drawn
        /// into the highlight bitmap.
        /// </summary>
        private void RenderHighlightBitmap(IList<CurveSeries> orderedCurveSeries, RenderType renderType)
        {
            if (VisualDictionary == null)
                return;

            var scalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, false);
            foreach (var curveSeries in orderedCurveSeries)
            {
                if (curveSeries.IsHighlighted)
                {
                    curveSeries.RenderChartType = RenderChartType;
                    RenderChartType.RenderBitmapSeries(HBitmap, this, curveSeries.Index, scalerParams, renderType);
                    if (!IsInteractionActivated)
                        return;
                }

                if (!IsInteractionActivated || !curveSeries.IsSelected) continue;
                curveSeries.RenderChartType = RenderChartType;
                RenderChartType.RenderBitmapSeries(HBitmap, this, curveSeries.Index, scalerParams, renderType);
            }
        }

        #region Line Renderer

        /// <summary>
        /// Calculates the range of values that the axis needs to show for the LineSeries to be fully visible.
        /// </summary>
        /// <param name="list">List of ChartIndex and y Value pairs</param>
        /// <param name="isLog">Flag whether the axis is a log axis or not</param>
        /// <returns>Range of values that axis should show</returns>
        internal AxisRange GetLineSeriesYAxisRange(ChartPointList list, bool isLog)
        {
            var maximum = double.MinValue;
            var minimum = double.MaxValue;
            foreach (var pair in list)
            {
                if (double.IsNaN(pair.YValue))
                    continue;
                if (isLog && pair.YValue <= 0)
                    continue;

                if (pair.YValue < minimum)
                    minimum = pair.YValue;

                if (pair.YValue > maximum)
                    maximum = pair.YValue;
            }

            return new AxisRange(minimum, maximum);
        }


        private void SetRootCanvasTransform()
        {
            // This if block accounts for axis inversion.
            if (YAxis.IsInverted || XAxis.IsInverted)
            {
                // The transform origin is the canvas center, so a -1 scale mirrors the drawing in
                // place instead of moving it outside the canvas.
                RootCanvas.RenderTransformOrigin = new Point(0.5, .5);
                var transform = new ScaleTransform();
                if (YAxis.IsInverted)
                    transform.ScaleY = -1;
                if (XAxis.IsInverted)
                    transform.ScaleX = -1;

                RootCanvas.RenderTransform = transform;
            }
            else RootCanvas.RenderTransform = null;
            
        }
        #endregion

        /// <summary>
        /// Item lookup through the base API always yields null. This class's own lookup is
        /// GetItemUnderMouse.
        /// </summary>
        public override object GetItem(Point worldPoint)
        {
            return null;
        }


        /// <summary>
        /// Does nothing when a badge template exists and neither the solid brush color nor
        /// MarkerType has changed. Non-aggregate types let each child build its own badge.
        /// Aggregate types take the title from the strategy and build one badge for the whole
        /// container.
        /// </summary>
        internal void AddLegendBadge()
        {
            if (IsSameLegendBadge(Brush))
                return;

            if (!RenderChartType.IsAggregateSeries)
            {
                // need to regenerate because something has changed like title.
                foreach (var curveSeries in CurveSeries)
                    curveSeries.AddLegendBadge();
                return;
            }
            Title = RenderChartType.Title;
            LegendItemBadgeTemplate = global::Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CurveSeries.BuildBadgeDataTemplate(this, MarkerType);
        }

        Color lastBadgeColor;
        MarkerType lastBadgeType;
        /// <summary>
        /// Has a side effect: when the solid color or marker type differs, it records the new pair
        /// and returns false, so an identical next call returns true. A non-solid brush always
        /// returns false and records nothing. So does a missing template.
        /// </summary>
        bool IsSameLegendBadge(Brush brush)
        {
            if (LegendItemBadgeTemplate == null)
                return false;

            if (brush is SolidColorBrush b)
                if (lastBadgeColor == b.Color && lastBadgeType == MarkerType)
                {
                    return true;
                }
                else
                {
                    lastBadgeColor = b.Color;
                    lastBadgeType = MarkerType;
                }

            return false;
        }

        /// <summary>
        /// The strategy is replaced with NoneCurveType first, so later RenderSeriesOverride calls
        /// draw nothing. The axes are deregistered before they are cleared. Children are disposed
        /// before the list is set to null, and members that guard against a null CurveSeries rely
        /// on that state.
        /// </summary>
        public void Dispose()
        {
            Loaded -= OnLoaded;
            DataContextChanged -= OnDataContextChanged;
            RenderChartType = new NoneCurveType();
            XAxis.DeregisterSeries(this);
            YAxis.DeregisterSeries(this);
            XAxis = null;
            YAxis = null;
            SeriesViewer = null;
            TypeDescriptor.GetProperties(this)["ItemsSource"].RemoveValueChanged(this, ItemsSourceChanged);
            foreach (var curveSeries in CurveSeries)
                curveSeries.Dispose();
            CurveSeries = null;
        }

        /// <summary>
        /// The interface members map straight onto the base Series Brush, Visibility and Title.
        /// </summary>
        Brush ICurveSeries.Brush
        {
            get { return Brush; }
            set { Brush = value; }
        }

        Visibility ICurveSeries.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        object ICurveSeries.Title => Title;

        public Rect GetViewport()
        {
            return Viewport;
        }

        /// <summary>
        /// Returns null whenever Tag holds anything other than a Curve.
        /// </summary>
        public Curve GetViewModel()
        {
            return Tag as Curve;
        }

        /// <summary>
        /// The series under the point is found first, then the strategy picks the item within it.
        /// No series means no item.
        /// </summary>
        public ICurveSeriesItem GetItemUnderMouse(Point position, bool allowMouseAbovePoint)
        {
            var series = GetSeriesUnderMouse(position, allowMouseAbovePoint);
            if (series == null) return null;
            return RenderChartType?.GetItemUnderMouse(series, position, allowMouseAbovePoint);
        }

        /// <summary>
        /// Aggregate types always report this container. For Line charts, the first child whose
        /// strategy returns an exact item hit is returned at once; otherwise the nearest child
        /// wins, and the first of equal distances is kept. Other types ignore negative distances
        /// and use &lt;=, so the last of equal distances wins. Distances of 999999 or more count as
        /// misses, and if every child misses the result is null.
        /// </summary>
        public Series GetSeriesUnderMouse(Point position, bool allowMouseAbovePoint = false)
        {
            if (RenderChartType.IsAggregateSeries) return this;
            var minDistance = 999999.0;
            CurveSeries minCurveSeries = null;
            if (ChartType == OfmChartType.Line)
            {
                foreach (var curveSeries in CurveSeries)
                {
                    CurveSeries itemCurveSeries;
                    var item = curveSeries.RenderChartType.GetItemFromPoint(this, position, allowMouseAbovePoint, out itemCurveSeries);
                    if (item != null && itemCurveSeries != null)
                        return itemCurveSeries;
                    var distance = RenderChartType.GetMinDistanceFromMouse(curveSeries, position);
                    if (distance < 999999 && distance < minDistance)
                    {
                        minDistance = distance;
                        minCurveSeries = curveSeries;
                    }
                }
            }
            else
            {
                foreach (var curveSeries in CurveSeries)
                {
                    var distance = RenderChartType.GetMinDistanceFromMouse(curveSeries, position);
                    if (distance >= 0 && distance < 999999 && distance <= minDistance)
                    {
                        minDistance = distance;
                        minCurveSeries = curveSeries;
                    }
                }
            }
            return minCurveSeries;
        }
        private const string YAxisPropertyName = "YAxis";
        private const string XAxisPropertyName = "XAxis";
        internal int RenderSeriesCount { get; set; }
        /// <summary>
        /// More than this many line children switches drawing to the bitmap layers.
        /// </summary>
        private const int BitMapCurveTrigger = 10;
        protected Dictionary<string, SeriesVisuals> VisualDictionary;
        internal BitmapData Bitmap;
        internal BitmapData HBitmap;
        private Point? seriesPositionBackingField;
        /// <summary>
        /// The getter returns the container's own value, and the setter also copies it to every
        /// current child.
        /// </summary>
        public Point? SeriesPosition
        {
            get { return seriesPositionBackingField; }
            set
            {
                seriesPositionBackingField = value;
                foreach (CurveSeries c in CurveSeries)
                    c.SeriesPosition = value;
            }
        }
        private bool renderInProgress = false;
        internal SeriesCollection SeriesCollection;
        private bool RenderDisabled { get; set; }
        /// <summary>
        /// These two fields are the cache keys for BuildSeriesPixelCollections. The default Rect
        /// differs from any real viewport, so the first comparison always triggers a rebuild.
        /// </summary>
        private Rect lastViewPort;
        private ICurveType lastRenderType;
        internal ILookup<int, int> PixelLookup = null;
        /// <summary>
        /// Holds the last base-layer host across renders, so highlight renders can re-add it to the
        /// cleared canvas and change its opacity.
        /// </summary>
        private VisualHost visual;
    }
}
