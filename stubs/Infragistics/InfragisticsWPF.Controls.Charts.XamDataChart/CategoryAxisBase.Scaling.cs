// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): a category axis
// keeps its categories (ItemsSource) and gives each one an equal slot across the viewport: the
// value i (a category's index) stands at the left of the i-th slot.
using System.Collections;
using System.Linq;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public abstract partial class CategoryAxisBase
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(CategoryAxisBase));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>The number of categories (at least one slot).</summary>
        private int SlotCount => System.Math.Max(1, ItemsSource?.Cast<object>().Count() ?? 0);

        public override double GetScaledValue(double unscaledValue, ScalerParams scalerParams)
        {
            var fraction = unscaledValue / SlotCount;
            if (scalerParams.IsInverted)
            {
                fraction = 1 - fraction;
            }

            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            return viewport.Left + (fraction - window.Left) / window.Width * viewport.Width;
        }

        public override double GetUnscaledValue(double scaledValue, ScalerParams scalerParams)
        {
            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            var fraction = window.Left + (scaledValue - viewport.Left) / viewport.Width * window.Width;
            return (scalerParams.IsInverted ? 1 - fraction : fraction) * SlotCount;
        }
    }
}
