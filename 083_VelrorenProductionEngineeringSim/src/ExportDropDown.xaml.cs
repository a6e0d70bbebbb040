/*
 * WPF user control code-behind whose constructor only loads its XAML layout and which is excluded
 * from coverage measurement.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation
{
	[ExcludeFromCodeCoverage]
	public partial class ExportDropDown : UserControl
	{
		public ExportDropDown()
		{
			InitializeComponent();
		}
	}
}
