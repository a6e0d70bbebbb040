/*
 * WPF code-behind for a user control whose only logic is loading its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    [ExcludeFromCodeCoverage]
    public partial class FluidFlashTuneResultsView : UserControl
    {
        public FluidFlashTuneResultsView()
        {
            // Builds the elements declared in the paired XAML markup.
            this.InitializeComponent();
        }
    }
}
