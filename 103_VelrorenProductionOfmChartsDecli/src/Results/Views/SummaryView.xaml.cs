using System.ComponentModel;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Common.Utilities;
using SystemWindowsControls = System.Windows.Controls;
using SystemWindows = System.Windows;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
	/// <summary>
	/// The window containing the decline curve analysis legend.
	/// </summary>
	public partial class SummaryView : SystemWindowsControls.UserControl
	{
		#region Properties

		private DcaViewModel DcaViewModel
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SummaryView"/> class.
		/// </summary>
		public SummaryView()
		{
			this.InitializeComponent();
			this.Loaded += this.OnLoaded;
		}

		#region Event Handlers

		/// <summary>
		/// Handles the event when the view is loaded.
		/// </summary>
		/// <param name="sender">The object that sent the request.</param>
		/// <param name="e">The event parameters.</param>
		private void OnLoaded(object sender, SystemWindows.RoutedEventArgs e)
		{
			// Resolved on Loaded rather than in the constructor, because the control only has
			// visual ancestors once it sits in the tree.
			var dcaView = this.FindVisualAncestor<DcaView>();
			this.DcaViewModel = dcaView?.DataContext as DcaViewModel;

			// When not hosted under a DcaView with a DcaViewModel, nothing is subscribed and the
			// grids are never resized.
			if (this.DcaViewModel == null)
			{
				return;
			}

			this.DcaViewModel.PropertyChanged += this.DcaViewModelOnPropertyChanged;
			// Fits the grids once now; later resizes come only from schedule-clear notifications.
			this.PerformAutoSize();
		}

		/// <summary>
		/// Handles a change in a property on the dca view models.
		/// </summary>
		/// <param name="sender">The object that sent the changes.</param>
		/// <param name="e">The Property that changed</param>
		private void DcaViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(DcaViewModel.ClearScheduleGrid):
					{
						// Resizes only while the first tab is selected; clears on other tabs are
						// ignored.
						if (this.DcaViewModel.DcaTabIndex == 0)
						{
							this.PerformAutoSize();
						}

						break;
					}
			}
		}

		/// <summary>
		/// This method will resize and autofit data grid columns.
		/// </summary>
		private void PerformAutoSize()
		{
			this.AutoSizeDataGrid();
		}

		/// <summary>
		/// Autosize the DataGrid columns.
		/// </summary>
		private void AutoSizeDataGrid()
		{
			var dcaView = this.FindVisualAncestor<DcaView>();
			// Looks the view model up again instead of using the cached property, and does nothing
			// when there is none.
			if (!(dcaView?.DataContext is DcaViewModel dcaViewModel))
			{
				return;
			}

			// ToList iterates a snapshot, so changes to the collection during autosizing do not
			// break the loop.
			foreach (var grid in dcaViewModel.SummaryViewDataGrids.ToList())
			{
				grid.AutoSizeGridFields();
			}
		}

		#endregion
	}
}
