/*
 * Provides an attached property that links a CursorToolTipBehavior to a XamGeographicMap. Setting
 * the property on a map calls OnDetach on the previous behavior and then OnAttach on the new one,
 * so each map has at most one behavior attached through this property.
 */
using System.Windows;
using Infragistics.Controls.Maps;

namespace Velroren.Production.Ofm.Charts.Mapping.Behaviors
{
    public class ChartCursorToolTipBehavior : DependencyObject
    {
        public static readonly DependencyProperty CursorTooltipProperty =
            DependencyProperty.RegisterAttached("CursorTooltip", typeof(CursorToolTipBehavior), typeof(ChartCursorToolTipBehavior), new PropertyMetadata(null, (o, e) =>
            {
                // The callback casts the target to XamGeographicMap, so setting the property on
                // any other kind of object results in a null map.
                CursorTooltipChanged(o as XamGeographicMap, e.OldValue as CursorToolTipBehavior, e.NewValue as CursorToolTipBehavior);
            }));

        public static CursorToolTipBehavior GetCursorTooltip(DependencyObject target)
        {
            return target.GetValue(CursorTooltipProperty) as CursorToolTipBehavior;
        }

        public static void SetCursorTooltip(DependencyObject target, CursorToolTipBehavior behavior)
        {
            target.SetValue(CursorTooltipProperty, behavior);
        }

        private static void CursorTooltipChanged(XamGeographicMap chart, CursorToolTipBehavior oldValue, CursorToolTipBehavior newValue)
        {
            // Non-map targets stop here, so neither OnDetach nor OnAttach runs for them.
            if (chart == null)
            {
                return;
            }

            // The old behavior is detached before the new one is attached. Setting the property to
            // null only detaches.
            if (oldValue != null)
            {
                oldValue.OnDetach(chart);
            }

            if (newValue != null)
            {
                newValue.OnAttach(chart);
            }
        }
    }
}
