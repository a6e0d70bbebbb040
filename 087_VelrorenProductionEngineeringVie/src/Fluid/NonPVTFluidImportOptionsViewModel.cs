/*
 * Backs the dialog for choosing how a non-PVT fluid is imported, offering a fixed title, a warning
 * text taken from resources and the selected import option.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class NonPVTFluidImportOptionsViewModel : ViewModel
    {
        public override string Title
        {
            get
            {
                return CoreStrings.ImportedFluid;
            }
        }

        /// <summary>
        /// WarningMessage can be replaced through its setter, but the change raises no
        /// notification, so a bound view keeps the old text.
        /// </summary>
        private String warningMessage = CoreStrings.ImportedFluids_WarningMessage;

        public String WarningMessage
        {
            get
            {
                return this.warningMessage;
            }
            set
            {
                this.warningMessage = value;
            }
        }

        private NonPVTFluidImportOptions selectedOptions;
        
        public NonPVTFluidImportOptions SelectedNonPVTFluidImportOption
        {
            get
            {
                return this.selectedOptions;
            }
            set
            {
                this.selectedOptions = value;
                this.OnPropertyChanged("SelectedNonPVTFluidImportOption");
            }
        }
    }
}
