using System.Windows;
using Velroren.Production.Ofm.Charts.Common.Behaviors;

namespace Velroren.Production.Ofm.Charts.BarChart.Utilities
{
    /// <summary>
    /// Proxy to workaround binding failures on DependencyObjects.
    /// Proxy is unable to inherit the DataContext.
    /// </summary>
    public class SeriesInfoBindingProxy : Freezable
    {
        /// <summary>
        /// Creates the instance core.
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable requires this override for cloning; it must return the proxy's own type.
            return new SeriesInfoBindingProxy();
        }

        /// <summary>
        /// The data dependency property to be used for binding the dependancy connected to this legend item
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(SeriesInfo), typeof(SeriesInfoBindingProxy));


        /// <summary>
        ///  Dependency Property Wrapper for automatically building a legend
        /// </summary>
        public SeriesInfo Data
        {
            get { return (SeriesInfo)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }
}
