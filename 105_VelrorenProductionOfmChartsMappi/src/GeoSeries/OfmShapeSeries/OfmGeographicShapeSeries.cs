/*
 * Exposes marker and shape appearance settings on a map series that hosts an OfmShapeSeries and
 * draws through an OfmGeographicShapeSeriesView. Each dependency property's change callback raises
 * a change under a name constant. PropertyUpdatedOverride matches those same constants and calls
 * the matching update method on ShapeView, after the base classes have handled their own names.
 * CreateSeries and CreateView supply the hosted series and the view. OnViewCreated stores the
 * typed view in ShapeView, which must be set before any marker or shape property changes. Dispose
 * clears the hosted series' ItemsSource.
 */
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.VisualData;
using Infragistics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
	/// <summary>
	/// Adds eight bindable appearance settings on top of the shape member path, filter resolution
	/// and scale visibility handled by its base classes.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class OfmGeographicShapeSeries : OfmGeographicShapeSeriesBase, IDisposable
	{
		#region "MarkerBrush" const members and properties

		/// <summary>
		/// There is no explicit default, so the brush starts unset. The callback raises a change
		/// under MarkerBrushPropertyName, the same constant the switch in PropertyUpdatedOverride
		/// matches, so each property's callback and its switch case must use one name.
		/// </summary>
		public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(MarkerBrushPropertyName, typeof(Brush), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerBrushPropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// This is also the registered property name, so it must match the MarkerBrush wrapper for
		/// XAML and bindings to resolve it.
		/// </summary>
		internal const string MarkerBrushPropertyName = "MarkerBrush";

		#endregion

		#region "GeographicMarkerCollisionAvoidance" const members and properties

		/// <summary>
		/// CollisionAvoidanceType is a value type with no explicit default here, so WPF supplies
		/// the enum's zero value until one is set.
		/// </summary>
		public static readonly DependencyProperty MarkerCollisionAvoidanceProperty = DependencyProperty.Register(MarkerCollisionAvoidancePropertyName, typeof(CollisionAvoidanceType), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerCollisionAvoidancePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string MarkerCollisionAvoidancePropertyName = "MarkerCollisionAvoidance";

		#endregion

		#region "MarkerOutline" const members and properties

		public static readonly DependencyProperty MarkerOutlineProperty = DependencyProperty.Register(MarkerOutlinePropertyName, typeof(Brush), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerOutlinePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string MarkerOutlinePropertyName = "MarkerOutline";

		#endregion

		#region "MarkerStyle" const members and properties.

		public static readonly DependencyProperty MarkerStyleProperty = DependencyProperty.Register(MarkerStylePropertyName, typeof(Style), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerStylePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string MarkerStylePropertyName = "MarkerStyle";

		#endregion

		#region "MarkerTemplate" const members and properties.

		public static readonly DependencyProperty MarkerTemplateProperty = DependencyProperty.Register(MarkerTemplatePropertyName, typeof(DataTemplate), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerTemplatePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string MarkerTemplatePropertyName = "MarkerTemplate";

		#endregion

		#region "MarkerType" const members and properties

		/// <summary>
		/// Unlike the other marker settings, this one has an explicit default, MarkerType.None,
		/// which matches the WidgetDefaultString on its wrapper. WPF calls the callback only when
		/// the effective value actually changes.
		/// </summary>
		public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(MarkerTypePropertyName, typeof(MarkerType), typeof(OfmGeographicShapeSeries), new PropertyMetadata(MarkerType.None,
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(MarkerTypePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string MarkerTypePropertyName = "MarkerType";

		#endregion

		#region "ShapeStyle" const members and properties

		public static readonly DependencyProperty ShapeStyleProperty = DependencyProperty.Register(ShapeStylePropertyName,
			typeof(Style), typeof(OfmGeographicShapeSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(ShapeStylePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string ShapeStylePropertyName = "ShapeStyle";

		#endregion

		#region "ShapeStyleSelector" const members and properties

		/// <summary>
		/// Passes null as the default explicitly, which is the same starting value ShapeStyle gets
		/// implicitly.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleSelectorProperty = DependencyProperty.Register(ShapeStyleSelectorPropertyName,
			typeof(StyleSelector), typeof(OfmGeographicShapeSeries), new PropertyMetadata(null,
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeries;
				series.RaisePropertyChanged(ShapeStyleSelectorPropertyName, e.OldValue, e.NewValue);
			}));

		internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";

		#endregion


		static OfmGeographicShapeSeries()
		{
		}

		/// <summary>
		/// Constructor for the OfmGeographicShapeSeries.
		/// </summary>
		public OfmGeographicShapeSeries()
		{
			// Makes WPF look up the theme style keyed by this exact type, rather than one keyed by
			// a base class.
			this.DefaultStyleKey = typeof(OfmGeographicShapeSeries);
		}

		/// <summary>
		/// Called from the host base constructor before this constructor's body runs, so it must
		/// not rely on state set here. The returned series becomes HostedSeries.
		/// </summary>
		protected override OfmShapeSeriesBase CreateSeries()
		{
			return new OfmShapeSeries();
		}

		/// <summary>
		/// Must return an OfmGeographicShapeSeriesView, because OnViewCreated casts to that type
		/// and any other view would throw there.
		/// </summary>
		protected override SeriesView CreateView()
		{
			return new OfmGeographicShapeSeriesView(this);
		}

		protected override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);

			// base.OnViewCreated has already stored the same object as ShapeBaseView and HostView,
			// so all three properties refer to one view.
			this.ShapeView = (OfmGeographicShapeSeriesView)view;
		}

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// Names such as SeriesViewer or ItemsSource are handled by the base classes before
			// this switch runs. Names with no case here, including CrosshairPoint, pass through
			// with no view call.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			// Example: assigning a new brush to MarkerOutline reaches the
			// MarkerOutlinePropertyName case and calls ShapeView.MarkerOutlineUpdated. The old and
			// new values are not passed, so the view reads the current value itself.
			switch(propertyName)
			{
				case MarkerCollisionAvoidancePropertyName:
					this.ShapeView.MarkerCollisionAvoidanceUpdated();
					break;
				case MarkerTemplatePropertyName:
					this.ShapeView.MarkerTemplatePropertyUpdated();
					break;
				case MarkerTypePropertyName:
					this.ShapeView.MarkerTypeUpdated();
					break;
				case MarkerBrushPropertyName:
					this.ShapeView.MarkerBrushUpdated();
					break;
				case MarkerOutlinePropertyName:
					this.ShapeView.MarkerOutlineUpdated();
					break;
				case MarkerStylePropertyName:
					this.ShapeView.MarkerStyleUpdated();
					break;
				case ShapeStylePropertyName:
					this.ShapeView.ShapeStyleUpdated();
					break;
				case ShapeStyleSelectorPropertyName:
					this.ShapeView.ShapeStyleSelectorUpdated();
					break;
			}
		}

		/// <summary>
		/// Gets/sets the brush used to fill the markers.
		/// </summary>
        public Brush MarkerBrush
        {
            get { return (Brush)GetValue(OfmGeographicShapeSeries.MarkerBrushProperty); }
            set { SetValue(OfmGeographicShapeSeries.MarkerBrushProperty, value); }
        }

		/// <summary>
		/// Gets or sets the marker collision avoidance behavior for this series.
		/// </summary>
        public CollisionAvoidanceType MarkerCollisionAvoidance
        {
			get { return (CollisionAvoidanceType)GetValue(OfmGeographicShapeSeries.MarkerCollisionAvoidanceProperty); }
			set { SetValue(OfmGeographicShapeSeries.MarkerCollisionAvoidanceProperty, value); }
		}

		/// <summary>
		/// Gets/sets the brush used to outline the markers.
		/// </summary>
        public Brush MarkerOutline
        {
			get { return (Brush)GetValue(OfmGeographicShapeSeries.MarkerOutlineProperty); }
			set { SetValue(OfmGeographicShapeSeries.MarkerOutlineProperty, value); }
		}

		/// <summary>
		/// Gets/sets the Style to be used when rendering markers.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows developers to set the Style that will be used
		/// to render markers.</p>
		/// </remarks>
		[SuppressWidgetMember]
        public Style MarkerStyle
        {
			get { return (Style)GetValue(OfmGeographicShapeSeries.MarkerStyleProperty); }
			set { SetValue(OfmGeographicShapeSeries.MarkerStyleProperty, value); }
		}

		/// <summary>
		/// Gets/sets the data template used by the markers.
		/// </summary>
        public DataTemplate MarkerTemplate
        {
			get { return (DataTemplate)GetValue(OfmGeographicShapeSeries.MarkerTemplateProperty); }
			set { SetValue(OfmGeographicShapeSeries.MarkerTemplateProperty, value); }
		}

		/// <summary>
		/// Gets/sets the type of data markers used to mark data points.
		/// </summary>
		[WidgetDefaultString("none")]
        public MarkerType MarkerType
        {
			get { return (MarkerType)GetValue(OfmGeographicShapeSeries.MarkerTypeProperty); }
			set { SetValue(OfmGeographicShapeSeries.MarkerTypeProperty, value); }
		}


		/// <summary>
		/// Gets/sets the Style to be used when rendering shape.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows developers to set the Style that will be used
		/// to render shape.</p>
		/// </remarks>
		public Style ShapeStyle
        {
			get { return (Style)GetValue(OfmGeographicShapeSeries.ShapeStyleProperty); }
			set { SetValue(OfmGeographicShapeSeries.ShapeStyleProperty, value); }
		}

		/// <summary>
		/// Gets/sets the StyleSelector to be used when rendering shape.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows developers to set the StyleSelector that will be used
		/// to render shape.</p>
		/// </remarks>
		public StyleSelector ShapeStyleSelector
        {
			get { return (StyleSelector)GetValue(OfmGeographicShapeSeries.ShapeStyleSelectorProperty); }
			set { SetValue(OfmGeographicShapeSeries.ShapeStyleSelectorProperty, value); }
		}



		/// <summary>
		/// This stays null until OnViewCreated runs, so the dispatch switch above relies on the
		/// view existing first.
		/// </summary>
		internal OfmGeographicShapeSeriesView ShapeView { get; set; }

        /// <summary>
        /// Only the hosted series loses its data source; this wrapper's own ItemsSource is left
        /// unchanged.
        /// </summary>
        public void Dispose()
        {
            this.HostedSeries.ItemsSource = null;
        }
    }
}
