/*
 * WPF code-behind for a user control whose layout and content come entirely from its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design;

/// <summary>
/// Interaction logic for BoundaryConditionsView.xaml
/// </summary>
[ExcludeFromCodeCoverage]
public partial class BoundaryConditionsView : UserControl
{
	public BoundaryConditionsView()
	{
		// Builds the XAML-defined content; its named elements stay null until this runs.
		InitializeComponent();
	}
}
