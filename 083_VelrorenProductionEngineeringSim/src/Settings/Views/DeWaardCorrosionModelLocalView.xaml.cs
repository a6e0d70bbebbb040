/*
 * Code-behind for a WPF user control; its constructor loads the XAML layout, and it adds no state,
 * handlers or logic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  /// <summary>
  /// Interaction logic for DeWaardCorrosionModelLocalView.xaml
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class DeWaardCorrosionModelLocalView : UserControl
  {
    public DeWaardCorrosionModelLocalView()
    {
      InitializeComponent();
    }
  }
}
