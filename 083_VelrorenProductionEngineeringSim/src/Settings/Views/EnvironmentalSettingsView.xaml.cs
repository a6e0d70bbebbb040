/*
 * Code-behind for a WPF user control whose constructor only loads its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  [ExcludeFromCodeCoverage]
  public partial class EnvironmentalSettingsView : UserControl
  {
    public EnvironmentalSettingsView()
    {
      InitializeComponent();
    }
  }
}
