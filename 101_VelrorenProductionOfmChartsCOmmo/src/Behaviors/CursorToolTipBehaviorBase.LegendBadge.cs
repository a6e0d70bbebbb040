// Written for this build: the line chart's tooltip (102) draws each row's legend badge with this
// member of the tooltip behaviour base.
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Behaviors
{
    public abstract partial class CursorToolTipBehaviorBase
    {
        /// <summary>
        /// A legend badge of the marker (a circle for None) in the brush, 12 pixels square.
        /// </summary>
        protected static DataTemplate AddLegendBadge(Brush brush, MarkerType markerType)
        {
            var badge = new FrameworkElementFactory(typeof(LegendBadge));
            badge.SetValue(LegendBadge.MarkerProperty, markerType == MarkerType.None ? MarkerType.Circle : markerType);
            badge.SetValue(LegendBadge.MyBrushProperty, brush);
            badge.SetValue(FrameworkElement.WidthProperty, 12d);
            badge.SetValue(FrameworkElement.HeightProperty, 12d);
            return new DataTemplate { VisualTree = badge };
        }
    }
}
