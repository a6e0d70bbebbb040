using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
    /// <summary>The simulation settings document: the settings views of the model, one tab each.</summary>
    public partial class SimulationSettingsView : UserControl
    {
        public SimulationSettingsView()
        {
            InitializeComponent();
        }
    }
}
