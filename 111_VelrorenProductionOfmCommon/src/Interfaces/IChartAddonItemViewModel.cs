/*
 * Describes one chart add-on item: arbitrary content, a position pair, context menu text and a
 * status string.
 */
#region

using System;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IChartAddonItemViewModel
    {
        object ChartContent { get; set; }
        Tuple<double, double> ItemPosition { get; set; }
        string ContextMenuText { get; set; }
        string Status { get; set; }
    }
}
