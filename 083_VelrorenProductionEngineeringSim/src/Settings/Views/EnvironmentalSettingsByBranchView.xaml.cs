/*
 * Code-behind for a WPF user control with no behaviour of its own; everything it shows comes from
 * loading its XAML in the constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  /// <summary>
  /// Interaction logic for EnvironmentalSettingsByBranchView.xaml
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class EnvironmentalSettingsByBranchView : UserControl
  {
    public EnvironmentalSettingsByBranchView()
    {
      InitializeComponent();
    }
  }
}
