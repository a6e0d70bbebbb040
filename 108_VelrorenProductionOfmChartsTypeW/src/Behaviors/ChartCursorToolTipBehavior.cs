/*
 * Lets a CursorToolTipBehavior be set on a chart as an attached property, so that each time the
 * value changes the previous behavior is detached from the chart and the new one is attached.
 */
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    /// <summary>
    /// Provides Chart Cursor and Tooltip behavior
    /// </summary>
    public class ChartCursorToolTipBehavior : DependencyObject
    {
        /// <summary>
        /// CursorTooltip dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorTooltipProperty = DependencyProperty.RegisterAttached(
            "CursorTooltip",
            typeof(CursorToolTipBehavior),
            typeof(ChartCursorToolTipBehavior),
            new PropertyMetadata(null, (o, e) => CursorTooltipChanged(o as SeriesViewer, e.OldValue as CursorToolTipBehavior, e.NewValue as CursorToolTipBehavior)));

        /// <summary>
        /// The "as" cast means this returns null when nothing is set.
        /// </summary>
        public static CursorToolTipBehavior GetCursorTooltip(DependencyObject target)
        {
            return target.GetValue(CursorTooltipProperty) as CursorToolTipBehavior;
        }

        public static void SetCursorTooltip(DependencyObject target, CursorToolTipBehavior behavior)
        {
            target.SetValue(CursorTooltipProperty, behavior);
        }

        private static void CursorTooltipChanged(SeriesViewer chart, CursorToolTipBehaviorBase oldValue, CursorToolTipBehaviorBase newValue)
        {
            // The callback passes null when the target is not a SeriesViewer, so setting the
            // property on any other element attaches nothing.
            if (chart == null)
            {
                return;
            }

            // Detaching before attaching keeps two behaviors from being attached at once; a null
            // old value (first set) or new value (cleared) is skipped.
            oldValue?.OnDetach(chart);
            newValue?.OnAttach(chart);
        }
    }
}
