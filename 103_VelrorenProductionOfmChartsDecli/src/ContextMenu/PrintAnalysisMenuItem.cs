/*
 * Menu entry that prints the whole analysis through the dashboard that contains the DCA view. The
 * command prints only when that ancestor implements IPrintable. The item is shown only when the
 * ancestor is an IDashboard with more than one printable.
 */
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class PrintAnalysisMenuItem : MenuItemViewModel
    {
        public PrintAnalysisMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                if(!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }

                (dcaViewModel.View.FindDashboardAncestor() as IPrintable)?.Print();
            });
        }

        public override string Title => "Print Analysis";

        public override Visibility Visibility
        {
            get
            {
                // Collapsed is the default for a missing or non-DCA parent, an ancestor that is
                // not a dashboard, or a null Printables array. Two printables show the item, while
                // one keeps it hidden.
                var visibility = Visibility.Collapsed;
                if(this.ChartViewModel?.Parent is DcaViewModel dcaViewModel)
                {
                    if(dcaViewModel.View.FindDashboardAncestor() is IDashboard dashboard && dashboard.Printables != null)
                    {
                        visibility = (dashboard.Printables.Length > 1) ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                return visibility;
            }
        }
    }
}
