/*
 * Holds the wellhead nodal point position chosen in a dialog, offering Downstream and Upstream
 * with Downstream preselected, and takes the dialog caption from shared strings.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Simulation.NodalAnalysis
{
    public class CreateWellHeadNPViewModel : ViewModel
    {
        private WellNodalPointPosition selectedWellHeadNPPosition = WellNodalPointPosition.Downstream;

        private ObservableCollection<WellNodalPointPosition> wellHeadNPPositions;
        public ObservableCollection<WellNodalPointPosition> WellHeadNPPositions
        {
            get
            {
                // The list is built on first read, so a get never returns null; if the setter
                // assigns null, the next get rebuilds the default two entries.
                if (this.wellHeadNPPositions == null)
                {
                    this.wellHeadNPPositions = new ObservableCollection<WellNodalPointPosition>()
                    {
                        WellNodalPointPosition.Downstream,
                        WellNodalPointPosition.Upstream
                    };
                }

                return this.wellHeadNPPositions;
            }
            set { this.wellHeadNPPositions = value; }
        }

        public WellNodalPointPosition SelectedWellHeadNPPosition
        {
            get { return this.selectedWellHeadNPPosition; }
            // Any value is stored as given, including one not present in WellHeadNPPositions.
            set { this.selectedWellHeadNPPosition = value; }
        }

        public override string Title
        {
            get
            {
                // Read-only override, so the caption cannot be changed per instance.
                return CoreStrings.CreateNodalPointMessageCaption;
            }
        }
    }
}
