/*
 * Code-behind for a WPF user control whose visual content is declared in its paired XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Results.NetworkSimulation
{
    [ExcludeFromCodeCoverage]
    public partial class NetworkSimulationSystemResultsView : UserControl
    {
        public NetworkSimulationSystemResultsView()
        {
            // Loads that markup; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
