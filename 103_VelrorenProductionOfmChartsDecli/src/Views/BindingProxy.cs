/*
 * Wraps three view-layer objects, a parameter row container, a dock legend and the decline view
 * model, each in a Freezable with one Data dependency property. A Freezable held as a resource can
 * receive bindings, so XAML elements outside the visual tree can reach the bound object through a
 * proxy's Data.
 */
using System.Windows;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using DockForecastLegend = Velroren.Production.Ofm.DockLegend.DockLegend;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
    public class ForecastParameterRowContainerBindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this override to create new instances when it clones itself;
        /// returning the same proxy type means copies keep the Data property.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new ForecastParameterRowContainerBindingProxy();
        }

        public ForecastParameterRowContainer Data
        {
            get { return GetValue(DataProperty) as ForecastParameterRowContainer; }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so Data defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(ForecastParameterRowContainer),
                typeof(ForecastParameterRowContainerBindingProxy));
    }

    public class DockForecastLegendBindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new DockForecastLegendBindingProxy();
        }

        public DockForecastLegend Data
        {
            get { return GetValue(DataProperty) as DockForecastLegend; }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(DockForecastLegend),
                typeof(DockForecastLegendBindingProxy));
    }

    public class DcaViewModelBindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new DcaViewModelBindingProxy();
        }

        public DcaViewModel Data
        {
            get { return GetValue(DataProperty) as DcaViewModel; }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// SetValue rejects values of another type, so the cast in the getter only ever sees null
        /// or a DcaViewModel.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(DcaViewModel),
                typeof(DcaViewModelBindingProxy));
    }
}
