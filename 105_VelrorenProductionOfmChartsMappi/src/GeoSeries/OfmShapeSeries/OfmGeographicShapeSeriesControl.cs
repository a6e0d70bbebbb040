using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.VisualData;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
	/// <summary>
	/// This variant hosts a control-based shape series and forwards only shape style and selector;
	/// it has no marker properties.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class OfmGeographicShapeControlSeries : OfmGeographicShapeSeriesBase
	{
		#region "ShapeStyle" const members and properties

		/// <summary>
		/// Both callbacks raise through the series so PropertyUpdatedOverride passes the change to
		/// the view.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleProperty = DependencyProperty.Register(ShapeStylePropertyName,
			typeof(Style), typeof(OfmGeographicShapeControlSeries), new PropertyMetadata(
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeControlSeries;
				series.RaisePropertyChanged(ShapeStylePropertyName, e.OldValue, e.NewValue);
			}));

		internal const string ShapeStylePropertyName = "ShapeStyle";

		#endregion

		#region "ShapeStyleSelector" const members and properties

		public static readonly DependencyProperty ShapeStyleSelectorProperty = DependencyProperty.Register(ShapeStyleSelectorPropertyName,
			typeof(StyleSelector), typeof(OfmGeographicShapeControlSeries), new PropertyMetadata(null,
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeControlSeries;
				series.RaisePropertyChanged(ShapeStyleSelectorPropertyName, e.OldValue, e.NewValue);
			}));

		internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";

		#endregion


		static OfmGeographicShapeControlSeries()
		{
		}

		/// <summary>
		/// Constructor for the OfmGeographicShapeControlSeries.
		/// </summary>
		public OfmGeographicShapeControlSeries()
		{
			this.DefaultStyleKey = typeof(OfmGeographicShapeControlSeries);
		}

		/// <summary>
		/// This runs during base construction, so it cannot use this class's instance state.
		/// </summary>
		protected override OfmShapeSeriesBase CreateSeries()
		{
			return new OfmShapeControlSeries();
		}

		protected override SeriesView CreateView()
		{
			return new OfmGeographicShapeControlSeriesView(this);
		}

		protected override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);

			this.ShapeControlView = (OfmGeographicShapeControlSeriesView)view;
		}

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch(propertyName)
			{
				case ShapeStylePropertyName:
					this.ShapeControlView.ShapeStyleUpdated();
					break;
				case ShapeStyleSelectorPropertyName:
					this.ShapeControlView.ShapeStyleSelectorUpdated();
					break;
			}
		}

		internal OfmGeographicShapeControlSeriesView ShapeControlView { get; set; }

		/// <summary>
		/// Gets/sets the Style to be used when rendering shape.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows developers to set the Style that will be used
		/// to render shape.</p>
		/// </remarks>
		public Style ShapeStyle
        {
			get { return (Style)GetValue(OfmGeographicShapeControlSeries.ShapeStyleProperty); }
			set { SetValue(OfmGeographicShapeControlSeries.ShapeStyleProperty, value); }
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
			get { return (StyleSelector)GetValue(OfmGeographicShapeControlSeries.ShapeStyleSelectorProperty); }
			set { SetValue(OfmGeographicShapeControlSeries.ShapeStyleSelectorProperty, value); }
		}
    }
    [ExcludeFromCodeCoverage]
    internal class OfmGeographicShapeControlSeriesView : OfmGeographicShapeSeriesBaseView
    {
		public OfmGeographicShapeControlSeriesView(OfmGeographicShapeControlSeries model) : base(model)
        {
			this.ShapeControlModel = model;
		}

		/// <summary>
		/// Bindings with this model as Source keep the inner series' style and selector in step
		/// with this series, including values set later. They are rebuilt whenever the hosted
		/// series instance changes.
		/// </summary>
		internal override void OnHostedSeriesUpdated()
        {
			base.OnHostedSeriesUpdated();

			var customStyle1 = new Binding("ShapeStyleSelector") { Source = ShapeControlModel };
			this.ShapeControlModel.HostedSeries.SetBinding(OfmShapeControlSeries.ShapeStyleSelectorProperty, customStyle1);

			var customStyle2 = new Binding("ShapeStyle") { Source = ShapeControlModel };
			this.ShapeControlModel.HostedSeries.SetBinding(OfmShapeControlSeries.ShapeStyleProperty, customStyle2);
		}

		/// <summary>
		/// These hooks do nothing because the bindings set in OnHostedSeriesUpdated already carry
		/// the new value to the hosted series.
		/// </summary>
		internal void ShapeStyleSelectorUpdated()
        {
        }

		internal void ShapeStyleUpdated()
        {
        }

		protected OfmGeographicShapeControlSeries ShapeControlModel { get; set; }
	}
    /// <summary>
    /// This fixes the hosted type to OfmShapeSeriesBase and adds the shape path and filter settings
    /// shared by both shape series.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class OfmGeographicShapeSeriesBase
		: OfmGeographicShapeSeriesHost<OfmShapeSeriesBase>
	{
		#region "ShapeMemberPath" const members and properties

		/// <summary>
		/// The default path "Points" is used when the items carry their geometry in a property of
		/// that name.
		/// </summary>
		public static readonly DependencyProperty ShapeMemberPathProperty = DependencyProperty.Register(ShapeMemberPathPropertyName,
			typeof(string), typeof(OfmGeographicShapeSeriesBase), new PropertyMetadata("Points",
			(sender, e) =>
			{
				var series = sender as OfmGeographicShapeSeriesBase;
				// The null-conditional skips the raise when the sender is not this type.
				series?.RaisePropertyChanged(ShapeMemberPathPropertyName, e.OldValue, e.NewValue);
			}));

        internal const string ShapeMemberPathPropertyName = "ShapeMemberPath";

        #endregion

        #region "ShapeFilterResolutionProperty" const members and properties

        /// <summary>
        /// The default 2.0 is the minimum point spacing in geographic units. Larger values drop
        /// more points from each shape.
        /// </summary>
        public static readonly DependencyProperty ShapeFilterResolutionProperty = DependencyProperty.Register("ShapeFilterResolution",
            typeof(double), typeof(OfmGeographicShapeSeriesBase), new PropertyMetadata(2.0,
            (sender, e) =>
            {
                var series = sender as OfmGeographicShapeSeriesBase;
                series?.RaisePropertyChanged("ShapeFilterResolution", e.OldValue, e.NewValue);
            }));
        #endregion

        static OfmGeographicShapeSeriesBase()
		{
		}
		protected OfmGeographicShapeSeriesBase()
		{
		}
		protected override SeriesView CreateView()
		{
			return new OfmGeographicShapeSeriesBaseView(this);
		}
		protected override void OnViewCreated(SeriesView view)
        {
			base.OnViewCreated(view);

			this.ShapeBaseView = (OfmGeographicShapeSeriesBaseView)view;
		}
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// Crosshair updates are ignored here too, so the base and the view do no work as the
			// pointer moves.
			if (propertyName == "CrosshairPoint")
				return;
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch(propertyName)
			{
				// This runs after the host's own SeriesViewer handling in the base call, so the
				// inner series already has the viewer when the view is told.
				case "SeriesViewer":
					this.ShapeBaseView.OnSeriesViewerUpdated();
					break;
				case "ActualBrush":
					this.ShapeBaseView.ActualBrushUpdated();
					break;
				case "ActualOutline":
					this.ShapeBaseView.ActualOutlineUpdated();
					break;
				case ShapeMemberPathPropertyName:
					this.ShapeBaseView.ShapeMemberPathUpdated();
					break;
				case "Thickness":
					this.ShapeBaseView.ThicknessUpdated();
					break;
				case "ShapeFilterResolution":
					this.ShapeBaseView.ShapeFilterResolutionUpdated();
					break;
			}
		}
		internal OfmGeographicShapeSeriesBaseView ShapeBaseView { get; set; }

		/// <summary>
		/// Gets/Sets the minimum grid distance between shape points.
		/// Measured in geographical coordinates, typically degrees or meters.
		/// Default is 2.0.
		/// </summary>
		public double ShapeFilterResolution
        {
			get { return (double) GetValue(ShapeFilterResolutionProperty); }
			set { SetValue(ShapeFilterResolutionProperty, value); }
		}

		/// <summary>
		/// Gets/Sets the name of the property that will be used to grab the data shape.<para/>
		/// Handles three scenarios:<para/>
		/// 1) The value is a top-level property name exactly matching the name of a property on the item.<para/>
		/// 2) The value is a top-level property name matching the name of a field on the item.<para/>
		/// 3) The value is a Json path within the context of the item. 
		/// </summary>
		public string ShapeMemberPath
        {
			get { return (string) GetValue(ShapeMemberPathProperty); }
			set { SetValue(ShapeMemberPathProperty, value); }
		}
	}
}
