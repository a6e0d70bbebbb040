/*
 * Lets a XamDataChart hold one MultiCursorToolTipBehavior through an attached property, handing
 * the chart to the behavior's attach and detach hooks whenever the value changes.
 */
using Infragistics.Controls.Charts;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class MultiChartCursorToolTipBehavior : DependencyObject
    {
        public static readonly DependencyProperty CursorTooltipProperty = DependencyProperty.RegisterAttached("CursorTooltip", typeof(MultiCursorToolTipBehavior), typeof(MultiChartCursorToolTipBehavior), new PropertyMetadata(null, (o, e) =>
        {
            CursorTooltipChanged(o as XamDataChart, e.OldValue as MultiCursorToolTipBehavior, e.NewValue as MultiCursorToolTipBehavior);
        }));

        public static MultiCursorToolTipBehavior GetCursorTooltip(DependencyObject target)
        {
            return target.GetValue(CursorTooltipProperty) as MultiCursorToolTipBehavior;
        }

        public static void SetCursorTooltip(DependencyObject target, MultiCursorToolTipBehavior behavior)
        {
            target.SetValue(CursorTooltipProperty, behavior);
        }

        /// <summary>
        /// The previous behavior is detached before the new one is attached; a null on either side
        /// is skipped, and targets that are not a XamDataChart are ignored.
        /// </summary>
        private static void CursorTooltipChanged(XamDataChart chart, MultiCursorToolTipBehavior oldValue, MultiCursorToolTipBehavior newValue)
        {
            if (chart == null)
            {
                return;
            }
            oldValue?.OnDetach(chart);
            newValue?.OnAttach(chart);
        }
    }
}
