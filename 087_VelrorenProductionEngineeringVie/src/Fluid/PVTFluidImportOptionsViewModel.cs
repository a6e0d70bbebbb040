/*
 * Backs a fluid-import prompt: it exposes a fixed title and warning text and holds the import
 * option the user picks, raising a change notification each time the selection is assigned.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
	public class PVTFluidImportOptionsViewModel : ViewModel
	{
		private PVTFluidImportOptions selectedOptions;

		public override string Title => CoreStrings.ImportedFluid;

		public string WarningMessage => CoreStrings.ImportedPVTFluid_WarningMessage;

		public PVTFluidImportOptions SelectedPVTFluidImportOption
		{
			get
			{
				return this.selectedOptions;
			}

			set
			{
				// Notifies even when the same value is assigned again.
				this.selectedOptions = value;
				this.OnPropertyChanged(nameof(this.SelectedPVTFluidImportOption));
			}
		}
	}
}
