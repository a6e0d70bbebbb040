/*
 * Defines a chart series that stores its data points and per-curve display settings, and leaves
 * the drawing to the parent container series it is created with. Changing most visual dependency
 * properties makes the series call its parent's `RenderOfmLineSeries`, with either a Full or a
 * UiOnly render type. A change of `ItemsSource` is picked up through a property-descriptor hook
 * set in the constructor. That hook rebuilds `ChartValues` and the Y range from the items that
 * implement `ICurveSeriesItem`. Hit testing goes through the pluggable `RenderChartType`, and the
 * legend badge is a generated template bound back to the series. `Dispose` undoes the event hooks
 * made in the constructor and when the viewer is attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Converters;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    /// <summary>
    /// A curve inside a `CurveContainerSeries`: it owns the point data and the display flags, while
    /// the parent's chart type does the rendering.
    /// </summary>
    public class CurveSeries : Series, ICurveSeries, ISelectable, IHighlightable, Velroren.Production.Ofm.Common.Interfaces.IIdentifiable
    {
        /// <summary>
        /// Bubbling routed event exposed through the `MarkerChanged` add/remove wrapper below.
        /// </summary>
        public static readonly RoutedEvent MarkerChangedEvent = EventManager.RegisterRoutedEvent(nameof(MarkerChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CurveSeries));

        /// <summary>
        /// Works like a command flag: the work is done in the coerce callback rather than the
        /// change callback, and the coerced value is returned unchanged.
        /// </summary>
        public static readonly DependencyProperty RefreshCurveProperty = DependencyProperty.Register(nameof(RefreshCurve), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
            },
                (s, e) =>
                {
                    // Setting false does nothing; only setting true with a parent attached
                    // triggers the refresh below.
                    var refresh = (bool)e;
                    if (!refresh)
                        return e;
                    var thisSeries = (CurveSeries) s;
                    if (thisSeries.ParentSeries == null)
                        return e;
                    // The parent's chart type is re-initialized before the full render, so the
                    // render works with fresh chart-type state for this series.
                    thisSeries.ParentSeries.RenderChartType.Initialize(thisSeries.ParentSeries);
                    thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.Full);
                    return e;
                }));
 
        /// <summary>
        /// Copies the new series type onto the parent before the full render, so the parent renders
        /// with the new type.
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register(nameof(SeriesType), typeof(OfmSeriesType), typeof(CurveSeries),
            new PropertyMetadata(OfmSeriesType.Line, (sender, e) =>
            {
                var thisSeries = (CurveSeries) sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.ParentSeries.SeriesType = (OfmSeriesType)e.NewValue;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.Full);
            }));

        /// <summary>
        /// A z-order change calls for a Full render, not a UiOnly one.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.Register(nameof(ZIndex), typeof(int), typeof(CurveSeries),
            new PropertyMetadata(0, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.Full);
            }));

        /// <summary>
        /// Like `SeriesType`, the flag is pushed to the parent before the Full render.
        /// </summary>
        public static readonly DependencyProperty IsAreaChartProperty = DependencyProperty.Register(nameof(IsAreaChart), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.ParentSeries.IsAreaChart = (bool) e.NewValue;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.Full);
            }));

        /// <summary>
        /// Highlight changes ask only for a UiOnly render and pass `highlightChange: true` to the
        /// parent. `ClearCaches` and mouse-leave clear this flag and so go through this path.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register(nameof(IsHighlighted), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.UiOnly, highlightChange: true);
            }));

        /// <summary>
        /// `IsSelected` does not re-render. It only copies the value into `IsCurrentSelected`, and
        /// only while a parent is attached, so without a parent `IsCurrentSelected` keeps its old
        /// value.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.IsCurrentSelected = (bool)e.NewValue;
            }));

        /// <summary>
        /// Thickness, label visibility and label spacing trigger UiOnly renders; type, z-order,
        /// area and line-type changes trigger Full ones.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty = DependencyProperty.Register(nameof(LineThickness), typeof(double), typeof(CurveSeries),
            new PropertyMetadata(1d, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.UiOnly);
            }));
        
        public static readonly DependencyProperty IsColorByProperty = DependencyProperty.Register(nameof(IsColorBy), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
            }));

        public static readonly DependencyProperty IsSizeByProperty = DependencyProperty.Register(nameof(IsSizeBy), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
            }));
        
        public static readonly DependencyProperty IsShapeByProperty = DependencyProperty.Register(nameof(IsShapeBy), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
            }));

        /// <summary>
        /// A line-type change calls for a Full render of this curve through the parent.
        /// </summary>
        public static readonly DependencyProperty LineTypeProperty = DependencyProperty.Register(nameof(LineType), typeof(OfmSeriesLineType), typeof(CurveSeries),
            new PropertyMetadata(OfmLineStyleEnum.Solid, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;
                
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.Full);
            }));

        public static readonly DependencyProperty ShowMarkerProperty = DependencyProperty.Register(nameof(ShowMarker), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(true, (sender, e) =>
            {
            }));

        public static readonly DependencyProperty ShowLabelProperty = DependencyProperty.Register(nameof(ShowLabel), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;

                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.UiOnly);
            }));

        /// <summary>
        /// The spacing flag is mirrored onto the parent before the UiOnly render, as `SeriesType`
        /// and `IsAreaChart` are.
        /// </summary>
        public static readonly DependencyProperty SpaceLabelsProperty = DependencyProperty.Register(nameof(SpaceLabels), typeof(bool), typeof(CurveSeries),
            new PropertyMetadata(true, (sender, e) =>
            {
                var thisSeries = (CurveSeries)sender;
                if (thisSeries.ParentSeries == null)
                    return;

                thisSeries.ParentSeries.SpaceLabels = (bool) e.NewValue;
                thisSeries.ParentSeries.RenderOfmLineSeries(thisSeries, RenderType.UiOnly);
            }));

        public static readonly DependencyProperty UniformRadiusSizeProperty = DependencyProperty.Register(nameof(UniformRadiusSize), typeof(double), typeof(CurveSeries),
            new PropertyMetadata(double.NaN, (sender, e) =>
            {
            }));
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(nameof(MarkerType), typeof(MarkerType), typeof(CurveSeries),
            new PropertyMetadata(MarkerType.Circle, (s, e) =>
            {
            }));

        public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(nameof(MarkerBrush), typeof(Brush), typeof(CurveSeries),
            new PropertyMetadata(null, (s, e) =>
            {
            }));

        public static readonly DependencyProperty MarkerBorderBrushProperty = DependencyProperty.Register(nameof(MarkerBorderBrush), typeof(Brush), typeof(CurveSeries),
            new PropertyMetadata(null, (s, e) =>
            {
            }));

        public static readonly DependencyProperty FillScaleProperty = DependencyProperty.Register(nameof(FillScale), typeof(OfmColorScale), typeof(CurveSeries),
            new PropertyMetadata(null, (s, e) =>
            {
            }));

        public static readonly DependencyProperty RadiusScaleProperty = DependencyProperty.Register(nameof(RadiusScale), typeof(SizeScale), typeof(CurveSeries),
            new PropertyMetadata(null, (s, e) =>
            {
            }));
        public static readonly DependencyProperty ItemSelectedMemberPathProperty = DependencyProperty.Register(nameof(ItemSelectedMemberPath), typeof(string), typeof(CurveSeries), new PropertyMetadata(null, (s, e) =>
        {
        }));
        /// <summary>
        /// Point list filled by `InitializeItemsSource`. It holds the accepted points and their X,
        /// Y and marker extents.
        /// </summary>
        private ChartPointList _chartValuesBackingField = new ChartPointList();
        
        internal ChartPointList ChartValues
        {
            get { return _chartValuesBackingField; }
            set
            {
                // Assigning a non-null list whose elements equal the current ones in order keeps
                // the current list object. A null assignment, as in `Dispose`, always replaces it.
                if (value != null && _chartValuesBackingField.SequenceEqual(value))
                    return;

                _chartValuesBackingField = value;
            }
        }

        /// <summary>
        /// Set outside the code shown here; nothing in this class reads it.
        /// </summary>
        internal ChartPointList InterpolatedChartValues { get;  set; }

        internal void ClearCaches()
        {
            if( IsHighlighted )
                IsHighlighted = false;
        }

        /// <summary>
        /// Colour and marker of the last legend badge built; `IsSameLegendBadge` compares against
        /// them to avoid rebuilding the template.
        /// </summary>
        private System.Windows.Media.Color lastBadgeColor;
        private MarkerType lastBadgeType;
        internal ILookup<int, int> PixelLookup;
        /// <summary>
        /// The viewer whose `MouseLeave` is currently subscribed; kept so the handler can be
        /// detached when the viewer changes or on `Dispose`.
        /// </summary>
        private SeriesViewer seriesViewer;

        public Canvas ParentCanvas { get; set; }
        public Rect ParentViewport { get; set; }
        public AxisRange XAxisRange { get; private set; }
        public AxisRange YAxisRange { get; private set; }
        internal int RenderSeriesCount { get; set; }
        internal int ItemsSourceChangedCount { get; set; }

        /// <summary>
        /// Every render request in this class goes through this parent, and each property callback
        /// returns early while it is null.
        /// </summary>
        public CurveContainerSeries ParentSeries { get; set; }
        public Point? SeriesPosition { get; set; }
        internal List<StackedPoint> StackData { get; set; }
        internal SeriesCollection SeriesCollection { get; set; }
        /// <summary>
        /// Starts as `NoneCurveType`, so the hit-test members below have a chart type to call until
        /// another one is assigned.
        /// </summary>
        internal ICurveType RenderChartType { get; set; } = new NoneCurveType();
        public string Id { get;  set; }
        /// <summary>
        /// The Id is a fresh GUID per instance, so two curves never share an Id even when they have
        /// the same data.
        /// </summary>
        public CurveSeries( CurveContainerSeries parentSeries )
        {
            ParentSeries = parentSeries;
            Id = Guid.NewGuid().ToString();
            // `ItemsSource` is inherited, so its changes are observed through the type descriptor;
            // `Dispose` removes this same handler.
            TypeDescriptor.GetProperties( this )[ "ItemsSource" ].AddValueChanged( this, ItemsSourceChanged );
            PropertyUpdated += OnPropertyChanged;
        }

        /// <summary>
        /// On a `SeriesViewer` change, the mouse-leave handler moves from the old viewer to the new
        /// one, so at most one viewer is subscribed at a time.
        /// </summary>
        void OnPropertyChanged( object sender, PropertyUpdatedEventArgs e)
        {
            if (e.PropertyName == "SeriesViewer")
            {
                if( seriesViewer != null )
                    seriesViewer.MouseLeave -= SeriesViewerOnMouseLeave;
                seriesViewer = SeriesViewer;
                if( seriesViewer != null )
                    seriesViewer.MouseLeave += SeriesViewerOnMouseLeave;
            }
        }

        /// <summary>
        /// Moving the mouse off the chart drops any highlight; through the `IsHighlighted` callback
        /// this leads to a UiOnly render.
        /// </summary>
        private void SeriesViewerOnMouseLeave(object o, MouseEventArgs mouseEventArgs)
        {
            if( IsHighlighted )
                IsHighlighted = false;
        }

        public event RoutedEventHandler MarkerChanged
        {
            add { AddHandler( MarkerChangedEvent, value ); }
            remove { RemoveHandler( MarkerChangedEvent, value ); }
        }

        /// <summary>
        /// Counts each `ItemsSource` change before rebuilding the data.
        /// </summary>
        void ItemsSourceChanged(object sender, EventArgs eventArgs)
        {
            ItemsSourceChangedCount++;
            InitializeItemsSource();
        }

        /// <summary>
        /// Rebuilds `ChartValues` from `ItemsSource`. NaN X values are skipped, NaN Y values are
        /// kept without widening the Y range, and bubble-fill values widen both the Y and marker
        /// ranges. Example: (1,5), (2,NaN), (NaN,9) and (3,7 with fill 12) give three points, X
        /// 1..3, Y 5..12 and marker 12..12.
        /// </summary>
        internal void InitializeItemsSource()
        {
            ChartValues = new ChartPointList();
            // The pattern only matches sequences of reference-type items, so a null source or a
            // non-generic one sets both axis ranges to NaN. `XAxisRange` is assigned only on this
            // path.
            if (!(ItemsSource is IEnumerable<object> itemsSource))
            {
                XAxisRange = new AxisRange( double.NaN, double.NaN );
                YAxisRange = new AxisRange( double.NaN, double.NaN );
                return;
            }

            // Starting each minimum at `MaxValue` and each maximum at `MinValue` lets the first
            // real value replace both; they still hold these sentinels if no value is seen.
            ChartValues.XMin = double.MaxValue;
            ChartValues.XMax = double.MinValue;
            ChartValues.YMin = double.MaxValue;
            ChartValues.YMax = double.MinValue;

            ChartValues.MarkerMin = double.MaxValue;
            ChartValues.MarkerMax = double.MinValue;

            foreach (var item in itemsSource)
            {
                // An item that is not an `ICurveSeriesItem` ends the whole rebuild at once. The
                // points added so far stay, and `YAxisRange` is not recomputed.
                if ( !(item is ICurveSeriesItem point) )
                    return;

                // A point without X is left out entirely, including from `ChartValues`.
                if (double.IsNaN(point.XValue))
                    continue;

                ChartValues.XMin = Math.Min(ChartValues.XMin, point.XValue);
                ChartValues.XMax = Math.Max(ChartValues.XMax, point.XValue);
                if (!double.IsNaN(point.YValue))
                {
                    ChartValues.YMin = Math.Min(ChartValues.YMin, point.YValue);
                    ChartValues.YMax = Math.Max(ChartValues.YMax, point.YValue);
                }

                // The bubble fill value counts as a Y value for the axis range and also sets the
                // marker colour range.
                if (!double.IsNaN(point.YBubbleFill))
                {
                    ChartValues.YMin = Math.Min(ChartValues.YMin, point.YBubbleFill);
                    ChartValues.YMax = Math.Max(ChartValues.YMax, point.YBubbleFill);

                    ChartValues.MarkerMin = Math.Min(ChartValues.MarkerMin, point.YBubbleFill);
                    ChartValues.MarkerMax = Math.Max(ChartValues.MarkerMax, point.YBubbleFill);
                }
                ChartValues.Add( point );
            }

            // If no Y or fill value was found, the sentinels are unchanged and the Y range falls
            // back to 0..100; otherwise it spans the observed minimum and maximum.
            YAxisRange = MathUtility.IsEqual(ChartValues.YMin, double.MaxValue) || MathUtility.IsEqual(ChartValues.YMax, double.MinValue)
                ? new AxisRange( 0.0, 100.0 )
                : new AxisRange( ChartValues.YMin, ChartValues.YMax );
        }

        public bool RefreshCurve
        {
            get { return (bool) GetValue( RefreshCurveProperty ); }
            set { SetValue( RefreshCurveProperty, value ); }
        }

        public OfmSeriesType SeriesType
        {
            get { return (OfmSeriesType) GetValue( SeriesTypeProperty ); }
            set { SetValue( SeriesTypeProperty, value ); }
        }

        public int ZIndex
        {
            get { return (int)GetValue(ZIndexProperty); }
            set { SetValue(ZIndexProperty, value); }
        }

        public bool IsAreaChart
        {
            get { return (bool)GetValue(IsAreaChartProperty); }
            set { SetValue(IsAreaChartProperty, value); }
        }

        public bool IsHighlighted
        {
            get { return (bool) GetValue( IsHighlightedProperty ); }
            set { SetValue( IsHighlightedProperty, value ); }
        }

        public bool IsSelected
        {
            get { return (bool) GetValue( IsSelectedProperty ); }
            set { SetValue( IsSelectedProperty, value ); }
        }
        
        /// <summary>
        /// Plain copy of `IsSelected`, written by the `IsSelected` callback and only while a parent
        /// is attached.
        /// </summary>
        public bool IsCurrentSelected { get; set; }

        /// <summary>
        /// Reads through to the parent with no null check, so it needs `ParentSeries` to be set.
        /// </summary>
        public bool IsInteractionActivated
        {
            get { return ParentSeries.ParentInteractionActivated; }
        } 

        public double LineThickness
        {
            get { return (double) GetValue( LineThicknessProperty ); }
            set { SetValue( LineThicknessProperty, value ); }
        }

        /// <summary>
        /// Both axes come from the parent and are null without one; the X setter discards any value
        /// assigned to it.
        /// </summary>
        public NumericXAxis XAxis
        {
            get { return ParentSeries?.XAxis; }
            set
            { 
            }
        }
        public NumericYAxis YAxis { get => ParentSeries?.YAxis; }

        public bool IsColorBy
        {
            get { return (bool) GetValue( IsColorByProperty ); }
            set { SetValue( IsColorByProperty, value ); }
        }

        public bool IsSizeBy
        {
            get { return (bool) GetValue( IsSizeByProperty ); }
            set { SetValue( IsSizeByProperty, value ); }
        }

        public bool IsShapeBy
        {
            get { return (bool) GetValue( IsShapeByProperty ); }
            set { SetValue( IsShapeByProperty, value ); }
        }

        public OfmSeriesLineType LineType
        {
            get { return (OfmSeriesLineType) GetValue( LineTypeProperty ); }
            set { SetValue( LineTypeProperty, value ); }
        }

        public bool ShowMarker
        {
            get { return (bool) GetValue( ShowMarkerProperty ); }
            set { SetValue( ShowMarkerProperty, value ); }
        }

        public bool ShowLabel
        {
            get { return (bool) GetValue( ShowLabelProperty ); }
            set { SetValue( ShowLabelProperty, value ); }
        }

        public bool SpaceLabels
        {
            get { return (bool) GetValue( SpaceLabelsProperty ); }
            set { SetValue( SpaceLabelsProperty, value ); }
        }
        
        public double UniformRadiusSize
        {
            get { return (double) GetValue( UniformRadiusSizeProperty ); }
            set { SetValue( UniformRadiusSizeProperty, value ); }
        }
        public MarkerType MarkerType
        {
            get { return (MarkerType) GetValue( MarkerTypeProperty ); }
            set { SetValue( MarkerTypeProperty, value ); }
        }

        public SolidColorBrush MarkerBrush
        {
            get { return (SolidColorBrush) GetValue( MarkerBrushProperty ); }
            set { SetValue( MarkerBrushProperty, value ); }
        }

        public Brush MarkerBorderBrush
        {
            get { return (Brush) GetValue( MarkerBorderBrushProperty ); }
            set { SetValue( MarkerBorderBrushProperty, value ); }
        }

        public OfmColorScale FillScale
        {
            get { return (OfmColorScale) GetValue( FillScaleProperty ); }
            set { SetValue( FillScaleProperty, value ); }
        }

        public SizeScale RadiusScale
        {
            get { return (SizeScale) GetValue( RadiusScaleProperty ); }
            set { SetValue( RadiusScaleProperty, value ); }
        }
        public string ItemSelectedMemberPath
        {
            get { return (string) GetValue( ItemSelectedMemberPathProperty ); }
            set { SetValue( ItemSelectedMemberPathProperty, value ); }
        }

        /// <summary>
        /// Hit-test override that returns null on every path. When the axes, items source and
        /// viewer are present and the point has no NaN coordinates, it still calls
        /// `FromWorldPosition` first.
        /// </summary>
        public override object GetItem(Point worldPoint)
        {
            if (XAxis == null || YAxis == null || ItemsSource == null)
                return null;

            if (double.IsNaN(worldPoint.X) || double.IsNaN(worldPoint.Y) || SeriesViewer == null)
                return null;

            FromWorldPosition(worldPoint);
           
            return null;
        }
        //Public Method -
        public static double GetPropertyValue( object item, string propertyName )
        {
	        // A null or empty name gives NaN. Otherwise the value is read from a `PropertyBag`
	        // using the bracket-stripped name as key, or by reflection on a public property of
	        // that name.
	        if( string.IsNullOrEmpty( propertyName ) )
                return double.NaN;
	        
            object value = null;
            if (item is PropertyBag propertyBagItem)
            {
	            var propertyBagKey = RemoveBrackets(propertyName);
                value = propertyBagItem.Property[propertyBagKey];
            }
            else 
            {
                // A missing property leaves `value` null, which ends up as NaN below.
                PropertyInfo p = item.GetType().GetProperty( propertyName );
                if( p != null )
                {
                    value = p.GetValue( item, null );
                }
	        }

            // Only `DateTime` (as an OLE Automation date), `double`, and `bool` (1 or 0) become
            // numbers. Anything else, including `int` and strings, gives NaN.
            if (value is DateTime)
	            return ((DateTime) value).ToOADate();
            
            if (value is double)
                return (double) value;

            if (value is bool)
                return Convert.ToDouble((bool) value);

            return double.NaN;
        }

        /// <summary>
        /// Returns the text inside the first `[` and the first `]`, with either bracket optional.
        /// For example, "[Oil]", "[Oil", "Oil]" and "Oil" all give "Oil".
        /// </summary>
        internal static string RemoveBrackets(string input)
        {
	        var startIndex = input.IndexOf("[", StringComparison.Ordinal);
	        var endIndex = input.IndexOf("]", StringComparison.Ordinal);
	        if (startIndex < 0 && endIndex < 0)
		        return input;

            if( startIndex < 0 )
                return input.Substring(0, endIndex );

            // With no closing bracket, the length is the rest of the string after the `[`. For
            // "[Oil" that is 4 - 0 - 1 = 3 characters from index 1.
            if (endIndex < 0)
                return input.Substring(startIndex+1, Math.Max(0, input.Length - startIndex) - 1);
            
            return input.Substring(startIndex+1, Math.Max(0, endIndex - startIndex) - 1);
        } 


        /// <summary>
        /// Rebuilds the legend badge template unless the brush colour and marker match the last
        /// ones recorded. A non-solid brush always causes a rebuild.
        /// </summary>
        internal void AddLegendBadge()
        {
            if (IsSameLegendBadge(Brush))
	            return;
            LegendItemBadgeTemplate = BuildBadgeDataTemplate(this, MarkerType);
        }

        /// <summary>
        /// Wraps the badge in a 12×12 `Canvas` aligned top and centre, with a margin of 2 at the
        /// top and 5 on the right.
        /// </summary>
        internal static DataTemplate BuildBadgeDataTemplate(Infragistics.Controls.Charts.Series series, MarkerType markerType)
        {
	        var template = new DataTemplate {DataType = typeof(DataContext)};
            
            var stackPanel = new FrameworkElementFactory( typeof (Canvas));
            var size = 12d;
            stackPanel.SetValue( FrameworkElement.HeightProperty, size );
            stackPanel.SetValue( FrameworkElement.WidthProperty, size );
            stackPanel.SetValue( FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top );
            stackPanel.SetValue( FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center );
            stackPanel.SetValue( FrameworkElement.MarginProperty, new Thickness(0, 2, 5, 0) );
            
            var visual = BuildBadgeElement(series, markerType);

		    stackPanel.AppendChild(visual);

            template.VisualTree = stackPanel;

            return template;
        }
        /// <summary>
        /// The badge does not use the template's data context: its bindings take the series itself
        /// as source. The brush reacts to highlight and interaction state, and the opacity to
        /// interaction and selection.
        /// </summary>
        private static FrameworkElementFactory BuildBadgeElement(Infragistics.Controls.Charts.Series series, MarkerType markerType)
        {
            var template = new FrameworkElementFactory( typeof( Velroren.Production.Ofm.Charts.Common.Series.LegendBadge) );
            // `MarkerType.None` is replaced by `Circle`, so the badge always draws a shape.
            template.SetValue(Velroren.Production.Ofm.Charts.Common.Series.LegendBadge.MarkerProperty, markerType == MarkerType.None 
	            ? MarkerType.Circle 
                : markerType );
           
            // The converter receives Brush, `IsHighlighted` and `IsInteractionActivated`, in that
            // order.
            var brushBinding = new MultiBinding{Converter = new HighlightToColorBrush()};
            brushBinding.Bindings.Add( new Binding( "Brush" ) {Source = series} );
            brushBinding.Bindings.Add( new Binding( "IsHighlighted" ) {Source =series} );
            brushBinding.Bindings.Add( new Binding( "IsInteractionActivated" ) {Source =series} );
            brushBinding.NotifyOnSourceUpdated = true;
            template.SetBinding( Velroren.Production.Ofm.Charts.Common.Series.LegendBadge.MyBrushProperty, brushBinding );
            
            // The opacity converter receives `IsInteractionActivated` and then `IsSelected`.
            var opacityBinding = new MultiBinding{Converter = new InteractionToOpacity()};
            opacityBinding.Bindings.Add( new Binding( "IsInteractionActivated" ) {Source =series} );
            opacityBinding.Bindings.Add( new Binding( "IsSelected" ) {Source =series} );
            opacityBinding.NotifyOnSourceUpdated = true;
            template.SetBinding( OpacityProperty, opacityBinding );
            
            return template;
        }
        
        /// <summary>
        /// Has a side effect: when a solid colour or marker differs from the stored ones, it stores
        /// the new ones and reports a difference. While no template exists it returns false without
        /// storing anything, so the first two builds for a colour both go ahead.
        /// </summary>
        private bool IsSameLegendBadge(Brush brush)
        {
            if (LegendItemBadgeTemplate == null)
	            return false;
            if( brush is SolidColorBrush brushColor )
            {
                if (lastBadgeColor == brushColor.Color && lastBadgeType == MarkerType)
	                return true;
                
                lastBadgeColor = brushColor.Color;
                lastBadgeType = MarkerType;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Undoes the subscriptions made in the constructor and `OnPropertyChanged`, then releases
        /// the viewer and the point list.
        /// </summary>
        internal void Dispose()
        {
            PropertyUpdated -= OnPropertyChanged;
            if( seriesViewer != null )
                seriesViewer.MouseLeave -= SeriesViewerOnMouseLeave;

            SeriesViewer = null;
            // Null skips the equality check in the `ChartValues` setter, so the list is always
            // released.
            ChartValues = null;
            TypeDescriptor.GetProperties( this )[ "ItemsSource" ].RemoveValueChanged( this, ItemsSourceChanged );
        }

        /// <summary>
        /// Hit testing is delegated to the chart type; with no chart type the result is the default
        /// point (0,0).
        /// </summary>
        public Point GetValueUnderMouse(Point position, bool allowMouseAbovePoint)
        {
            return RenderChartType?.GetValueUnderMouse( this, position, allowMouseAbovePoint ) ?? new Point();
        }

        /// <summary>
        /// With no chart type this returns null rather than an item.
        /// </summary>
        public ICurveSeriesItem GetItemUnderMouse(Point position, bool allowMouseAbovePoint)
        {
            return RenderChartType?.GetItemUnderMouse(this, position, allowMouseAbovePoint);
        }

        /// <summary>
        /// Reports no data when there is no chart type.
        /// </summary>
        public bool HasData => RenderChartType?.HasData ?? false;

        /// <summary>
        /// The view model is read from `Tag`; a `Tag` of another type gives null.
        /// </summary>
        public ICurveViewModel GetViewModel()
        {
            if (Tag is ICurveViewModel vm)
            {
                return vm;
            }

            return null;
        }

        public CurveViewModel GetCurveViewModel()
        {
            if (Tag is CurveViewModel vm)
            {
                return vm;
            }

            return null;
        }

        /// <summary>
        /// Turns a pixel X into a data X using the viewer's current window (zoom and pan) and the
        /// parent viewport, with the axis inversion taken into account. It needs `SeriesViewer` and
        /// `XAxis` to be set.
        /// </summary>
        public double GetXPoint(double mouseX)
        {
            var scalerParams = new ScalerParams(SeriesViewer.WindowRect, ParentViewport, XAxis.IsInverted);
            return XAxis.GetUnscaledValue(mouseX, scalerParams);
        }

        /// <summary>
        /// Explicit interface members that pass straight through to the inherited `Series`
        /// properties; `Title` is exposed read-only.
        /// </summary>
        Brush ICurveSeries.Brush { get => Brush; set => Brush = value; }
        Visibility ICurveSeries.Visibility { get => Visibility; set => Visibility = value; }
        object ICurveSeries.Title { get => Title; }
    }
    
}
