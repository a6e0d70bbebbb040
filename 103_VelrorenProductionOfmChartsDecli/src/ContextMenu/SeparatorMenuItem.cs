/*
 * Menu entry with no command, told apart from the others only by its fixed title "Separator".
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class SeparatorMenuItem : MenuItemViewModel
    {
        public SeparatorMenuItem(MultiChartViewModel chartViewModel )
            : base(chartViewModel)
        {
        }

        public override string Title => "Separator";
    }
}
