/*
 * Defines a shape series whose shapes are ShapeControl elements, with a shape style and a style
 * selector as dependency properties. Changing either property raises a named property-changed
 * notice. PropertyUpdatedOverride then hands the current value to the shape-control view,
 * re-renders and reports a thumbnail appearance change. RenderWithView hands both values to the
 * view again on each render, so styling set before the view existed still reaches it. CreateView
 * builds the shape-control view, and OnViewCreated keeps the typed reference that the property
 * handler depends on. IsClosed is not overridden here, while the view builds its geometry closed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmShapeControlSeries : OfmShapeSeriesBase
    {
        public static readonly DependencyProperty ShapeStyleProperty;
        public static readonly DependencyProperty ShapeStyleSelectorProperty;

        static OfmShapeControlSeries()
        {
            // Registered on this type with null defaults; the callbacks only turn a change into a
            // named notice, and the handling happens in PropertyUpdatedOverride.
            ShapeStyleSelectorProperty = DependencyProperty.Register("ShapeStyleSelector", typeof(StyleSelector), typeof(OfmShapeControlSeries), new PropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((OfmShapeControlSeries)(object)sender).RaisePropertyChanged("ShapeStyleSelector", e.OldValue, e.NewValue);
            }));
            ShapeStyleProperty = DependencyProperty.Register("ShapeStyle", typeof(Style), typeof(OfmShapeControlSeries), new PropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((OfmShapeControlSeries)(object)sender).RaisePropertyChanged("ShapeStyle", e.OldValue, e.NewValue);
            }));
        }

        public OfmShapeControlSeries()
        {
            // Points the default style lookup at this type, so a theme style keyed to the base
            // series does not apply by default.
            base.DefaultStyleKey = typeof(OfmShapeControlSeries);
        }

        protected override SeriesView CreateView()
        {
            OfmShapeControlSeriesView result = new OfmShapeControlSeriesView(this);
            return result;
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            // PropertyUpdatedOverride and nothing else in this class reads this reference; it must
            // be set before either style property changes.
            this.ShapeControlView = (OfmShapeControlSeriesView)view;
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                case "ShapeStyle":
                    // After the view has the new style, the series is rendered again so existing
                    // shapes pick it up, and the thumbnail is told its look changed.
                    ShapeControlView.ShapeStyleChanged(ShapeStyle);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
                case "ShapeStyleSelector":
                    ShapeControlView.ShapeStyleSelectorChanged(ShapeStyleSelector);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
            }
        }
        
        protected override void RenderWithView(SeriesView view)
        {
            var view1 = (OfmShapeControlSeriesView)view;
            // Style first, then selector, so both are in the view before the base render creates
            // or restyles any shape.
            view1.ShapeStyleChanged(ShapeStyle);
            view1.ShapeStyleSelectorChanged(ShapeStyleSelector);
            base.RenderWithView(view);
        }

        protected OfmShapeControlSeriesView ShapeControlView { get; set; }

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
