namespace Velroren.Production.Engineering.Simulation.VFPTable.Views
{
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Represents the VFP table view.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class VFPTableView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VFPTableView"/> class.
    /// </summary>
    public VFPTableView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// LostFocus bubbles, so focus leaving any grid cell triggers this.
    /// </summary>
    private void ValidateSensitivityVariables(object sender, RoutedEventArgs e)
    {
      // Committing runs the group's validation rules and updates the sources only when every rule
      // passes.
      this.VFPSensitivityBindingGroup.CommitEdit();
    }
  }
}
