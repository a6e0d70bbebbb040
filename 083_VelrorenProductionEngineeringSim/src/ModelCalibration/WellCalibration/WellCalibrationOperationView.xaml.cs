/*
 * Code-behind for a WPF user control whose XAML supplies the whole view; the constructor only
 * loads that markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
	[ExcludeFromCodeCoverage]
	public partial class WellCalibrationOperationView : UserControl
	{
		public WellCalibrationOperationView()
		{
			this.InitializeComponent();
		}
	}
}
