/*
 * Holds the chosen tooltip option and whether tooltips are visible.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ITooltip
    {
        ToolTipOptions SelectedToolTipOption { get; set; }
        bool IsVisibleToolTip { get; set; }
    }
}
