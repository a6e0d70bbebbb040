/*
 * Code-behind for a WPF user control; building one loads its markup-defined layout and does
 * nothing else.
 */
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
	/// <summary>
	/// Interaction logic for WellCalibrationChartView.xaml
	/// </summary>
	public partial class WellCalibrationChartView : UserControl
	{
		#region Constructors
		public WellCalibrationChartView()
		{
			InitializeComponent();
		}
		#endregion
	}
}
