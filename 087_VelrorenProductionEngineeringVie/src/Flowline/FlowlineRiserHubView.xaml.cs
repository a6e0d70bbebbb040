/*
 * Code-behind for the riser hub user control; its constructor only loads the XAML-defined layout,
 * with no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Flowline
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class FlowlineRiserHubView : UserControl
    {
        public FlowlineRiserHubView()
        {
            this.InitializeComponent();
        }
    }
}
