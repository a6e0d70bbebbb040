/*
 * Defines a shape series that draws open polylines and carries a shape style and a style selector
 * as dependency properties. A change to either property raises a named property-changed notice,
 * which reaches PropertyUpdatedOverride. That method pushes the new value to the polyline view,
 * re-renders the series and reports that the thumbnail's appearance changed. RenderWithView pushes
 * both values again each time it renders, so the view holds current styling even if it was created
 * after the properties were set. CreateView builds the polyline view, and OnViewCreated keeps a
 * typed reference that the property handler relies on.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmPolylineSeries : OfmShapeSeriesBase
    {
        public static readonly DependencyProperty ShapeStyleProperty;
        public static readonly DependencyProperty ShapeStyleSelectorProperty;

        static OfmPolylineSeries()
        {
            // Both properties default to null. The change callback only forwards the old and new
            // values as a named property change, and the actual reaction lives in
            // PropertyUpdatedOverride.
            ShapeStyleSelectorProperty = DependencyProperty.Register("ShapeStyleSelector", typeof(StyleSelector), typeof(OfmPolylineSeries), new PropertyMetadata(null, delegate (DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((OfmPolylineSeries)(object)sender).RaisePropertyChanged("ShapeStyleSelector", e.OldValue, e.NewValue);
            }));
            ShapeStyleProperty = DependencyProperty.Register("ShapeStyle", typeof(Style), typeof(OfmPolylineSeries), new PropertyMetadata(null, delegate (DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((OfmPolylineSeries)(object)sender).RaisePropertyChanged("ShapeStyle", e.OldValue, e.NewValue);
            }));
        }

        public OfmPolylineSeries()
        {
            // Makes the control look up the default style keyed by this exact type instead of the
            // key inherited from the base series.
            this.DefaultStyleKey = typeof(OfmPolylineSeries);
        }

        protected override SeriesView CreateView()
        {
            OfmPolylineSeriesView result = new OfmPolylineSeriesView(this);
            return result;
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            // This typed reference must be set before any ShapeStyle or ShapeStyleSelector change
            // is handled, because PropertyUpdatedOverride calls through it without a check.
            this.OfmPolylineView = (OfmPolylineSeriesView)view;
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                case "ShapeStyle":
                    // The view receives the current property value, not newValue; both are the
                    // same after a change, since the notice is raised from the property's own
                    // change callback.
                    OfmPolylineView.ShapeStyleChanged(ShapeStyle);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
                case "ShapeStyleSelector":
                    OfmPolylineView.ShapeStyleSelectorChanged(ShapeStyleSelector);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
            }
        }
        
        protected override void RenderWithView(SeriesView view)
        {
            var view1 = (OfmPolylineSeriesView)view;
            // The style is applied before the selector, and both are in place before the base
            // render draws the shapes with them.
            view1.ShapeStyleChanged(ShapeStyle);
            view1.ShapeStyleSelectorChanged(ShapeStyleSelector);
            base.RenderWithView(view);
        }

        /// <summary>
        /// Polylines stay open; the view's geometry call passes false for the same reason.
        /// </summary>
        protected override bool IsClosed => false;

        protected OfmPolylineSeriesView OfmPolylineView { get; set; } 

        public Style ShapeStyle
        {
            get
            {
                return (Style)this.GetValue(ShapeStyleProperty);
            }
            set
            {
                this.SetValue(ShapeStyleProperty, value);
            }
        }

        public StyleSelector ShapeStyleSelector
        {
            get
            {
                return (StyleSelector)this.GetValue(ShapeStyleSelectorProperty);
            }
            set
            {
                this.SetValue(ShapeStyleSelectorProperty, value);
            }
        }
    }
}
