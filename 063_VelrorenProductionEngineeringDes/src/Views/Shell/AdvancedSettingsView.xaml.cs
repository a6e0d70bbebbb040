/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content, and the
 * class holds no state.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AdvancedSettingsView.xaml.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class AdvancedSettingsView : UserControl
    {
        public AdvancedSettingsView()
        {
            // Builds the visual tree from the paired XAML; without this call the control renders
            // empty.
            InitializeComponent();
        }
    }
}
