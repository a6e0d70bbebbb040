/*
 * Code-behind of the dialog content used for flow correlation entry points that name no view.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  [ExcludeFromCodeCoverage]
  public partial class FlowCorrelationPluginSettings : UserControl
  {
    public FlowCorrelationPluginSettings()
    {
      InitializeComponent();
    }
  }
}
