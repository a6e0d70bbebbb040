/*
 * WPF code-behind for a user control whose layout and content come entirely from its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design;

/// <summary>
/// Interaction logic for DesignFirstColumnView.xaml
/// </summary>
[ExcludeFromCodeCoverage]
public partial class DesignFirstColumnView : UserControl
{
	public DesignFirstColumnView()
	{
		// Loads the markup and wires named elements, so it runs before anything touches them.
		InitializeComponent();
	}
}
