/*
 * Code-behind for a WPF user control that adds no logic beyond loading its XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  [ExcludeFromCodeCoverage]
  public partial class AdvancedView : UserControl
  {
    public AdvancedView()
    {
      InitializeComponent();
    }
  }
}
