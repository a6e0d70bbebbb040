using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	// The delete handlers of the well head's override heat transfer options and TPA corrosion
	// model, written as OnDeWaardCorrosionModelDeleted is.
	public partial class WellHeadSeabedImpl
	{
		private void OnHeatTransferOptionsDeleted(object sender, EventArgs e)
		{
			if ((((IDictionaryObjectEx)sender).State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				UncacheOverrideTransferOptions(true);
			}
		}

		private void OnTpaCorrosionModelDeleted(object sender, EventArgs e)
		{
			if ((((IDictionaryObjectEx)sender).State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				UncacheOverrideTpaCorrosionModel(true);
			}
		}
	}
}
