/*
 * Code-behind for a WPF user control whose only work is loading its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  [ExcludeFromCodeCoverage]
  public partial class FlowCorrelationsByLineView : UserControl
  {
    public FlowCorrelationsByLineView()
    {
      InitializeComponent();
    }
  }
}
