/*
 * Menu entry that shares the current analysis through the cloud service. From the DCA view it
 * finds the display ancestor, which supplies the analysis name and string GUID, and the enclosing
 * MultiViewPortControl, then passes all three to CloudService.Instance.ShareAnalysis.
 */
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class ShareAnalysisMenuItem : MenuItemViewModel
    {
        public ShareAnalysisMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                // Without a DcaViewModel parent there is no view to search from, so the command
                // returns.
                if (!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }
                IDisplayMode displayMode = dcaViewModel.View.FindDisplayAncestor();
                MultiViewPortControl viewPortControl = dcaViewModel.View.FindVisualAncestor<MultiViewPortControl>();
                CloudService.Instance.ShareAnalysis(viewPortControl, displayMode.AnalysisName, displayMode.AnalysisStringGuid);
            });

        }


        public override string Title => "Share Analysis";
    }
}
