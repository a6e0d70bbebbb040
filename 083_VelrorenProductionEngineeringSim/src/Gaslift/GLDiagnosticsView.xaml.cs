using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Simulation.Gaslift;

[ExcludeFromCodeCoverage]
public partial class GLDiagnosticsView
{
	public GLDiagnosticsView()
	{
		InitializeComponent();
	}

	private void SensitivityGrid_LostFocus(object sender, RoutedEventArgs e)
	{
		
	}

	/// <summary>
	/// To Fix inclusion of first row in edit mode on load, we are selecting first row manually.
	/// </summary>
	private void OnSensitivityGridLoaded(object sender, RoutedEventArgs routedEventArgs)
	{

		if (sender is CustomDataGrid grid)
		{
			SelectFirstRow(grid);
		}
	}

	private static void SelectFirstRow(CustomDataGrid grid)
	{
		if (grid == null)
			return;

		grid.SelectedIndex = 0;
		// SelectedIndex is set first so SelectedItem points at the first row; ScrollIntoView reads
		// it, so swapping these lines scrolls to the old selection. A grid with no rows has none.
		if (grid.SelectedItem != null)
			grid.ScrollIntoView(grid.SelectedItem);
	}
}
