/*
 * Code-behind for a WPF user control that is excluded from code coverage; all of its visual
 * behaviour lives in XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
	/// <summary>
	/// Interaction logic for PlotBarView.xaml
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class PlotBarView : UserControl
	{
		public PlotBarView()
		{
			InitializeComponent();
		}
	}
}
