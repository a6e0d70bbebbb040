/*
 * Code-behind with no logic beyond loading its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
	/// <summary>
	/// Interaction logic for PlotBarAxesView.xaml
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class PlotBarAxesView : UserControl
	{
		public PlotBarAxesView()
		{
			// Without this call, the control would render empty.
			InitializeComponent();
		}
	}
}
