/*
 * WPF user control code-behind; its only logic loads the layout defined in XAML.
 */
using Velroren.Production.Engineering.UI.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation
{
	[ExcludeFromCodeCoverage]
	public partial class BranchStartEndSelector : UserControl
	{
		public BranchStartEndSelector()
		{
			// Named XAML elements stay null until this call runs.
			InitializeComponent();
		}
	}
}
