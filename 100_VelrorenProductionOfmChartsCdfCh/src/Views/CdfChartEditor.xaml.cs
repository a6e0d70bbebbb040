/*
 * Keeps a PropertyChanged subscription on whichever CdfChartViewModel is the control's
 * DataContext, moving it whenever the DataContext changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.CdfChart.Views
{
	public partial class CdfChartEditor : UserControl
	{
		private CdfChartViewModel _chartViewModel;

		public CdfChartEditor()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (_chartViewModel != null)
			{
				// Detaches from the previous view model first, so it stops raising events into
				// this control.
				_chartViewModel.PropertyChanged -= ChartViewModelPropertyChanged;
			}

			// A DataContext of any other type yields null, which leaves no subscription.
			_chartViewModel = e.NewValue as CdfChartViewModel;

			if (_chartViewModel != null)
			{
				_chartViewModel.PropertyChanged += ChartViewModelPropertyChanged;
			}
		}

		private void ChartViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}
	}
}
