/*
 * WPF code-behind for a user control whose layout and content come entirely from its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design;

/// <summary>
/// Interaction logic for DesignSecondColumnView.xaml
/// </summary>
[ExcludeFromCodeCoverage]
public partial class DesignSecondColumnView : UserControl
{
	public DesignSecondColumnView()
	{
		// Builds the content declared in the XAML; named elements are unusable before this call.
		InitializeComponent();
	}
}
