/*
 * Code-behind for a user control that, whenever it becomes visible, asks each downhole equipment
 * item of its borehole view model to refresh its validation display.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
	/// <summary>
	/// Interaction logic for BoreholeDownholeEquipmentView.xaml
	/// </summary>
	public partial class BoreholeDownholeEquipmentView : UserControl
	{
		public BoreholeDownholeEquipmentView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Implementation of IsVisibleChanged event
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event parameters</param>
		private void DownholeEquipmentView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The event fires on both showing and hiding, so only the transition to visible
			// triggers a refresh.
			if (this.IsVisible)
			{
				if (this.DataContext is BoreholeDownholeEquipmentViewModel boreholeDownholeEquipmentViewModel)
				{
					var downholeEquipments = boreholeDownholeEquipmentViewModel.DownholeEquipments;
					// A null or empty list skips the refresh entirely.
					if (downholeEquipments != null && downholeEquipments.Any())
					{
						foreach (var downholeEquipment in downholeEquipments)
						{
							if (downholeEquipment != null && downholeEquipment.ViewModel != null)
							{
								// Items whose view model is any other type are skipped.
								if (downholeEquipment.ViewModel is DownholeEquipmentViewModel downholeEquipmentVM)
								{ 
									downholeEquipmentVM.RefreshUIValidation(); 
								}

							}
						}
					}
				}
			}
		}
	}
}
